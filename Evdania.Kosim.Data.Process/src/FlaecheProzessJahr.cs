/*
 * Moves yearly per-area process results between CSV files, binary files and two tables of the
 * KosimProcess dataset: FlaecheProzessJahr, with one row per area, run and year, and
 * FlaecheProzessSGJahr, with one row per substance under such a row. Readers fill a fresh row
 * through RowInit or RowInitSG, overwrite it in fixed stream order and add it to its table. In
 * binary input the substance block directly follows its area values, so ReadBin calls ReadBinSG
 * itself. Writers select rows by simulation type, run and year and emit each area's substance
 * values right after the area values. ClearBlockInDataTable drops one simulation type from both
 * tables, and PrepareForReport copies precipitation totals into the area rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Every member shown is static. Each one works only on the dataset, reader or writer it is
    /// passed, plus the static BINManager record positions that WriteBin sets.
    /// </summary>
    public class FlaecheProzessJahr : KosimObjekt
    {
        #region Konstruktor

        /// <summary>
        /// Empty, because the class is used through its static methods and an instance carries
        /// nothing beyond what KosimObjekt provides.
        /// </summary>
        public FlaecheProzessJahr()
        {

        } // FlaecheProzessJahr()

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// Initialisierung der Flaeche-Werte im Datarow
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.FlaecheProzessJahrRow row)
        {
            // Gives every column of a new area row a zero, false or empty value before any field
            // is read. Typed dataset getters throw on DBNull, and some columns are filled by
            // neither reader, so they must already hold a value before later code or Write reads
            // them.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Flaechentyp = 0;
            row.FlaechentypAsString = "";
            row.Bezeichnung = "";
            row.IDNiederschlagProzessJahr = 0;
            row.NiederschlagProzessJahr = "";
            // NBrutto and NNetto are read by neither Read nor ReadBin. They stay 0 from here until
            // PrepareForReport copies them from the matching NiederschlagProzessJahr row.
            row.NBrutto = 0;
            row.NNetto = 0;
            row.TypZuflussOberhalb = false;
            row.ZuflussDirektOberhalb = 0;
            row.ZuflussDirektFlaeche = 0;
            row.ZuflussDirekt = 0;
            row.ZuflussInterflowOberhalb = 0;
            row.ZuflussInterflowFlaeche = 0;
            row.ZuflussInterflow = 0;
            row.ZuflussBasisOberhalb = 0;
            row.ZuflussBasisFlaeche = 0;
            row.ZuflussBasis = 0;
            row.ZuflussOberhalb = 0;
            row.ZuflussFlaeche = 0;
            row.Zufluss = 0;
            row.VQR = 0;
            row.VQRDirekt = 0;
            row.VQRInterflow = 0;
            row.VQRBasis = 0;
            row.VOLFehlerDirekt = 0;
            row.VOLFehlerInterflow = 0;
            row.VOLFehlerBasis = 0;
        } // RowInit()

        /// <summary>
        /// Initialisierung der Flaeche-Werte im Datarow für Stoffgrössen
        /// </summary>
        /// <param name="row"></param>
        private static void RowInitSG(ref KosimProcess.FlaecheProzessSGJahrRow row)
        {
            // Does for substance rows what RowInit does for area rows. This matters most for SFrs,
            // which both substance readers set only when the area size is nonzero; otherwise it
            // keeps the 0 given here.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            // IDStoffgroesse and Stoffgroesse are later set from the substance's position in the
            // input, not from a stream field.
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFrzuDirektOberhalb = 0;
            row.CrzuDirektOberhalb = 0;
            row.SFrzuDirektFlaeche = 0;
            row.CrzuDirektFlaeche = 0;
            row.SFrzuDirekt = 0;
            row.CrzuDirekt = 0;
            row.SFrzuInterflowOberhalb = 0;
            row.CrzuInterflowOberhalb = 0;
            row.SFrzuInterflowFlaeche = 0;
            row.CrzuInterflowFlaeche = 0;
            row.SFrzuInterflow = 0;
            row.CrzuInterflow = 0;
            row.SFrzuBasisOberhalb = 0;
            row.CrzuBasisOberhalb = 0;
            row.SFrzuBasisFlaeche = 0;
            row.CrzuBasisFlaeche = 0;
            row.SFrzuBasis = 0;
            row.CrzuBasis = 0;
            row.SFrzuOberhalb = 0;
            row.CrzuOberhalb = 0;
            row.SFrzuFlaeche = 0;
            row.CrzuFlaeche = 0;
            row.SFrzu = 0;
            row.Crzu = 0;
            row.SFrab = 0;
            row.Crab = 0;
            row.SFrabDirekt = 0;
            row.CrabDirekt = 0;
            row.SFrabInterflow = 0;
            row.CrabInterflow = 0;
            row.SFrabBasis = 0;
            row.CrabBasis = 0;
            row.SFrs = 0;
            row.SFFehlerDirekt = 0;
            row.SFFehlerInterflow = 0;
            row.SFFehlerBasis = 0;
        } // RowInitSG()
        
        #region CSV

        /// <summary>
        /// Einlesen der Inhalte aus der CSV-Datei direkt in das DataSet
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // neue Datarow erstellen
            KosimProcess.FlaecheProzessJahrRow row = dsKosimProcess.FlaecheProzessJahr.NewFlaecheProzessJahrRow();
            // und initialisieren ...
            RowInit(ref row);

            // zunaechst alle Kenngroessen lesen
            row.Simulationstyp = csv.ReadInt32();
            // Fields are consumed strictly in this order. The CSV values must be Simulationstyp,
            // IDRechenlauf, ID, Jahr, Flaechentyp, IDNiederschlagProzessJahr, the
            // TypZuflussOberhalb flag and then 19 floats. A column inserted or removed in the
            // source shifts every later value into the wrong field.
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            row.Flaechentyp = csv.ReadInt32();
            // Enum.GetName returns null when the number is not a defined FlaecheKind member. The
            // binary reader fills this column through Flaeche.FlaechKindToString instead.
            row.FlaechentypAsString = Enum.GetName(typeof(FlaecheKind), row.Flaechentyp);
            // Bezeichnung ermitteln
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            // IDNiederschlagProzessJahr
            row.IDNiederschlagProzessJahr = csv.ReadInt32();
            // Uses the same KosimSystem.GetBezeichnung lookup as the area name, here keyed by the
            // precipitation ID read just above.
            row.NiederschlagProzessJahr = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDNiederschlagProzessJahr);
            // The single boolean sits between the IDs and the flow values. Write and WriteBin emit
            // it in the same relative position.
            row.TypZuflussOberhalb = csv.ReadBoolean();
            row.ZuflussDirektOberhalb = csv.ReadSingle();
            row.ZuflussDirektFlaeche = csv.ReadSingle();
            // Each flow path comes as three values, from above, from the area and a total. The
            // total is taken as read and is not summed from the other two.
            row.ZuflussDirekt = csv.ReadSingle();
            row.ZuflussInterflowOberhalb = csv.ReadSingle();
            row.ZuflussInterflowFlaeche = csv.ReadSingle();
            row.ZuflussInterflow = csv.ReadSingle();
            row.ZuflussBasisOberhalb = csv.ReadSingle();
            row.ZuflussBasisFlaeche = csv.ReadSingle();
            row.ZuflussBasis = csv.ReadSingle();
            // The overall inflows and the four VQR values come next, followed by the three volume
            // error values. None of them is checked against the per-path values.
            row.ZuflussOberhalb = csv.ReadSingle();
            row.ZuflussFlaeche = csv.ReadSingle();
            row.Zufluss = csv.ReadSingle();
            row.VQR = csv.ReadSingle();
            row.VQRDirekt = csv.ReadSingle();
            row.VQRInterflow = csv.ReadSingle();
            row.VQRBasis = csv.ReadSingle();
            row.VOLFehlerDirekt = csv.ReadSingle();
            row.VOLFehlerInterflow = csv.ReadSingle();
            row.VOLFehlerBasis = csv.ReadSingle();

            // und im Dataset ergaenzen
            dsKosimProcess.FlaecheProzessJahr.AddFlaecheProzessJahrRow(row);
        } // Read()

        /// <summary>
        /// SG-Daten aus csv lesen
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {            
            // zunaechst alle Kenngroessen lesen
            int iSimtyp = csv.ReadInt32();
            // The keys are kept in locals, unlike in Read, because they are copied into every
            // substance row created below.
            int iRL = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iJahr= csv.ReadInt32();
            // anzahlSG is the fifth leading int and sets how many substance blocks follow. With 0
            // or a negative count no rows are added, but the five ints have still been consumed.
            int anzahlSG = csv.ReadInt32();

            // relevante FG aus dsKosimProcess holen
            float fFlaeche = FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, iRL, iID);

            // Substance positions are 1-based, and block i is mapped to a substance ID by
            // Stoffgroessen.GetID for this simulation type, so the block order in the input must
            // follow that numbering. Example: anzahlSG = 3 creates rows for positions 1, 2 and 3,
            // and each block consumes 35 floats.
            for (int i = 1; i <= anzahlSG; i++)
            {
                // A new row is created for each substance; all of them share the simulation type,
                // run, ID and year read above.
                KosimProcess.FlaecheProzessSGJahrRow row = dsKosimProcess.FlaecheProzessSGJahr.NewFlaecheProzessSGJahrRow();

                // RowInitSG runs before the assignments so that SFrs has a value even when the
                // area size is 0.
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = iID;
                row.Jahr = iJahr;

                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);

                // The display name is looked up from the ID resolved one line earlier, so it
                // depends on GetID returning a valid ID for position i.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                // 32 values follow as SF/Cr pairs. They cover above, area and total for the
                // direct, interflow and base paths, then overall above, area and total, then
                // outflow overall and per path.
                row.SFrzuDirektOberhalb = csv.ReadSingle();
                row.CrzuDirektOberhalb = csv.ReadSingle();
                row.SFrzuDirektFlaeche = csv.ReadSingle();
                row.CrzuDirektFlaeche = csv.ReadSingle();
                row.SFrzuDirekt = csv.ReadSingle();
                row.CrzuDirekt = csv.ReadSingle();
                row.SFrzuInterflowOberhalb = csv.ReadSingle();
                row.CrzuInterflowOberhalb = csv.ReadSingle();
                row.SFrzuInterflowFlaeche = csv.ReadSingle();
                row.CrzuInterflowFlaeche = csv.ReadSingle();
                row.SFrzuInterflow = csv.ReadSingle();
                row.CrzuInterflow = csv.ReadSingle();
                row.SFrzuBasisOberhalb = csv.ReadSingle();
                row.CrzuBasisOberhalb = csv.ReadSingle();
                row.SFrzuBasisFlaeche = csv.ReadSingle();
                row.CrzuBasisFlaeche = csv.ReadSingle();
                row.SFrzuBasis = csv.ReadSingle();
                row.CrzuBasis = csv.ReadSingle();
                row.SFrzuOberhalb = csv.ReadSingle();
                row.CrzuOberhalb = csv.ReadSingle();
                row.SFrzuFlaeche = csv.ReadSingle();
                row.CrzuFlaeche = csv.ReadSingle();
                row.SFrzu = csv.ReadSingle();
                row.Crzu = csv.ReadSingle();
                row.SFrab = csv.ReadSingle();                
                row.Crab = csv.ReadSingle();
                row.SFrabDirekt = csv.ReadSingle();
                row.CrabDirekt = csv.ReadSingle();
                row.SFrabInterflow = csv.ReadSingle();
                row.CrabInterflow = csv.ReadSingle();
                row.SFrabBasis = csv.ReadSingle();
                row.CrabBasis = csv.ReadSingle();
                
                // Fracht-Spezifischer Austrag
                if (fFlaeche != 0)
                {
                    // SFrs is derived, not read: SFrzu divided by the area size from
                    // FlaecheBestand, so SFrzu 12 over an area of 4 gives 3. With area 0 the
                    // division is skipped and SFrs keeps the 0 from RowInitSG instead of an
                    // infinite or NaN float.
                    row.SFrs = row.SFrzu / fFlaeche;
                }

                // The three error values directly follow CrabBasis in the input, because the
                // computed SFrs takes up no input field.
                row.SFFehlerDirekt = csv.ReadSingle();
                row.SFFehlerInterflow = csv.ReadSingle();
                row.SFFehlerBasis = csv.ReadSingle();

                // und im Dataset ergaenzen
                dsKosimProcess.FlaecheProzessSGJahr.AddFlaecheProzessSGJahrRow(row);
            }
        } // ReadSG()

        /// <summary>
        /// Ausgabe der Inhalte des DataSets in eine CSV-Datei
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only current rows of the given simulation type are written, ordered by run. The int
            // column is compared with a quoted number, which the DataTable expression engine
            // converts to the column type.
            DataRow[] rows = dsKosimProcess.FlaecheProzessJahr.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf", DataViewRowState.CurrentRows);

            // The header goes out once, in front of the first data row. An empty selection
            // therefore writes nothing, not even a header line.
            bool bHeader = true;
            // The cast to the typed row holds because Select on the typed FlaecheProzessJahr table
            // returns rows of that type.
            foreach (KosimProcess.FlaecheProzessJahrRow fpzdRow in rows)
            {
                if (bHeader)
                {
                    // The header repeats the 40 substance column names once per substance known
                    // for this simulation type. Example: GetAnzahl = 2 gives 32 area headings plus
                    // 80 substance headings. Data lines match this only when every area row has
                    // exactly that many substance rows.
                    int planno = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

                    WriteHeader(ref pw, planno);

                    // Cleared after the first row, so the following rows add only data lines.
                    bHeader = false;
                }

                // The first cell is a fixed resource label under the FlaecheJahr_Typ heading. The
                // next 31 values follow the header order one for one.
                pw.Write(ProcessManager.rmStr.GetString("Flaeche_Jahr"));
                pw.Write(fpzdRow.Simulationstyp);
                pw.Write(fpzdRow.IDRechenlauf);
                pw.Write(fpzdRow.ID);
                pw.Write(fpzdRow.Jahr);
                pw.Write(fpzdRow.Flaechentyp);
                // The text columns and the two precipitation totals are written as well, so a
                // written line carries more columns than Read takes in.
                pw.Write(fpzdRow.FlaechentypAsString);
                pw.Write(fpzdRow.Bezeichnung);
                pw.Write(fpzdRow.IDNiederschlagProzessJahr);
                pw.Write(fpzdRow.NiederschlagProzessJahr);
                // In this file only PrepareForReport changes these from the 0 set by RowInit, so
                // they are nonzero only if it ran before Write.
                pw.Write(fpzdRow.NBrutto);
                pw.Write(fpzdRow.NNetto);
                pw.Write(fpzdRow.TypZuflussOberhalb);
                pw.Write(fpzdRow.ZuflussDirektOberhalb);
                pw.Write(fpzdRow.ZuflussDirektFlaeche);
                pw.Write(fpzdRow.ZuflussDirekt);
                pw.Write(fpzdRow.ZuflussInterflowOberhalb);
                pw.Write(fpzdRow.ZuflussInterflowFlaeche);
                pw.Write(fpzdRow.ZuflussInterflow);
                pw.Write(fpzdRow.ZuflussBasisOberhalb);
                pw.Write(fpzdRow.ZuflussBasisFlaeche);
                pw.Write(fpzdRow.ZuflussBasis);
                pw.Write(fpzdRow.ZuflussOberhalb);
                pw.Write(fpzdRow.ZuflussFlaeche);
                pw.Write(fpzdRow.Zufluss);
                pw.Write(fpzdRow.VQR);
                pw.Write(fpzdRow.VQRDirekt);
                pw.Write(fpzdRow.VQRInterflow);
                pw.Write(fpzdRow.VQRBasis);
                pw.Write(fpzdRow.VOLFehlerDirekt);
                pw.Write(fpzdRow.VOLFehlerInterflow);
                pw.Write(fpzdRow.VOLFehlerBasis);
                
                // Stoffgroessen ueber 'Sprungverteiler'
                WriteSG(ref dsKosimProcess, simtype, ref pw, fpzdRow.ID, fpzdRow.IDRechenlauf, fpzdRow.Jahr);

                // neue Zeile
                pw.NextLine();
            }
        } // Write()

        /// <summary>
        /// Kopfzeile fuer oben genannte CSV-Datei schreiben
        /// </summary>
        /// <param name="pw"></param>
        /// <param name="sgAnzahl"></param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Column names come from the ProcessManager resource strings in exactly the order in
            // which Write emits its 32 area cells. Reordering only one of the two lists misaligns
            // every later column.
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Flaechentyp"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_FlaechentypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_IDNiederschlagProzessJahr"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_NiederschlagProzessJahr"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_NBrutto"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_NNetto"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_TypZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ZuflussFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Zufluss"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VQR"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VQRDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VQRInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VQRBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VOLFehlerDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VOLFehlerInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_VOLFehlerBasis"));

            // Writes one block of 40 substance headings per substance. An sgAnzahl of 0 or less
            // leaves only the area headings before the line break.
            for (int stoffnr = 0; stoffnr < sgAnzahl; stoffnr++)
            {
                WriteHeaderSG(ref pw);
            }

            // neue Zeile
            pw.NextLine();
        } // WriteHeader()

        /// <summary>
        /// FlaecheProzessSGJahr im CSV ausgeben
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        /// <param name="id"></param>
        /// <param name="rl"></param>
        /// <param name="jahr"></param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // The four keys identify one area row, and only that area's substance rows are
            // emitted. They are appended to the current line without a line break of their own,
            // because Write ends the line after this returns.
            string strFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string strSort = "ID";

            DataRow[] rows = dsKosimProcess.FlaecheProzessSGJahr.Select(strFilter, strSort, DataViewRowState.CurrentRows);

            // Each substance adds 40 cells, matching one WriteHeaderSG block. With no matching
            // rows no cells are added and the line stays shorter than its header.
            foreach (KosimProcess.FlaecheProzessSGJahrRow fpzdRow in rows)
            {
                // ID and Jahr open every block again, matching the first two names written by
                // WriteHeaderSG.
                pw.Write(fpzdRow.ID);
                pw.Write(fpzdRow.Jahr);
                pw.Write(fpzdRow.IDStoffgroesse);
                pw.Write(fpzdRow.Stoffgroesse);
                pw.Write(fpzdRow.SFrzuDirektOberhalb);
                pw.Write(fpzdRow.CrzuDirektOberhalb);
                pw.Write(fpzdRow.SFrzuDirektFlaeche);
                pw.Write(fpzdRow.CrzuDirektFlaeche);
                pw.Write(fpzdRow.SFrzuDirekt);
                pw.Write(fpzdRow.CrzuDirekt);
                pw.Write(fpzdRow.SFrzuInterflowOberhalb);
                pw.Write(fpzdRow.CrzuInterflowOberhalb);
                pw.Write(fpzdRow.SFrzuInterflowFlaeche);
                pw.Write(fpzdRow.CrzuInterflowFlaeche);
                pw.Write(fpzdRow.SFrzuInterflow);
                pw.Write(fpzdRow.CrzuInterflow);
                pw.Write(fpzdRow.SFrzuBasisOberhalb);
                pw.Write(fpzdRow.CrzuBasisOberhalb);
                pw.Write(fpzdRow.SFrzuBasisFlaeche);
                pw.Write(fpzdRow.CrzuBasisFlaeche);
                pw.Write(fpzdRow.SFrzuBasis);
                pw.Write(fpzdRow.CrzuBasis);
                pw.Write(fpzdRow.SFrzuOberhalb);
                pw.Write(fpzdRow.CrzuOberhalb);
                pw.Write(fpzdRow.SFrzuFlaeche);
                pw.Write(fpzdRow.CrzuFlaeche);
                pw.Write(fpzdRow.SFrzu);
                pw.Write(fpzdRow.Crzu);
                pw.Write(fpzdRow.SFrab);
                pw.Write(fpzdRow.Crab);
                pw.Write(fpzdRow.SFrabDirekt);
                pw.Write(fpzdRow.CrabDirekt);
                pw.Write(fpzdRow.SFrabInterflow);
                pw.Write(fpzdRow.CrabInterflow);
                pw.Write(fpzdRow.SFrabBasis);
                pw.Write(fpzdRow.CrabBasis);
                // SFrs sits between CrabBasis and the error values, the same place it holds in the
                // header.
                pw.Write(fpzdRow.SFrs);
                pw.Write(fpzdRow.SFFehlerDirekt);
                pw.Write(fpzdRow.SFFehlerInterflow);
                pw.Write(fpzdRow.SFFehlerBasis);
            }
        } // WriteSG()

        /// <summary>
        /// Kopfzeile SG-Wert schreiben
        /// </summary>
        /// <param name="pw"></param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {            
            // zunaechst alle Kenngroessen schreiben
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_ID"));
            // Emits the 40 names of one substance block without a line break, and WriteHeader ends
            // the line after its last call. The order must match WriteSG cell for cell.
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzuFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrzuFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrzu"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrab"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrabBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_CrabBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFrs"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFFehlerDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFFehlerInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheJahr_SFFehlerBasis"));
        } // WriteHeaderSG()

        #endregion // CSV

        #region BIN

        /// <summary>
        /// Einlesen der Inhalte aus der BIN-Datei direkt in das DataSet
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // neue Datarow erstellen
            KosimProcess.FlaecheProzessJahrRow row = dsKosimProcess.FlaecheProzessJahr.NewFlaecheProzessJahrRow();
            
            // und initialisieren ...
            RowInit(ref row);

            // zunaechst alle Kenngroessen lesen
            row.Simulationstyp = (int)simtype;
            // The simulation type and run number come from the caller, not from the stream, which
            // starts at the area ID. WriteBin writes a block type and a record number before the
            // ID, so those two ints must already have been consumed when this method is called.
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            // ID, Jahr and Flaechentyp are three four-byte ints in this order, the same order
            // WriteBin writes them after its record number.
            row.Jahr = bin.ReadInt32();
            row.Flaechentyp = bin.ReadInt32();
            // Here the text comes from Flaeche.FlaechKindToString, not from Enum.GetName as in
            // Read.
            row.FlaechentypAsString = Flaeche.FlaechKindToString(row.Flaechentyp);
            // Bezeichnung ermitteln
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            // IDNiederschlagProzessJahr
            row.IDNiederschlagProzessJahr = bin.ReadInt32();
            row.NiederschlagProzessJahr = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDNiederschlagProzessJahr);
            // From here on the order mirrors WriteBin exactly: one bool, then 19 floats.
            // BinaryReader takes the bool as one byte and each float as four bytes, so the writer
            // must use the same sizes.
            row.TypZuflussOberhalb = bin.ReadBoolean();
            row.ZuflussDirektOberhalb = bin.ReadSingle();
            row.ZuflussDirektFlaeche = bin.ReadSingle();
            row.ZuflussDirekt = bin.ReadSingle();
            row.ZuflussInterflowOberhalb = bin.ReadSingle();
            row.ZuflussInterflowFlaeche = bin.ReadSingle();
            row.ZuflussInterflow = bin.ReadSingle();
            row.ZuflussBasisOberhalb = bin.ReadSingle();
            row.ZuflussBasisFlaeche = bin.ReadSingle();
            row.ZuflussBasis = bin.ReadSingle();
            row.ZuflussOberhalb = bin.ReadSingle();
            row.ZuflussFlaeche = bin.ReadSingle();
            row.Zufluss = bin.ReadSingle();
            row.VQR = bin.ReadSingle();
            row.VQRDirekt = bin.ReadSingle();
            row.VQRInterflow = bin.ReadSingle();
            row.VQRBasis = bin.ReadSingle();
            row.VOLFehlerDirekt = bin.ReadSingle();
            row.VOLFehlerInterflow = bin.ReadSingle();
            // VOLFehlerBasis is the last area field. The bytes after it belong to this area's
            // substance block, which ReadBinSG reads once the row has been added.
            row.VOLFehlerBasis = bin.ReadSingle();            

            // und im Dataset ergaenzen
            dsKosimProcess.FlaecheProzessJahr.AddFlaecheProzessJahrRow(row);

            // jetzt noch die Stoffgroessen lesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        } // ReadBin()

        /// <summary>
        /// Einlesen der SG-Austausch-Inhalte aus der BIN-Datei direkt in das DataSet
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // relevante FG aus dsKosimProcess holen
            float fFlaeche = FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, rechenlaufnr, id);
            
            // The binary substance block carries no count of its own, so anzahlSG must come from
            // the caller, and a wrong count shifts every later read in the stream. Each iteration
            // consumes 35 floats, or 140 bytes, so anzahlSG = 2 reads 280 bytes.
            for (int i = 1; i <= anzahlSG; i++)
            {
                // fFlaeche is fetched once above, with the same keys, and serves every substance
                // row created here.
                KosimProcess.FlaecheProzessSGJahrRow row = dsKosimProcess.FlaecheProzessSGJahr.NewFlaecheProzessSGJahrRow();

                RowInitSG(ref row);

                // Kenngroessen zuweisen
                row.Simulationstyp = iSimtyp;
                // The keys are the arguments that ReadBin passes from the area row it just added,
                // so every substance row shares that row's run, ID, year and simulation type.
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                // The position i, not a stored ID, gives the substance ID. The row order chosen by
                // WriteBinSG therefore decides which substance each block is assigned to.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // The 32 SF/Cr values follow in the same order as in ReadSG and WriteBinSG.
                row.SFrzuDirektOberhalb = bin.ReadSingle();
                row.CrzuDirektOberhalb = bin.ReadSingle();
                row.SFrzuDirektFlaeche = bin.ReadSingle();
                row.CrzuDirektFlaeche = bin.ReadSingle();
                row.SFrzuDirekt = bin.ReadSingle();
                row.CrzuDirekt = bin.ReadSingle();
                row.SFrzuInterflowOberhalb = bin.ReadSingle();
                row.CrzuInterflowOberhalb = bin.ReadSingle();
                row.SFrzuInterflowFlaeche = bin.ReadSingle();
                row.CrzuInterflowFlaeche = bin.ReadSingle();
                row.SFrzuInterflow = bin.ReadSingle();
                row.CrzuInterflow = bin.ReadSingle();
                row.SFrzuBasisOberhalb = bin.ReadSingle();
                row.CrzuBasisOberhalb = bin.ReadSingle();
                row.SFrzuBasisFlaeche = bin.ReadSingle();
                row.CrzuBasisFlaeche = bin.ReadSingle();
                row.SFrzuBasis = bin.ReadSingle();
                row.CrzuBasis = bin.ReadSingle();
                row.SFrzuOberhalb = bin.ReadSingle();
                row.CrzuOberhalb = bin.ReadSingle();
                row.SFrzuFlaeche = bin.ReadSingle();
                row.CrzuFlaeche = bin.ReadSingle();
                row.SFrzu = bin.ReadSingle();
                row.Crzu = bin.ReadSingle();
                row.SFrab = bin.ReadSingle();
                row.Crab = bin.ReadSingle();
                row.SFrabDirekt = bin.ReadSingle();
                row.CrabDirekt = bin.ReadSingle();
                row.SFrabInterflow = bin.ReadSingle();
                row.CrabInterflow = bin.ReadSingle();
                row.SFrabBasis = bin.ReadSingle();
                row.CrabBasis = bin.ReadSingle();

                // Fracht-Spezifischer Austrag
                if (fFlaeche != 0)
                {
                    // Same derivation as in ReadSG: SFrzu divided by the area size, skipped for
                    // area 0. WriteBinSG writes no SFrs, so binary input always gets this
                    // recomputed value.
                    row.SFrs = row.SFrzu / fFlaeche;
                }

                // The error values directly follow CrabBasis in the stream, because SFrs takes up
                // no bytes.
                row.SFFehlerDirekt = bin.ReadSingle();
                row.SFFehlerInterflow = bin.ReadSingle();
                row.SFFehlerBasis = bin.ReadSingle();

                // und im Dataset ergaenzen
                dsKosimProcess.FlaecheProzessSGJahr.AddFlaecheProzessSGJahrRow(row);
            }
        } // ReadBinSG()

        /// <summary>
        /// Schreiben der Inhalte aus dem DataSet in die BIN-Datei
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Written as the record number after the block type in each record of this block.
            int iID = 0;

            // Zeilen im DataTable suchen - nach ID sortiert
            string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Writes only the rows of one simulation type, run and year, ordered by area ID. The
            // int columns are compared with quoted numbers, which the DataView expression
            // converts.
            strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            string strSort = "ID";
            // Because the view covers CurrentRows, rows marked deleted, for example by
            // ClearBlockInDataTable, are not written.
            DataView dv = new DataView(dsKosimProcess.FlaecheProzessJahr, strFilter, strSort, DataViewRowState.CurrentRows);

            // Each record is the two leading ints, the area values and then the substance values,
            // which is the layout ReadBin and then ReadBinSG consume. The (int), (bool) and
            // (float) casts unbox, so a column holding DBNull or a value of another type throws
            // InvalidCastException.
            foreach (DataRowView row in dv)
            {
                // alte StartDatensatz-Position auf der Datei schreiben, damit der Datensatz ausgelesen
                // werden kann, wenn ein weiterer am Ende dran gehaengt wird
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Blocktyp
                bin.Write(3010);
                // Nummer des Datensatzes innerhalb des Blocks
                bin.Write(iID);
                // CSV = ID 'DataSet'
                bin.Write((int)row["ID"]);
                // Jahr 'DataSet'
                bin.Write((int)row["Jahr"]);
                // Flaechentyp 'DataSet'
                bin.Write((int)row["Flaechentyp"]);
                // IDNiederschlagProzessJahr 'DataSet'
                bin.Write((int)row["IDNiederschlagProzessJahr"]);
                // TypZuflussOberhalb
                bin.Write((bool)row["TypZuflussOberhalb"]);                
                // ZuflussDirektOberhalb
                bin.Write((float)row["ZuflussDirektOberhalb"]);
                // ZuflussDirektFlaeche
                bin.Write((float)row["ZuflussDirektFlaeche"]);
                // ZuflussDirekt
                bin.Write((float)row["ZuflussDirekt"]);
                // ZuflussInterflowOberhalb
                bin.Write((float)row["ZuflussInterflowOberhalb"]);
                // ZuflussInterflowFlaeche
                bin.Write((float)row["ZuflussInterflowFlaeche"]);
                // ZuflussInterflow
                bin.Write((float)row["ZuflussInterflow"]);
                // ZuflussBasisOberhalb
                bin.Write((float)row["ZuflussBasisOberhalb"]);
                // ZuflussBasisFlaeche
                bin.Write((float)row["ZuflussBasisFlaeche"]);
                // ZuflussBasis
                bin.Write((float)row["ZuflussBasis"]);
                // ZuflussOberhalb
                bin.Write((float)row["ZuflussOberhalb"]);
                // ZuflussFlaeche
                bin.Write((float)row["ZuflussFlaeche"]);
                // Zufluss
                bin.Write((float)row["Zufluss"]);
                // VQR
                bin.Write((float)row["VQR"]);
                // VQRDirekt
                bin.Write((float)row["VQRDirekt"]);
                // VQRInterflow
                bin.Write((float)row["VQRInterflow"]);
                // VQRBasis
                bin.Write((float)row["VQRBasis"]);
                // VOLFehlerDirekt
                bin.Write((float)row["VOLFehlerDirekt"]);
                // VOLFehlerInterflow
                bin.Write((float)row["VOLFehlerInterflow"]);
                // VOLFehlerBasis
                bin.Write((float)row["VOLFehlerBasis"]);
                
                // nun den Block der Stoffgroessen speichern
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

                // vom Beginn bis Ende des Datensatzes schreiben
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        } // WriteBin()

        /// <summary>
        /// Schreiben der FlaecheProzessSGJahr-Inhalte aus dem DataSet in die BIN-Datei
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // Zeilen im DataTable suchen - nach ID sortiert
            string strFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            // Writes only the 35 floats per substance, with no IDs, no count and no SFrs.
            // ReadBinSG restores the keys from its arguments, the substance ID from the block
            // position and SFrs from SFrzu and the area size.
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Jahr = '" + jahr.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string strSort = "ID";
            // The filter keys are those of the area row being written, so the view holds that
            // area's substance rows for a single year.
            DataView dv = new DataView(dsKosimProcess.FlaecheProzessSGJahr, strFilter, strSort, DataViewRowState.CurrentRows);

            // The rows are written in the order that ReadBinSG maps to substance positions 1, 2
            // and so on. For rows created by the readers, RowInitSG has already filled every
            // column, so no unboxing here meets DBNull.
            foreach (DataRowView row in dv)
            {
                // SFrzuDirektOberhalb
                bin.Write((float)row["SFrzuDirektOberhalb"]);
                // CrzuDirektOberhalb
                bin.Write((float)row["CrzuDirektOberhalb"]);
                // SFrzuDirektFlaeche
                bin.Write((float)row["SFrzuDirektFlaeche"]);
                // CrzuDirektFlaeche
                bin.Write((float)row["CrzuDirektFlaeche"]);
                // SFrzuDirekt
                bin.Write((float)row["SFrzuDirekt"]);
                // CrzuDirekt
                bin.Write((float)row["CrzuDirekt"]);
                // SFrzuInterflowOberhalb
                bin.Write((float)row["SFrzuInterflowOberhalb"]);
                // CrzuInterflowOberhalb
                bin.Write((float)row["CrzuInterflowOberhalb"]);
                // SFrzuInterflowFlaeche
                bin.Write((float)row["SFrzuInterflowFlaeche"]);
                // CrzuInterflowFlaeche
                bin.Write((float)row["CrzuInterflowFlaeche"]);
                // SFrzuInterflow
                bin.Write((float)row["SFrzuInterflow"]);
                // CrzuInterflow
                bin.Write((float)row["CrzuInterflow"]);
                // SFrzuBasisOberhalb
                bin.Write((float)row["SFrzuBasisOberhalb"]);
                // CrzuBasisOberhalb
                bin.Write((float)row["CrzuBasisOberhalb"]);
                // SFrzuBasisFlaeche
                bin.Write((float)row["SFrzuBasisFlaeche"]);
                // CrzuBasisFlaeche
                bin.Write((float)row["CrzuBasisFlaeche"]);
                // SFrzuBasis
                bin.Write((float)row["SFrzuBasis"]);
                // CrzuBasis
                bin.Write((float)row["CrzuBasis"]);
                // SFrzuOberhalb
                bin.Write((float)row["SFrzuOberhalb"]);
                // CrzuOberhalb
                bin.Write((float)row["CrzuOberhalb"]);
                // SFrzuFlaeche
                bin.Write((float)row["SFrzuFlaeche"]);
                // CrzuFlaeche
                bin.Write((float)row["CrzuFlaeche"]);
                // SFrzu
                bin.Write((float)row["SFrzu"]);
                // Crzu
                bin.Write((float)row["Crzu"]);
                // SFrab
                bin.Write((float)row["SFrab"]);
                // Crab
                bin.Write((float)row["Crab"]);
                // SFrabDirekt
                bin.Write((float)row["SFrabDirekt"]);
                // CrabDirekt
                bin.Write((float)row["CrabDirekt"]);
                // SFrabInterflow
                bin.Write((float)row["SFrabInterflow"]);
                // CrabInterflow
                bin.Write((float)row["CrabInterflow"]);
                // SFrabBasis
                bin.Write((float)row["SFrabBasis"]);
                // CrabBasis
                bin.Write((float)row["CrabBasis"]);
                // SFFehlerDirekt
                bin.Write((float)row["SFFehlerDirekt"]);
                // SFFehlerInterflow
                bin.Write((float)row["SFFehlerInterflow"]);
                // SFFehlerBasis
                bin.Write((float)row["SFFehlerBasis"]);
            }
        } // WriteBinSG

        #endregion // BIN

        /// <summary>
        /// Loeschen aller Jahresdaten aus dsKosimProcess die den Simulationstyp besitzen
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="simulationstyp"></param>
        internal static void ClearBlockInDataTable(ref ProcessManager manager, Simulationstyp simulationstyp)
        {
            // Deletes every current row of the given simulation type from both tables, across all
            // runs and years. DataRowView.Delete removes rows added since the last AcceptChanges
            // outright and otherwise only marks them Deleted, which hides them from CurrentRows
            // views and Select calls.
            string strFilter = "Simulationstyp = '" + ((int)simulationstyp).ToString() + "'";

            DataView dvJahrBl = new DataView(manager.dsKosimProcess.FlaecheProzessJahr, strFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView drv in dvJahrBl)
            {
                drv.Delete();
            }

            // The same filter string works here because the substance table has a Simulationstyp
            // column of its own.
            DataView dvJahrSG = new DataView(manager.dsKosimProcess.FlaecheProzessSGJahr, strFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView drv in dvJahrSG)
            {
                drv.Delete();
            }
        } // ClearBlockInDataTable()

        /// <summary>
        /// Niederschlagswerte für Report ergänzen
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        internal static void PrepareForReport(ref KosimProcess dsKosimProcess)
        {
            // For every area row, finds the NiederschlagProzessJahr row with the area's
            // precipitation ID and the same year and copies its totals. Example: an area with
            // IDNiederschlagProzessJahr 7 takes its values from the row with ID 7 and a matching
            // Jahr.
            foreach (KosimProcess.FlaecheProzessJahrRow fpRow in dsKosimProcess.FlaecheProzessJahr.Rows)
            {
                string strFilter = "ID = '" + fpRow.IDNiederschlagProzessJahr.ToString() + "'";
                strFilter += " AND Jahr = '" + fpRow.Jahr.ToString() + "'";

                // Select uses the default CurrentRows state. With no match the area row keeps its
                // previous values, which is 0 after RowInit.
                DataRow[] npRows = dsKosimProcess.NiederschlagProzessJahr.Select(strFilter);
                // Only the first match is used, because the break ends the loop after it. Further
                // precipitation rows with the same ID and year do not change the result.
                for (int i = 0; i < npRows.Length; i++)
                {
                    KosimProcess.NiederschlagProzessJahrRow npRow = (KosimProcess.NiederschlagProzessJahrRow)npRows[i];

                    fpRow.NBrutto = npRow.NBrutto;
                    // NNetto is filled from the NNettoDirekt column; the column name differs on
                    // the precipitation side.
                    fpRow.NNetto = npRow.NNettoDirekt;

                    break;
                }
            }
        } // PrepareForReport
        
        #endregion Methoden
    }
}
