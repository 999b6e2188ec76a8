/*
 * Loads the per-area process results of the land part of a run into the typed KosimProcess dataset
 * and writes them out again, both as text and as a binary record stream. Each area has one main
 * row in FlaecheProzessLFZ and one row per Stoffgroesse in FlaecheProzessSGLFZ, linked by
 * Simulationstyp, IDRechenlauf and ID. The readers must consume fields in exactly the order the
 * writers emit them, and ReadSG and ReadBinSG need the inventory area from FlaecheBestand to be
 * loaded first. NBrutto and NNetto are never read from input; PrepareForReport copies them from
 * the matching rainfall rows before the text report is written.
 */
using System;
using System.Data;
using Evdania.IO;
using System.IO;
using System.Text;
using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Prozessdaten einer Teilflaeche im Landbereich
    /// </summary>
    public class FlaecheProzessLFZ : KosimObjekt
    {
        #region Constructors
        /// <summary>
        /// Every member is static, so an instance carries no state of its own.
        /// </summary>
        public FlaecheProzessLFZ()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// wird verwendet im READ, Reset der Row-Variable z.B. Schleife
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.FlaecheProzessLFZRow row)
        {
            // Every column gets a value here so that no field is left DBNull; later code casts
            // fields such as (float)pr["..."] or reads typed properties, which fails on DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Flaechentyp = 0;
            row.FlaechentypAsString = "";
            row.Bezeichnung = "";
            row.IDNiederschlagProzessLFZ = 0;
            row.NiederschlagProzessLFZ = "";
            // NBrutto and NNetto are not filled by Read or ReadBin, so these zeros remain until
            // PrepareForReport overwrites them.
            row.NBrutto = 0f;
            row.NNetto = 0f;
            row.TypZuflussOberhalb = false;
            row.ZuflussDirektOberhalb = 0f;
            row.ZuflussDirektFlaeche = 0f;
            row.ZuflussDirekt = 0f;
            row.ZuflussInterflowOberhalb = 0f;
            row.ZuflussInterflowFlaeche = 0f;
            row.ZuflussInterflow = 0f;
            row.ZuflussBasisOberhalb = 0f;
            row.ZuflussBasisFlaeche = 0f;
            row.ZuflussBasis = 0f;
            row.ZuflussOberhalb = 0f;
            row.ZuflussFlaeche = 0f;
            row.Zufluss = 0f;
            row.VQR = 0f;
            row.VQRDirekt = 0f;
            row.VQRInterflow = 0f;
            row.VQRBasis = 0f;
            row.VOLFehlerDirekt = 0f;
            row.VOLFehlerInterflow = 0f;
            row.VOLFehlerBasis = 0f;
        }
        /// <summary>
        /// wird verwendet im READ, Reset der Row-Variable z.B. Schleife
        /// </summary>
        /// <param name="row"></param>
        private static void RowInitSG(ref KosimProcess.FlaecheProzessSGLFZRow row)
        {
            // Each column gets a value so that no field is left DBNull for the casts and typed
            // reads done later.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFrzuDirektOberhalb = 0f;
            row.CrzuDirektOberhalb = 0f;
            row.SFrzuDirektFlaeche = 0f;
            row.CrzuDirektFlaeche = 0f;
            row.SFrzuDirekt = 0f;
            row.CrzuDirekt = 0f;
            row.SFrzuInterflowOberhalb = 0f;
            row.CrzuInterflowOberhalb = 0f;
            row.SFrzuInterflowFlaeche = 0f;
            row.CrzuInterflowFlaeche = 0f;
            row.SFrzuInterflow = 0f;
            row.CrzuInterflow = 0f;
            row.SFrzuBasisOberhalb = 0f;
            row.CrzuBasisOberhalb = 0f;
            row.SFrzuBasisFlaeche = 0f;
            row.CrzuBasisFlaeche = 0f;
            row.SFrzuBasis = 0f;
            row.CrzuBasis = 0f;
            row.SFrzuOberhalb = 0f;
            row.CrzuOberhalb = 0f;
            row.SFrzuFlaeche = 0f;
            row.CrzuFlaeche = 0f;
            row.SFrzu = 0f;
            row.Crzu = 0f;
            row.SFrab = 0f;
            row.Crab = 0f;
            row.SFrabDirekt = 0f;
            row.CrabDirekt = 0f;
            row.SFrabInterflow = 0f;
            row.CrabInterflow = 0f;
            row.SFrabBasis = 0f;
            row.CrabBasis = 0f;
            // SFrs is never read from input; it keeps this zero unless the area found for the row
            // is non-zero, because only then is it derived from SFrzu.
            row.SFrs = 0f;
            row.SFFehlerDirekt = 0f;
            row.SFFehlerInterflow = 0f;
            row.SFFehlerBasis = 0f;
        }
        /// <summary>
        /// Prozessdaten einer Teilflaeche im Landbereich einlesen
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Reads one main record from the current CSV position, in the same field order that
            // the text writer and the binary writer use, and adds it as a new row.
            KosimProcess.FlaecheProzessLFZRow newRow = dsKosimProcess.FlaecheProzessLFZ.NewFlaecheProzessLFZRow();

            // Reset first so that NBrutto, NNetto and any other field not read below still holds a
            // value.
            RowInit(ref newRow);
            // Simulationstyp, IDRechenlauf and ID together form the key that ReadSG, the SG
            // writers and PrepareForReport use to match rows.
            newRow.Simulationstyp = csv.ReadInt32();
            newRow.IDRechenlauf = csv.ReadInt32();
            newRow.ID = csv.ReadInt32();
            newRow.Flaechentyp = csv.ReadInt32();
            // Turns the numeric area type into its FlaecheKind name; Enum.GetName yields null for
            // a number the enum does not define.
            newRow.FlaechentypAsString = System.Enum.GetName(typeof(FlaecheKind), newRow.Flaechentyp);
            // The name is looked up from data already in the dataset, so those rows must be loaded
            // before this record.
            newRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
            
            // The linked rainfall process ID is stored here and used again by PrepareForReport to
            // pick up NBrutto and NNetto.
            newRow.IDNiederschlagProzessLFZ = csv.ReadInt32();
            newRow.NiederschlagProzessLFZ = (KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.IDNiederschlagProzessLFZ));
            
            // The boolean comes directly after the rainfall ID; from here on, thirteen flow values
            // follow in the order direct, interflow, base, total, each split into upstream, area
            // and sum.
            newRow.TypZuflussOberhalb = csv.ReadBoolean();
            newRow.ZuflussDirektOberhalb = csv.ReadSingle();
            newRow.ZuflussDirektFlaeche = csv.ReadSingle();
            newRow.ZuflussDirekt = csv.ReadSingle();
            newRow.ZuflussInterflowOberhalb = csv.ReadSingle();
            newRow.ZuflussInterflowFlaeche = csv.ReadSingle();
            newRow.ZuflussInterflow = csv.ReadSingle();
            newRow.ZuflussBasisOberhalb = csv.ReadSingle();
            newRow.ZuflussBasisFlaeche = csv.ReadSingle();
            newRow.ZuflussBasis = csv.ReadSingle();
            newRow.ZuflussOberhalb = csv.ReadSingle();
            newRow.ZuflussFlaeche = csv.ReadSingle();
            newRow.Zufluss = csv.ReadSingle();
            
            // Seven further values close the record: VQR with its three parts, then the three
            // volume error values.
            newRow.VQR = csv.ReadSingle();
            newRow.VQRDirekt = csv.ReadSingle();
            newRow.VQRInterflow = csv.ReadSingle();
            newRow.VQRBasis = csv.ReadSingle();
            newRow.VOLFehlerDirekt = csv.ReadSingle();
            newRow.VOLFehlerInterflow = csv.ReadSingle();
            newRow.VOLFehlerBasis = csv.ReadSingle();

            // The row is added only after all fields are set, so a failed read leaves no partial
            // row in the table.
            dsKosimProcess.FlaecheProzessLFZ.AddFlaecheProzessLFZRow(newRow);
        }

        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            //Simulationstyp
            int iSimtyp=csv.ReadInt32();
            //IDRechenlauf
            int iIDRechenlauf=csv.ReadInt32();
            //ID
            int iID =csv.ReadInt32();
            // The record header gives the number of Stoffgroesse blocks that follow for this area;
            // a count of zero or less adds no rows.
            int iAnzahlSG =csv.ReadInt32();

            //Bestandsflaeche 
            float bestandsflaeche=FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, iIDRechenlauf, iID);

            // One row object is created per loop pass; the variable is reused, but each pass adds
            // a new row to the table.
            KosimProcess.FlaecheProzessSGLFZRow newRow;

            // The block index j runs from 1 and is mapped to a Stoffgroesse ID by its position;
            // for example, with three blocks, j = 1, 2, 3 look up the first three Stoffgroessen of
            // this simulation type.
            for (int j = 1; j <= iAnzahlSG; j++)
            {
                newRow = dsKosimProcess.FlaecheProzessSGLFZ.NewFlaecheProzessSGLFZRow();
                
                // Reset so that SFrs stays 0 when the area below is zero.
                RowInitSG(ref newRow);
                newRow.Simulationstyp = iSimtyp;
                newRow.IDRechenlauf =iIDRechenlauf;
                newRow.ID = iID;
                // The ID and name depend on the block position and simulation type only, so the
                // input blocks must be in the same order as the Stoffgroessen list.
                newRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, j, (Simulationstyp)iSimtyp);
                newRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);
                
                // Thirty-two values follow as SF/Cr pairs: direct, interflow and base inflow, each
                // as upstream, area and sum, then total inflow upstream, area and sum, then
                // outflow total, direct, interflow and base.
                newRow.SFrzuDirektOberhalb = csv.ReadSingle();
                newRow.CrzuDirektOberhalb = csv.ReadSingle();
                newRow.SFrzuDirektFlaeche = csv.ReadSingle();
                newRow.CrzuDirektFlaeche = csv.ReadSingle();
                newRow.SFrzuDirekt = csv.ReadSingle();
                newRow.CrzuDirekt = csv.ReadSingle();
                newRow.SFrzuInterflowOberhalb = csv.ReadSingle();
                newRow.CrzuInterflowOberhalb = csv.ReadSingle();
                newRow.SFrzuInterflowFlaeche = csv.ReadSingle();
                newRow.CrzuInterflowFlaeche = csv.ReadSingle();
                newRow.SFrzuInterflow = csv.ReadSingle();
                newRow.CrzuInterflow = csv.ReadSingle();
                newRow.SFrzuBasisOberhalb = csv.ReadSingle();
                newRow.CrzuBasisOberhalb = csv.ReadSingle();
                newRow.SFrzuBasisFlaeche = csv.ReadSingle();
                newRow.CrzuBasisFlaeche = csv.ReadSingle();
                newRow.SFrzuBasis = csv.ReadSingle();
                newRow.CrzuBasis = csv.ReadSingle();
                newRow.SFrzuOberhalb = csv.ReadSingle();
                newRow.CrzuOberhalb = csv.ReadSingle();
                newRow.SFrzuFlaeche = csv.ReadSingle();
                newRow.CrzuFlaeche = csv.ReadSingle();
                newRow.SFrzu = csv.ReadSingle();
                newRow.Crzu = csv.ReadSingle();
                newRow.SFrab = csv.ReadSingle();
                newRow.Crab = csv.ReadSingle();
                newRow.SFrabDirekt = csv.ReadSingle();
                newRow.CrabDirekt = csv.ReadSingle(); 
                newRow.SFrabInterflow = csv.ReadSingle();
                newRow.CrabInterflow = csv.ReadSingle(); 
                newRow.SFrabBasis = csv.ReadSingle();
                newRow.CrabBasis = csv.ReadSingle();
                // SFrs is derived, not read: for SFrzu = 12.0 and an area of 4.0 it becomes 3.0;
                // an area of exactly 0 skips the division and leaves the zero from RowInitSG.
                if (bestandsflaeche != 0.0f)
                {
                    // This step reads nothing from the CSV, so the three error values below follow
                    // CrabBasis directly in the input.
                    newRow.SFrs = newRow.SFrzu/bestandsflaeche;
                }
                
                // The three error values close each block; the next block starts directly after
                // them.
                newRow.SFFehlerDirekt = csv.ReadSingle();
                newRow.SFFehlerInterflow = csv.ReadSingle();
                newRow.SFFehlerBasis = csv.ReadSingle();
                
                // Added once per block, giving one SG row per Stoffgroesse for this area and run.
                dsKosimProcess.FlaecheProzessSGLFZ.AddFlaecheProzessSGLFZRow(newRow);
            }
        }

        /// <summary>
        /// WRITE wird derzeit nicht genutzt
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        /// <param name="withHeader"></param>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Header wahrscheinlich nur einmal zu schreiben...
        /// </summary>
        /// <param name="csv"></param>
        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// WRITE wird derzeit nicht genutzt
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        /// <param name="withHeader"></param>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Header wahrscheinlich nur einmal zu schreiben...
        /// </summary>
        /// <param name="csv"></param>
        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects every run of the given simulation type; the integer is written in quotes and
            // compared against the Simulationstyp column.
            string filter = "(Simulationstyp = '" + (int)simtype + "')";

            // Sorting by IDRechenlauf groups the output lines by run.
            DataRow[] rows = dsKosimProcess.FlaecheProzessLFZ.Select(filter,
                "IDRechenlauf", DataViewRowState.CurrentRows);

            // The header is written only together with the first row, so an empty selection
            // produces no output at all, not even a header.
            bool firstOne = true;
            foreach (KosimProcess.FlaecheProzessLFZRow pr in rows)
            {
                // The header is written lazily here so that it comes directly before the first
                // data line.
                if (firstOne)
                {
                    // The header repeats the SG column block once per Stoffgroesse of this
                    // simulation type, to match the blocks that WriteSG appends to each data line.
                    int iAnzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzahlSG);
                    firstOne = false;
                }
                // The first column holds the localized record label, matching the FlaecheLFZ_Typ
                // header column.
                pw.Write(ProcessManager.rmStr.GetString("Flaeche_LFZ"));
                pw.Write(pr.Simulationstyp);
                pw.Write(pr.IDRechenlauf);
                pw.Write(pr.ID);
                pw.Write(pr.Flaechentyp);
                pw.Write(pr.FlaechentypAsString);
                pw.Write(pr.Bezeichnung);
                pw.Write(pr.IDNiederschlagProzessLFZ);
                pw.Write(pr.NiederschlagProzessLFZ);

                // aus NiederschlagProzessLF / NiederschlagProzessLFZ
                pw.Write(pr.NBrutto);
                // NBrutto and NNetto are written as they are, so they are only meaningful after
                // PrepareForReport has run; otherwise they hold the zeros from RowInit.
                pw.Write(pr.NNetto);

                // From here on the column order follows Read exactly, so the text output can be
                // compared field by field with the input.
                pw.Write(pr.TypZuflussOberhalb);
                pw.Write(pr.ZuflussDirektOberhalb);
                pw.Write(pr.ZuflussDirektFlaeche);
                pw.Write(pr.ZuflussDirekt);
                pw.Write(pr.ZuflussInterflowOberhalb);
                pw.Write(pr.ZuflussInterflowFlaeche);
                pw.Write(pr.ZuflussInterflow);
                pw.Write(pr.ZuflussBasisOberhalb);
                pw.Write(pr.ZuflussBasisFlaeche);
                pw.Write(pr.ZuflussBasis);
                pw.Write(pr.ZuflussOberhalb);
                pw.Write(pr.ZuflussFlaeche);
                pw.Write(pr.Zufluss);

                pw.Write(pr.VQR);
                pw.Write(pr.VQRDirekt);
                pw.Write(pr.VQRInterflow);
                pw.Write(pr.VQRBasis);
                pw.Write(pr.VOLFehlerDirekt);
                pw.Write(pr.VOLFehlerInterflow);
                pw.Write(pr.VOLFehlerBasis);

                //Fuer TA LF
                WriteSG(ref dsKosimProcess, simtype, ref pw, pr.ID, pr.IDRechenlauf);

                // Ends the line only after the SG blocks, so each area and all its Stoffgroessen
                // share one line; for two Stoffgroessen a line has 31 + 2 × 39 = 109 columns.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Header wahrscheinlich nur einmal zu schreiben...
        /// </summary>
        /// <param name="pw"></param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            //Header Flaeche
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Typ"));
            // The header column order must stay in step with the data columns written in Write; a
            // column added to one and not the other shifts every later column.
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Flaechentyp"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_FlaechentypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_IDNiederschlagProzessLFZ"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_NiederschlagProzessLFZ"));

            // NNetto und NBrutto aus NiederschlagProzessLFZ
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_NBrutto"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_NNetto"));

            // Eleven columns are written before this point, matching the label, the eight key and
            // name fields, and NBrutto and NNetto of a data line.
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_TypZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ZuflussFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Zufluss"));

            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VQR"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VQRDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VQRInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VQRBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VOLFehlerDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VOLFehlerInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_VOLFehlerBasis"));

            //Header Stoffgroesse für TA LF
            for (int i = 0; i < sgAnzahl; i++)
            {
                // One 39-column block per Stoffgroesse, without any separator between blocks.
                WriteHeaderSG(ref pw);
            }

            // The header is a line of its own, written before the first data line.
            pw.NextLine();
        }

        /// <summary>
        /// Flaeche Stoffgroessen
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Suchfilter
            string filter = "(IDRechenlauf = '" + rl + "')";
            // The filter narrows the SG rows to exactly one area of one run and simulation type.
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";

            // All matching rows share the same ID, so this sort key does not set the order among
            // the Stoffgroessen of one area.
            DataRow[] rows = dsKosimProcess.FlaecheProzessSGLFZ.Select(filter, "ID", DataViewRowState.CurrentRows);

            //Fuer TA LF
            foreach (KosimProcess.FlaecheProzessSGLFZRow pr in rows)
            {

                // Each block starts with the area ID and the Stoffgroesse ID and name, so blocks
                // remain identifiable in a long line.
                pw.Write(pr.ID);
                pw.Write(pr.IDStoffgroesse);
                pw.Write(pr.Stoffgroesse);
                pw.Write(pr.SFrzuDirektOberhalb);
                pw.Write(pr.CrzuDirektOberhalb);
                pw.Write(pr.SFrzuDirektFlaeche);
                pw.Write(pr.CrzuDirektFlaeche);
                pw.Write(pr.SFrzuDirekt);
                pw.Write(pr.CrzuDirekt);
                pw.Write(pr.SFrzuInterflowOberhalb);
                pw.Write(pr.CrzuInterflowOberhalb);
                pw.Write(pr.SFrzuInterflowFlaeche);
                pw.Write(pr.CrzuInterflowFlaeche);
                pw.Write(pr.SFrzuInterflow);
                pw.Write(pr.CrzuInterflow);
                pw.Write(pr.SFrzuBasisOberhalb);
                pw.Write(pr.CrzuBasisOberhalb);
                pw.Write(pr.SFrzuBasisFlaeche);
                pw.Write(pr.CrzuBasisFlaeche);
                pw.Write(pr.SFrzuBasis);
                pw.Write(pr.CrzuBasis);
                pw.Write(pr.SFrzuOberhalb);
                pw.Write(pr.CrzuOberhalb);
                pw.Write(pr.SFrzuFlaeche);
                pw.Write(pr.CrzuFlaeche);
                pw.Write(pr.SFrzu);
                pw.Write(pr.Crzu);
                pw.Write(pr.SFrab);
                pw.Write(pr.Crab);
                pw.Write(pr.SFrabDirekt);
                pw.Write(pr.CrabDirekt);
                pw.Write(pr.SFrabInterflow);
                pw.Write(pr.CrabInterflow);
                pw.Write(pr.SFrabBasis);
                pw.Write(pr.CrabBasis);
                // SFrs is part of the text output but not of the binary record; it is recomputed
                // on every read instead.
                pw.Write(pr.SFrs);
                pw.Write(pr.SFFehlerDirekt);
                pw.Write(pr.SFFehlerInterflow);
                pw.Write(pr.SFFehlerBasis);
            }

        }

        /// <summary>
        /// Header fuer SG
        /// </summary>
        /// <param name="pw"></param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzuFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrzuFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrzu"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrab"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrabBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_CrabBasis"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFrs"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFFehlerDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFFehlerInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("FlaecheLFZ_SFFehlerBasis"));
        }

        /// <summary>
        /// FlaecheProzessLF Binaer lesen
        /// </summary>
        /// <param name="bin">BinaryReader</param>
        /// <param name="dsKosimProcess">Dataset</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {

            // Reads one area record in the layout that WriteBin produces from the ID onward; the
            // marker and the following int written before the ID are not read here.
            KosimProcess.FlaecheProzessLFZRow newRow = dsKosimProcess.FlaecheProzessLFZ.NewFlaecheProzessLFZRow();

            RowInit(ref newRow);
            // Simulationstyp and run number come from the caller, not from the stream, because the
            // binary record does not contain them.
            newRow.Simulationstyp = (int)simtype;
            newRow.IDRechenlauf = rechenlaufnr;
            // After the ID come the area type and the rainfall process ID as Int32, then one
            // boolean and nineteen Single values.
            newRow.ID = bin.ReadInt32();
            newRow.Flaechentyp = bin.ReadInt32();
            // A number that FlaecheKind does not define gives null here.
            newRow.FlaechentypAsString = System.Enum.GetName(typeof(FlaecheKind), newRow.Flaechentyp);
            newRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
            newRow.IDNiederschlagProzessLFZ = bin.ReadInt32();
            newRow.NiederschlagProzessLFZ = (KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.IDNiederschlagProzessLFZ));

            // The order of the values below must match WriteBin field by field; one missing value
            // shifts every later read in the stream.
            newRow.TypZuflussOberhalb = bin.ReadBoolean();
            newRow.ZuflussDirektOberhalb = bin.ReadSingle();
            newRow.ZuflussDirektFlaeche = bin.ReadSingle();
            newRow.ZuflussDirekt = bin.ReadSingle();
            newRow.ZuflussInterflowOberhalb = bin.ReadSingle();
            newRow.ZuflussInterflowFlaeche = bin.ReadSingle();
            newRow.ZuflussInterflow = bin.ReadSingle();
            newRow.ZuflussBasisOberhalb = bin.ReadSingle();
            newRow.ZuflussBasisFlaeche = bin.ReadSingle();
            newRow.ZuflussBasis = bin.ReadSingle();
            newRow.ZuflussOberhalb = bin.ReadSingle();
            newRow.ZuflussFlaeche = bin.ReadSingle();
            newRow.Zufluss = bin.ReadSingle();

            newRow.VQR = bin.ReadSingle();
            newRow.VQRDirekt = bin.ReadSingle();
            newRow.VQRInterflow = bin.ReadSingle();
            newRow.VQRBasis = bin.ReadSingle();
            newRow.VOLFehlerDirekt = bin.ReadSingle();
            newRow.VOLFehlerInterflow = bin.ReadSingle();
            newRow.VOLFehlerBasis = bin.ReadSingle();

            // The main row is added before its SG rows are read, so the table holds it even if
            // reading the blocks fails.
            dsKosimProcess.FlaecheProzessLFZ.AddFlaecheProzessLFZRow(newRow);

            // The Stoffgroesse blocks follow the main record directly in the stream, so they have
            // to be read right here before the next record.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, newRow.ID, newRow.Simulationstyp);
        }

        /// <summary>
        /// FlaecheProzessLF Stoffgroessen einlesen
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            //Bestandsflaeche 
            float bestandsflaeche = FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, rechenlaufnr, id);

            // The area from FlaecheBestand is looked up once for all blocks, since it depends only
            // on simulation type, run and area ID.
            KosimProcess.FlaecheProzessSGLFZRow newRow;

            // anzahlSG comes from the caller, not from the stream; if it differs from the number
            // of blocks written, every later read in the stream is misaligned.
            for (int j = 1; j <= anzahlSG; j++)
            {
                newRow = dsKosimProcess.FlaecheProzessSGLFZ.NewFlaecheProzessSGLFZRow();

                RowInitSG(ref newRow);
                newRow.Simulationstyp = iSimtyp;
                newRow.IDRechenlauf = rechenlaufnr;
                newRow.ID = id;
                // The Stoffgroesse is taken from the block position, as in ReadSG, so the writer
                // must emit the blocks in Stoffgroessen order.
                newRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, j, (Simulationstyp)iSimtyp);
                newRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);

                // Thirty-two Single values in the same pair order as in ReadSG; together with the
                // three error values these are the 35 floats per block that WriteBinSG writes.
                newRow.SFrzuDirektOberhalb = bin.ReadSingle();
                newRow.CrzuDirektOberhalb = bin.ReadSingle();
                newRow.SFrzuDirektFlaeche = bin.ReadSingle();
                newRow.CrzuDirektFlaeche = bin.ReadSingle();
                newRow.SFrzuDirekt = bin.ReadSingle();
                newRow.CrzuDirekt = bin.ReadSingle();
                newRow.SFrzuInterflowOberhalb = bin.ReadSingle();
                newRow.CrzuInterflowOberhalb = bin.ReadSingle();
                newRow.SFrzuInterflowFlaeche = bin.ReadSingle();
                newRow.CrzuInterflowFlaeche = bin.ReadSingle();
                newRow.SFrzuInterflow = bin.ReadSingle();
                newRow.CrzuInterflow = bin.ReadSingle();
                newRow.SFrzuBasisOberhalb = bin.ReadSingle();
                newRow.CrzuBasisOberhalb = bin.ReadSingle();
                newRow.SFrzuBasisFlaeche = bin.ReadSingle();
                newRow.CrzuBasisFlaeche = bin.ReadSingle();
                newRow.SFrzuBasis = bin.ReadSingle();
                newRow.CrzuBasis = bin.ReadSingle();
                newRow.SFrzuOberhalb = bin.ReadSingle();
                newRow.CrzuOberhalb = bin.ReadSingle();
                newRow.SFrzuFlaeche = bin.ReadSingle();
                newRow.CrzuFlaeche = bin.ReadSingle();
                newRow.SFrzu = bin.ReadSingle();
                newRow.Crzu = bin.ReadSingle();
                newRow.SFrab = bin.ReadSingle();
                newRow.Crab = bin.ReadSingle();
                newRow.SFrabDirekt = bin.ReadSingle();
                newRow.CrabDirekt = bin.ReadSingle();
                newRow.SFrabInterflow = bin.ReadSingle();
                newRow.CrabInterflow = bin.ReadSingle();
                newRow.SFrabBasis = bin.ReadSingle();
                newRow.CrabBasis = bin.ReadSingle();
                // SFrs is derived, not stored: SFrzu divided by the area, and left at 0 when the
                // area is exactly 0.
                if (bestandsflaeche != 0.0f)
                {
                    newRow.SFrs = newRow.SFrzu / bestandsflaeche;
                }

                // These three values follow CrabBasis directly in the stream, because SFrs is not
                // stored.
                newRow.SFFehlerDirekt = bin.ReadSingle();
                newRow.SFFehlerInterflow = bin.ReadSingle();
                newRow.SFFehlerBasis = bin.ReadSingle();

                // One SG row per block, keyed by the same simulation type, run and ID as the main
                // row.
                dsKosimProcess.FlaecheProzessSGLFZ.AddFlaecheProzessSGLFZRow(newRow);
            }
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // This int is written into every record and never changes here.
            int anzvgl = 0;

            // Filter zusammenbauen
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            // Unlike the text writer, only one run is written per call.
            filter += " AND (IDRechenlauf = '" + rl + "')";
            string sort = "ID";

            // The DataView sorts the rows by area ID, so records appear in ascending ID order.
            DataView dv = new DataView(dsKosimProcess.FlaecheProzessLFZ, filter,
                sort, DataViewRowState.CurrentRows);

            foreach (DataRowView pr in dv)
            {
                // The stream position at the start of each record is stored in the shared
                // BINManager; with several records only the last start and end positions remain
                // there.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record begins with this numeric marker followed by the int above; ReadBin
                // begins after them, at the ID.
                bin.Write(3010);
                // Written as a 4-byte int, just before the area ID.
                bin.Write(anzvgl);
                // Every value is cast straight from the column, so a DBNull field fails here;
                // RowInit makes sure read rows have no such fields.
                bin.Write((int)pr["ID"]);
                bin.Write((int)pr["Flaechentyp"]);
                bin.Write((int)pr["IDNiederschlagProzessLFZ"]);
                // From here the field order is the one ReadBin expects: the boolean, then thirteen
                // flow values, then the seven VQR and volume error values.
                bin.Write((bool)pr["TypZuflussOberhalb"]);
                bin.Write((float)pr["ZuflussDirektOberhalb"]);
                bin.Write((float)pr["ZuflussDirektFlaeche"]);
                bin.Write((float)pr["ZuflussDirekt"]);
                bin.Write((float)pr["ZuflussInterflowOberhalb"]);
                bin.Write((float)pr["ZuflussInterflowFlaeche"]);
                bin.Write((float)pr["ZuflussInterflow"]);
                bin.Write((float)pr["ZuflussBasisOberhalb"]);
                bin.Write((float)pr["ZuflussBasisFlaeche"]);
                bin.Write((float)pr["ZuflussBasis"]);
                bin.Write((float)pr["ZuflussOberhalb"]);
                bin.Write((float)pr["ZuflussFlaeche"]);
                bin.Write((float)pr["Zufluss"]);
                bin.Write((float)pr["VQR"]);
                bin.Write((float)pr["VQRDirekt"]);
                bin.Write((float)pr["VQRInterflow"]);
                bin.Write((float)pr["VQRBasis"]);
                bin.Write((float)pr["VOLFehlerDirekt"]);
                bin.Write((float)pr["VOLFehlerInterflow"]);
                bin.Write((float)pr["VOLFehlerBasis"]);

                // The SG blocks are written right after the main values inside the same record,
                // which is where ReadBinSG looks for them.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)pr["IDRechenlauf"], (int)pr["ID"], simtype);

                // The end position is taken after the SG blocks, so it covers the whole record
                // including all Stoffgroessen.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// FlaecheProzesLFZ Stoffgroesse schreiben
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            //Suchfilter
            string filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            // Selects the SG rows of exactly this area, run and simulation type.
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";

            // All selected rows share one ID, so this sort does not set the order among the
            // blocks; the reader assigns Stoffgroessen by block position.
            DataView dv = new DataView(dsKosimProcess.FlaecheProzessSGLFZ, filter,
                sort, DataViewRowState.CurrentRows);

            foreach (DataRowView pr in dv)
            {
                // Writes 35 floats per block; SFrs is left out because ReadBinSG rebuilds it from
                // SFrzu and the area.
                bin.Write((float)pr["SFrzuDirektOberhalb"]);
                bin.Write((float)pr["CrzuDirektOberhalb"]);
                bin.Write((float)pr["SFrzuDirektFlaeche"]);
                bin.Write((float)pr["CrzuDirektFlaeche"]);
                bin.Write((float)pr["SFrzuDirekt"]);
                bin.Write((float)pr["CrzuDirekt"]);
                bin.Write((float)pr["SFrzuInterflowOberhalb"]);
                bin.Write((float)pr["CrzuInterflowOberhalb"]);
                bin.Write((float)pr["SFrzuInterflowFlaeche"]);
                bin.Write((float)pr["CrzuInterflowFlaeche"]);
                bin.Write((float)pr["SFrzuInterflow"]);
                bin.Write((float)pr["CrzuInterflow"]);
                bin.Write((float)pr["SFrzuBasisOberhalb"]);
                bin.Write((float)pr["CrzuBasisOberhalb"]);
                bin.Write((float)pr["SFrzuBasisFlaeche"]);
                bin.Write((float)pr["CrzuBasisFlaeche"]);
                bin.Write((float)pr["SFrzuBasis"]);
                bin.Write((float)pr["CrzuBasis"]);
                bin.Write((float)pr["SFrzuOberhalb"]);
                bin.Write((float)pr["CrzuOberhalb"]);
                bin.Write((float)pr["SFrzuFlaeche"]);
                bin.Write((float)pr["CrzuFlaeche"]);
                bin.Write((float)pr["SFrzu"]);
                bin.Write((float)pr["Crzu"]);
                bin.Write((float)pr["SFrab"]);
                bin.Write((float)pr["Crab"]);
                bin.Write((float)pr["SFrabDirekt"]);
                bin.Write((float)pr["CrabDirekt"]);
                bin.Write((float)pr["SFrabInterflow"]);
                bin.Write((float)pr["CrabInterflow"]);
                bin.Write((float)pr["SFrabBasis"]);
                bin.Write((float)pr["CrabBasis"]);
                // The three error values close the block, directly after CrabBasis, as ReadBinSG
                // expects.
                bin.Write((float)pr["SFFehlerDirekt"]);
                bin.Write((float)pr["SFFehlerInterflow"]);
                bin.Write((float)pr["SFFehlerBasis"]);
            }
        }

        /// <summary>
        /// Werte fuer Bericht aufbereiten
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        internal static void PrepareForReport(ref KosimProcess dsKosimProcess)
        {
            // Runs over every area row in the table, of all runs and simulation types, and must
            // run before Write so that NBrutto and NNetto hold the rainfall values.
            foreach (KosimProcess.FlaecheProzessLFZRow item in dsKosimProcess.FlaecheProzessLFZ.Rows)
            {
                // Rainfall rows are matched by ID within the same run and simulation type.
                DataRow[] rows = dsKosimProcess.NiederschlagProzessLFZ.Select("(ID = '" + item.IDNiederschlagProzessLFZ + "')"
                    + " AND (IDRechenlauf = '" + item.IDRechenlauf + "')"
                    + " AND (Simulationstyp = '" + item.Simulationstyp + "')");
                // The loop takes the first matching rainfall row and leaves at once; with no
                // match, NBrutto and NNetto keep their previous values, zero after a read.
                int i = 0;
                while (i < rows.Length)
                {
                    // The typed cast works because the rows come from the NiederschlagProzessLFZ
                    // table itself.
                    KosimProcess.NiederschlagProzessLFZRow npRow = (KosimProcess.NiederschlagProzessLFZRow)rows[i];
                    item.NBrutto = npRow.NBrutto;
                    // NNetto is filled from NNettoDirekt of the rainfall row, not from a field
                    // named NNetto.
                    item.NNetto = npRow.NNettoDirekt;
                    // Leaves after the first match, so with several matching rainfall rows only
                    // the first one counts.
                    break;
                }
            }
        }
        #endregion
    }
}
