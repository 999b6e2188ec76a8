/*
 * Moves yearly rainwater treatment (RWB) simulation results between the KosimProcess DataSet and
 * external CSV and binary files. Each year record is stored in RWBProzessJahr, and its
 * per-substance blocks go to RWBProzessSGJahr under the same Simulationstyp, IDRechenlauf, ID and
 * Jahr key. The readers create rows, zero them with RowInit or RowInitSG, and fill them in stream
 * order. The substance readers compute Frachtrate from the year row and the matching
 * RegenwasserbehandlungBestand row, so the year row and the Bestand data must exist before them.
 * The writers select rows with DataTable filters and emit each year record followed by its
 * substance blocks, so the binary write order must match ReadBin and ReadBinSG.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.IO;
using Evdania.Kosim.Data.Process.Properties;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All members are static, and they act only on the DataSet and the stream they are given, so
    /// an instance carries no state of its own.
    /// </summary>
    public class RegenwasserbehandlungProzessJahr : KosimObjekt
    {
        #region Constructors
        public RegenwasserbehandlungProzessJahr()
        {
        }
        #endregion

        #region Methods
        #region private Methods

        /// <summary>
        /// Gives every column a value before the row is filled. Columns that a reader does not
        /// fill, such as VQverd to Vende in the CSV path, then hold 0 and can be read through the
        /// typed properties later without hitting DBNull.
        /// </summary>
        private static void RowInit(ref KosimProcess.RWBProzessJahrRow row)
        {
            // Bestandteil des Index
            row.Simulationstyp = default(int);
            // Bestandteil des Index
            row.IDRechenlauf = default(int);
            // Bestandteil des Index
            row.ID = default(int);
            // Bestandteil des Index
            row.Jahr = default(int);
            // The name is set to an empty string here and replaced from KosimSystem by both
            // readers once the ID is known.
            row.Bezeichnung = "";
            row.Nein = default(int);
            row.Neind = default(int);
            row.Tein = default(int);
            row.NBue = default(int);
            row.NBued = default(int);
            row.TBue = default(int);
            row.NKue = default(int);
            row.NKued = default(int);
            row.TKue = default(int);
            row.Nue = default(int);
            row.Nued = default(int);
            row.Tue = default(int);
            // The float columns start at 0 and are filled in the same order as the integer block
            // above.
            row.hs = 0;
            row.VQzu = 0;
            row.QzuMax = 0;
            row.VQBue = 0;
            row.QBueMax = 0;
            row.VQKue = 0;
            row.QKueMax = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQuein = 0;
            row.QueinMax = 0;
            row.VQabdr = 0;
            row.HydrWirk = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;
            row.VQverd = 0;
            row.VQRWB = 0;
            row.Vbeginn = 0;
            row.Vende = 0;
        }

        /// <summary>
        /// Zeroes every substance column before it is filled. This matters for Frachtrate, which
        /// stays 0 when no Bestand row is found, and for SFueskum, which ReadSG never reads.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RWBProzessSGJahrRow row)
        {
            row.Simulationstyp = default(int);
            row.IDRechenlauf = default(int);
            row.ID = default(int);
            row.Jahr = default(int);
            row.IDStoffgroesse = default(int);
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.Czu = 0;
            row.SFBue = 0;
            row.CBue = 0;
            row.SFKue = 0;
            row.CKue = 0;
            row.SFQdr = 0;
            row.Cdr = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;
            row.SFue = 0;
            row.Cue = 0;
            row.Frachtrate = 0;
            row.SFabUndSFue = 0;
            row.SFueskum = 0;
        }
        #endregion

        #region internal Methods

        /// <summary>
        /// Liest Ergebnisse einer Jahressimulation von RWB aus der csv-Datei.
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is created from the table but not yet added, so it can be filled completely
            // before AddRWBProzessJahrRow puts it into the table.
            KosimProcess.RWBProzessJahrRow rwbjahrRow = dsKosimProcess.RWBProzessJahr.NewRWBProzessJahrRow();
            RowInit(ref rwbjahrRow);

            // The fields are read strictly in file order, four key integers, then twelve counters,
            // then fifteen floats, so any change to the CSV column order must be mirrored here.
            rwbjahrRow.Simulationstyp = csv.ReadInt32();
            rwbjahrRow.IDRechenlauf = csv.ReadInt32();
            rwbjahrRow.ID = csv.ReadInt32();
            rwbjahrRow.Jahr = csv.ReadInt32();
            // The name is looked up by ID instead of being read, so the CSV record carries no name
            // column.
            rwbjahrRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rwbjahrRow.ID);
            rwbjahrRow.Nein = csv.ReadInt32();
            rwbjahrRow.Neind = csv.ReadInt32();
            rwbjahrRow.Tein = csv.ReadInt32();
            rwbjahrRow.NBue = csv.ReadInt32();
            rwbjahrRow.NBued = csv.ReadInt32();
            rwbjahrRow.TBue = csv.ReadInt32();
            rwbjahrRow.NKue = csv.ReadInt32();
            rwbjahrRow.NKued = csv.ReadInt32();
            rwbjahrRow.TKue = csv.ReadInt32();
            rwbjahrRow.Nue = csv.ReadInt32();
            rwbjahrRow.Nued = csv.ReadInt32();
            rwbjahrRow.Tue = csv.ReadInt32();
            rwbjahrRow.hs = csv.ReadSingle();
            rwbjahrRow.VQzu = csv.ReadSingle();
            rwbjahrRow.QzuMax = csv.ReadSingle();
            rwbjahrRow.VQBue = csv.ReadSingle();
            rwbjahrRow.QBueMax = csv.ReadSingle();
            rwbjahrRow.VQKue = csv.ReadSingle();
            rwbjahrRow.QKueMax = csv.ReadSingle();
            rwbjahrRow.VQue = csv.ReadSingle();
            rwbjahrRow.QueMax = csv.ReadSingle();
            rwbjahrRow.VQuein = csv.ReadSingle();
            rwbjahrRow.QueinMax = csv.ReadSingle();
            rwbjahrRow.VQabdr = csv.ReadSingle();
            rwbjahrRow.HydrWirk = csv.ReadSingle();
            rwbjahrRow.VFehler = csv.ReadSingle();
            rwbjahrRow.VFehlerProzent = csv.ReadSingle();

            // Adding the row can fail when a row with the same Simulationstyp, IDRechenlauf, ID
            // and Jahr key already exists, because these columns make up the table index.
            dsKosimProcess.RWBProzessJahr.AddRWBProzessJahrRow(rwbjahrRow);
        }


        /// <summary>
        /// Liest Ergebnisse per csv Datei für ein Jahr und einen Stoffparameter (nur Simulationstyp RechenlaufRWB) ein.
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager"></param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, KosimProcess.RWBProzessJahrRow rowRwbProzessJahr)
        {
            // The substance record repeats its own key and substance count. It is read
            // independently of rowRwbProzessJahr, which is used only for VQabdr and VQue in the
            // load rate.
            int simType = csv.ReadInt32();
            int rechenlaufNr = csv.ReadInt32();
            int id = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            // This count controls how many twelve-float blocks follow. A count of 0 or less adds
            // no rows, but the five integers have still been consumed.
            int anzStoffgroessen = csv.ReadInt32();

            // The filter area and the Bestand row are fetched once, before the loop, from
            // manager.dsKosimProcess, and are then shared by every substance of this record.
            float filterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(ref manager.dsKosimProcess, id, rechenlaufNr, simType);
            KosimProcess.RegenwasserbehandlungBestandRow rowRwbBestand =
                RegenwasserbehandlungBestand.GetRWBBestandRow(manager.dsKosimProcess, id, rechenlaufNr, simType);
            // The loop index starts at 1 because it is passed to Stoffgroessen.GetID as the
            // position of the substance within the simulation type.
            for (int intSg = 1; intSg <= anzStoffgroessen; intSg++)
            {
                KosimProcess.RWBProzessSGJahrRow rwbjahrsgRow = dsKosimProcess.RWBProzessSGJahr.NewRWBProzessSGJahrRow();
                RowInitSG(ref rwbjahrsgRow);

                rwbjahrsgRow.Simulationstyp = simType;
                rwbjahrsgRow.IDRechenlauf = rechenlaufNr;
                rwbjahrsgRow.ID = id;
                rwbjahrsgRow.Jahr = jahr;
                // The substance ID comes from the position and not from the file, so the blocks
                // must arrive in the same order as the Stoffgroessen list for this simulation
                // type.
                rwbjahrsgRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, intSg, (Simulationstyp) simType);
                rwbjahrsgRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rwbjahrsgRow.IDStoffgroesse, (Simulationstyp)rwbjahrsgRow.Simulationstyp);
                // Twelve floats per substance, in this order. SFueskum is not part of the CSV
                // block and keeps its 0 from RowInitSG.
                rwbjahrsgRow.SFzu = csv.ReadSingle();
                rwbjahrsgRow.Czu = csv.ReadSingle();
                rwbjahrsgRow.SFBue = csv.ReadSingle();
                rwbjahrsgRow.CBue = csv.ReadSingle();
                rwbjahrsgRow.SFKue = csv.ReadSingle();
                rwbjahrsgRow.CKue = csv.ReadSingle();
                rwbjahrsgRow.SFQdr = csv.ReadSingle();
                rwbjahrsgRow.Cdr = csv.ReadSingle();
                rwbjahrsgRow.FFehler = csv.ReadSingle();
                rwbjahrsgRow.FFehlerProzent = csv.ReadSingle();
                rwbjahrsgRow.SFue = csv.ReadSingle();
                rwbjahrsgRow.Cue = csv.ReadSingle();

                // Without a Bestand row or a year row, Frachtrate keeps its initial 0.
                if (rowRwbBestand != null && rowRwbProzessJahr != null && rowRwbBestand != null)
                {
                    // Substances are matched by comparing the looked-up name with the AFS63
                    // resource string. Only that substance uses the volume-based formula, and only
                    // when the filter area is non-zero.
                    if (rwbjahrsgRow.Stoffgroesse == Resources.AFS63 && filterflaeche != 0)
                    {
                        double oberhalb = 1;
                        // Setting OberhalbDB scales the AFS63 load rate by 0.8.
                        if (rowRwbBestand.OberhalbDB)
                        {
                            oberhalb = 0.8;
                        }

                        // TypUeberlauf 0 counts only 95 % of VQabdr. Any other value also adds
                        // half of VQue, as in the else branch.
                        if (rowRwbBestand.TypUeberlauf == 0)
                        {
                            // Load rate for the AFS63 substance: 95 % of the VQabdr volume times
                            // the inflow concentration Czu, scaled by 0.8 when OberhalbDB is set,
                            // divided by filterflaeche * 1000. Example: VQabdr 1000, Czu 100,
                            // oberhalb 1, filterflaeche 2 gives 1000 * 0.95 * 100 / 2000 = 47.5.
                            // A zero area skips this branch (rate 0).
                            rwbjahrsgRow.Frachtrate = (float)(rowRwbProzessJahr.VQabdr*0.95*rwbjahrsgRow.Czu*oberhalb)/(filterflaeche*1000);
                        }
                        else
                        {
                            // Example: VQabdr 1000, VQue 200, Czu 100, oberhalb 0.8 and
                            // filterflaeche 2 give (950 + 100) * 100 * 0.8 / 2000 = 42.
                            rwbjahrsgRow.Frachtrate = (float)((rowRwbProzessJahr.VQabdr*0.95 + rowRwbProzessJahr.VQue*0.5)*rwbjahrsgRow.Czu*oberhalb)/
                                                      (filterflaeche*1000);
                        }
                    }
                    else
                    {
                        // Other substances use the difference of the inflow and overflow loads per
                        // unit of filter area. For example, SFzu 50, SFue 10 and filterflaeche 4
                        // give 10, and a zero area gives 0 instead of dividing by zero.
                        if (filterflaeche != 0)
                        {
                            rwbjahrsgRow.Frachtrate = ((rwbjahrsgRow.SFzu - rwbjahrsgRow.SFue)/filterflaeche);
                        }
                        else
                        {
                            rwbjahrsgRow.Frachtrate = 0;
                        }
                    }
                }
                // Computed for every substance, even when no Bestand row was found. For example,
                // SFQdr 3 and SFue 2 give 5.
                rwbjahrsgRow.SFabUndSFue = rwbjahrsgRow.SFQdr + rwbjahrsgRow.SFue;

                // Hinzufügen einer Zeile zum DataTable RWBProzessSGJahr
                dsKosimProcess.RWBProzessSGJahr.AddRWBProzessSGJahrRow(rwbjahrsgRow);
            }
        }
        /// <summary>
        /// Returns the first MJW row matching ID, run and simulation type, or null when none
        /// matches. The loop returns on its first pass, so any further matches are ignored.
        /// </summary>
        private static KosimProcess.RegenwasserbehandlungProzessMJWRow GetRWBProzessMJWRow(KosimProcess dsKosimProcess,
                                                                                           int id, int idRL, int iSimtyp)
        {
            IEnumerable<KosimProcess.RegenwasserbehandlungProzessMJWRow> query = from KosimProcess.RegenwasserbehandlungProzessMJWRow x in dsKosimProcess.RegenwasserbehandlungProzessMJW
                                                                                 where x.ID == id && x.IDRechenlauf == idRL &&
                                                                                       x.Simulationstyp == iSimtyp
                                                                                 select x;
            // The query runs lazily, so the table is scanned only until the first match.
            foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow rwbProzessMjwrow in query)
            {
                return rwbProzessMjwrow;
            }
            return null;
        }
        /// <summary>
        /// Schreibt Ergebnisse einer RWB-Jahressimulation in eine CSV-Datei.
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw )
        {
            // Selects every year row of the simulation type across all runs, sorted by run number
            // so that each run's rows are grouped in the output.
            string filter = "(Simulationstyp = '" + (int) simtype + "')";
            string order = "IDRechenlauf";

            DataRow[] dr = dsKosimProcess.RWBProzessJahr.Select(filter, order);

            // The header is written only when at least one row exists, so an empty selection
            // produces no output at all.
            bool writeheader = true;
            foreach (KosimProcess.RWBProzessJahrRow row in dr)
            {
                if (writeheader)
                {
                    // The header repeats the substance columns once per substance, matching the
                    // number of blocks WriteSG appends to each data line, assuming each year has
                    // one substance row per substance.
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, anzahlSG);
                    writeheader = false;
                }

                // Each data line starts with the localized record type text, followed by the year
                // values in the same order as the header columns.
                pw.Write(ProcessManager.rmStr.GetString("RWB_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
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

                // The substance blocks go on the same line as the year values, so one CSV line
                // holds a year and all of its substances.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

                /********************************************
                 *  Zeilentrennzeichen '\n' schreiben       *
                 ********************************************/
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the column captions from the resource strings. The year captions come first, then
        /// sgAnzahl copies of the substance captions, then the line break.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_hs"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_QBueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_QKueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQuein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_QueinMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_HydrWirk"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_VFehlerProzent"));
            // With sgAnzahl 3, the eighteen substance captions are written three times after the
            // thirty-two year captions.
            for (int sg = 0; sg < sgAnzahl; sg++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Schreibt Ergebnisse für einen Stoffparameter und ein Jahr (nur Simulationstyp RechenlaufRWB) in eine csv-Datei.
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        /// <param name="id"></param>
        /// <param name="rl"></param>
        /// <param name="jahr"></param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Selects the substance rows of exactly one year record by run, ID, year and
            // simulation type.
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int) simtype + "')";
            string order = "ID";

            // All selected rows share the same ID, so sorting by ID imposes no order among the
            // substances.
            DataRow[] dr = dsKosimProcess.RWBProzessSGJahr.Select(filter, order);

            // Each substance writes eighteen values with no line break, so the caller ends the
            // line. When no rows match, nothing is appended.
            foreach (KosimProcess.RWBProzessSGJahrRow row in dr)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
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
        /// Writes the eighteen captions of one substance block, in the same order as the values
        /// written by WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_Frachtrate"));
            pw.Write(ProcessManager.rmStr.GetString("RWBJahr_SFabUndSFue"));
        }


        /// <summary>
        /// The record begins with ID, so the record type and the placeholder integer that WriteBin
        /// puts in front of it must be read before this is called. IDRechenlauf and Simulationstyp
        /// come from the parameters because they are not stored in the record.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess,
                                   int anzahlSG, int rechenlaufnr,  Simulationstyp simtype)
        {
            KosimProcess.RWBProzessJahrRow rwbjahrRow = dsKosimProcess.RWBProzessJahr.NewRWBProzessJahrRow();
            RowInit(ref rwbjahrRow);

            // The key parts from the caller are set first, so that the name lookup and ReadBinSG
            // see the complete key.
            rwbjahrRow.Simulationstyp = (int) simtype;
            rwbjahrRow.IDRechenlauf = rechenlaufnr;
            // Binary reads are little-endian and have fixed widths, so each field read here must
            // match the type written for it by WriteBin, with the twelve counters as Int32 and the
            // rest as Single.
            rwbjahrRow.ID = bin.ReadInt32();
            rwbjahrRow.Jahr = bin.ReadInt32();
            // The name is looked up by ID, because the binary record stores no text.
            rwbjahrRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rwbjahrRow.ID);
            rwbjahrRow.Nein = bin.ReadInt32();
            rwbjahrRow.Neind = bin.ReadInt32();
            rwbjahrRow.Tein = bin.ReadInt32();
            rwbjahrRow.NBue = bin.ReadInt32();
            rwbjahrRow.NBued = bin.ReadInt32();
            rwbjahrRow.TBue = bin.ReadInt32();
            rwbjahrRow.NKue = bin.ReadInt32();
            rwbjahrRow.NKued = bin.ReadInt32();
            rwbjahrRow.TKue = bin.ReadInt32();
            rwbjahrRow.Nue = bin.ReadInt32();
            rwbjahrRow.Nued = bin.ReadInt32();
            rwbjahrRow.Tue = bin.ReadInt32();
            rwbjahrRow.hs = bin.ReadSingle();
            rwbjahrRow.VQzu = bin.ReadSingle();
            rwbjahrRow.QzuMax = bin.ReadSingle();
            rwbjahrRow.VQBue = bin.ReadSingle();
            rwbjahrRow.QBueMax = bin.ReadSingle();
            rwbjahrRow.VQKue = bin.ReadSingle();
            rwbjahrRow.QKueMax = bin.ReadSingle();
            rwbjahrRow.VQue = bin.ReadSingle();
            rwbjahrRow.QueMax = bin.ReadSingle();
            rwbjahrRow.VQuein = bin.ReadSingle();
            rwbjahrRow.QueinMax = bin.ReadSingle();
            rwbjahrRow.VQabdr = bin.ReadSingle();
            rwbjahrRow.HydrWirk = bin.ReadSingle();
            rwbjahrRow.VFehler = bin.ReadSingle();
            rwbjahrRow.VFehlerProzent = bin.ReadSingle();

            // These four values are only present in the binary layout and are not read from the
            // CSV, so Read leaves them at the 0 from RowInit. They must stay in this position, directly before the
            // substance blocks.
            rwbjahrRow.VQverd = bin.ReadSingle();
            rwbjahrRow.VQRWB = bin.ReadSingle();
            rwbjahrRow.Vbeginn = bin.ReadSingle();
            rwbjahrRow.Vende = bin.ReadSingle();

            // The year row is added before its substances are read, and the same row object is
            // passed on for the load rate calculation.
            dsKosimProcess.RWBProzessJahr.AddRWBProzessJahrRow(rwbjahrRow);
            // Stoffparameter einlesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, rwbjahrRow.ID, rwbjahrRow.Jahr, rwbjahrRow.Simulationstyp, rwbjahrRow );
        }


        /// <summary>
        /// Liest Ergebnisse aus einer Binärdatei für ein Jahr und einen Stoffparameter (nur Simulationstyp RechenlaufRWB) ein.
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        /// <param name="id"></param>
        /// <param name="jahr"></param>
        /// <param name="iSimtyp"></param>
        /// <param name="rowRwbProzessJahr"></param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess,
                                     int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp, KosimProcess.RWBProzessJahrRow rowRwbProzessJahr)
        {
            // The area and the Bestand row come from the same DataSet that is being filled, and
            // they are shared by all substances of this year.
            float filterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(ref dsKosimProcess, id, rechenlaufnr, iSimtyp);
            KosimProcess.RegenwasserbehandlungBestandRow rowRwbBestand =
                RegenwasserbehandlungBestand.GetRWBBestandRow(dsKosimProcess, id, rechenlaufnr, iSimtyp);
            // anzahlSG comes from the caller and not from the stream, so it must equal the number
            // of blocks WriteBinSG wrote for this record, or every later read is shifted.
            for (int intSg = 1; intSg <= anzahlSG; intSg++)
            {
                KosimProcess.RWBProzessSGJahrRow rwbjahrsgRow = dsKosimProcess.RWBProzessSGJahr.NewRWBProzessSGJahrRow();
                RowInitSG(ref rwbjahrsgRow);

                rwbjahrsgRow.Simulationstyp = iSimtyp;
                rwbjahrsgRow.IDRechenlauf = rechenlaufnr;
                rwbjahrsgRow.ID = id;
                rwbjahrsgRow.Jahr = jahr;
                // The substance ID comes from its 1-based position, so the substance order in the
                // file must follow the Stoffgroessen order.
                rwbjahrsgRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, intSg, (Simulationstyp)iSimtyp);
                rwbjahrsgRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rwbjahrsgRow.IDStoffgroesse, (Simulationstyp)rwbjahrsgRow.Simulationstyp);
                rwbjahrsgRow.SFzu = bin.ReadSingle();
                rwbjahrsgRow.Czu = bin.ReadSingle();
                rwbjahrsgRow.SFBue = bin.ReadSingle();
                rwbjahrsgRow.CBue = bin.ReadSingle();
                rwbjahrsgRow.SFKue = bin.ReadSingle();
                rwbjahrsgRow.CKue = bin.ReadSingle();
                rwbjahrsgRow.SFQdr = bin.ReadSingle();
                rwbjahrsgRow.Cdr = bin.ReadSingle();
                rwbjahrsgRow.FFehler = bin.ReadSingle();
                rwbjahrsgRow.FFehlerProzent = bin.ReadSingle();
                rwbjahrsgRow.SFue = bin.ReadSingle();
                rwbjahrsgRow.Cue = bin.ReadSingle();
                // The binary block has a thirteenth float, SFueskum, which the CSV block lacks.
                rwbjahrsgRow.SFueskum = bin.ReadSingle();

                // Only the Bestand row is checked here, because the year row passed in by ReadBin
                // is always set.
                if (rowRwbBestand != null)
                {
                    // Uses the same load rate rules as ReadSG. AFS63 with a non-zero area uses
                    // VQabdr, VQue, Czu and the 0.8 factor, and every other case uses (SFzu -
                    // SFue) / filterflaeche or 0.
                    if (rwbjahrsgRow.Stoffgroesse == Resources.AFS63 && filterflaeche != 0)
                    {
                        double oberhalb = 1;
                        if (rowRwbBestand.OberhalbDB)
                        {
                            oberhalb = 0.8;
                        }

                        if (rowRwbBestand.TypUeberlauf == 0)
                        {
                            rwbjahrsgRow.Frachtrate = (float)(rowRwbProzessJahr.VQabdr * 0.95 * rwbjahrsgRow.Czu * oberhalb) / (filterflaeche * 1000);
                        }
                        else
                        {
                            // When TypUeberlauf is non-zero, half of VQue is added to 95 % of
                            // VQabdr before the product with Czu is divided by filterflaeche *
                            // 1000.
                            rwbjahrsgRow.Frachtrate = (float)((rowRwbProzessJahr.VQabdr * 0.95 + rowRwbProzessJahr.VQue * 0.5) * rwbjahrsgRow.Czu * oberhalb) /
                                                      (filterflaeche * 1000);
                        }
                    }
                    else
                    {
                        // Without a filter area, the load rate is set to 0 instead of dividing by
                        // zero.
                        if (filterflaeche != 0)
                        {
                            rwbjahrsgRow.Frachtrate = ((rwbjahrsgRow.SFzu - rwbjahrsgRow.SFue) / filterflaeche);
                        }
                        else
                        {
                            rwbjahrsgRow.Frachtrate = 0;
                        }
                    }
                }
                // Derived on load and never written to the binary file.
                rwbjahrsgRow.SFabUndSFue = rwbjahrsgRow.SFQdr + rwbjahrsgRow.SFue;

                // Hinzufügen einer Zeile zum DataTable RWBProzessSGJahr
                dsKosimProcess.RWBProzessSGJahr.AddRWBProzessSGJahrRow(rwbjahrsgRow);
            }
        }

        
        /// <summary>
        /// Schreibt Ergebnisse einer RWB-Jahressimulation in
        /// eine Binärdatei.
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="rl"></param>
        /// <param name="jahr"></param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Fills the second integer slot of each record header, so that the record type, this
            // slot and then ID come first.
            int dummy = 0;

            string filter;
            string order;
            filter = "(Simulationstyp = '" + (int) simtype + "')";
            filter += " AND (IDRechenlauf = '" + rl + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            order = "ID";
            // Selects one run and one year of a simulation type, sorted by ID, so each RWB element
            // produces one record in ID order.
            DataView dv = new DataView(
                dsKosimProcess.RWBProzessJahr, filter, order,
                DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                KosimProcess.RWBProzessJahrRow rwbjahrRow = drv.Row as KosimProcess.RWBProzessJahrRow;

                // Marks the start of each record. After the loop, StartDatensatz and EndeDatensatz
                // hold the bounds of the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write((int) BINManager.Typ.RWBProzessJahr);
                // ReadBin expects ID right after these two integers and skips neither of them
                // itself.
                bin.Write(dummy);
                bin.Write((int) drv["ID"]);
                bin.Write((int) drv["Jahr"]);
                bin.Write((int) drv["Nein"]);
                bin.Write((int) drv["Neind"]);
                bin.Write((int) drv["Tein"]);
                bin.Write((int) drv["NBue"]);
                bin.Write((int) drv["NBued"]);
                bin.Write((int) drv["TBue"]);
                bin.Write((int) drv["NKue"]);
                bin.Write((int) drv["NKued"]);
                bin.Write((int) drv["TKue"]);
                bin.Write((int) drv["Nue"]);
                bin.Write((int) drv["Nued"]);
                bin.Write((int) drv["Tue"]);
                bin.Write((float) drv["hs"]);
                bin.Write((float) drv["VQzu"]);
                bin.Write((float) drv["QzuMax"]);
                bin.Write((float) drv["VQBue"]);
                bin.Write((float) drv["QBueMax"]);
                bin.Write((float) drv["VQKue"]);
                bin.Write((float) drv["QKueMax"]);
                bin.Write((float) drv["VQue"]);
                bin.Write((float) drv["QueMax"]);
                bin.Write((float) drv["VQuein"]);
                bin.Write((float) drv["QueinMax"]);
                bin.Write((float) drv["VQabdr"]);
                bin.Write((float) drv["HydrWirk"]);
                bin.Write((float) drv["VFehler"]);
                bin.Write((float) drv["VFehlerProzent"]);

                // The four extra volumes follow VFehlerProzent directly, in the order ReadBin
                // reads them.
                bin.Write(rwbjahrRow.VQverd);
                bin.Write(rwbjahrRow.VQRWB);
                bin.Write(rwbjahrRow.Vbeginn);
                bin.Write(rwbjahrRow.Vende);

                // The substance blocks follow inside the same record, before EndeDatensatz is
                // taken, so the record bounds include them.
                WriteBinSG(ref bin, ref dsKosimProcess, (int) drv["IDRechenlauf"], (int) drv["ID"], jahr, simtype);
                // Position is a long, and it is converted to int here for the record end marker.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        /// <summary>
        /// Schreibt Ergebnisse eines Jahres und eines Stoffparameters in
        /// eine Binärdatei.
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="idRechenlauf"></param>
        /// <param name="id"></param>
        /// <param name="jahr"></param>
        /// <param name="simtype"></param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)       
        {
           // Uses the same four-part key as WriteSG, so only the substances of this year record
           // are written.
           string filter;
            string order;
            filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int) simtype + "')";
            order = "ID";
            DataView dv = new DataView(
                dsKosimProcess.RWBProzessSGJahr, filter, order,
                DataViewRowState.CurrentRows);
            // Writes thirteen floats per substance with no count. The reader must know the number
            // of substances from elsewhere. Frachtrate and SFabUndSFue are omitted because
            // ReadBinSG derives them again.
            foreach (DataRowView drv in dv)
            {
                KosimProcess.RWBProzessSGJahrRow rwbjahrsgRow = drv.Row as KosimProcess.RWBProzessSGJahrRow;
                bin.Write((float) drv["SFzu"]);
                bin.Write((float) drv["Czu"]);
                bin.Write((float) drv["SFBue"]);
                bin.Write((float) drv["CBue"]);
                bin.Write((float) drv["SFKue"]);
                bin.Write((float) drv["CKue"]);
                bin.Write((float) drv["SFQdr"]);
                bin.Write((float) drv["Cdr"]);
                bin.Write((float) drv["FFehler"]);
                bin.Write((float) drv["FFehlerProzent"]);
                bin.Write((float) drv["SFue"]);
                bin.Write((float) drv["Cue"]);
                // SFueskum is read through the typed row, so it must not be DBNull. RowInitSG
                // ensures this for rows created by the readers.
                bin.Write(rwbjahrsgRow.SFueskum);
            }
        }

        /// <summary>
        /// Returns the largest hs over all years of one element in one run and simulation type, or
        /// -1 when no year row matches.
        /// </summary>
        internal static float GetHfMax(ref KosimProcess dsKosimProcess, int id,
                                       int idRL, int iSimtype)
        {
            string filter;
            filter = "(Simulationstyp = '" + iSimtype + "')";
            filter += " AND (IDRechenlauf = '" + idRL + "')";
            filter += " AND (ID = '" + id + "')";

            // Sorting by hs in descending order puts the maximum first, so only the first row is
            // needed.
            string order = "hs DESC";

            DataRow[] dr = dsKosimProcess.RWBProzessJahr.Select(filter, order);
            // Returns on the first row, which after the descending sort holds the largest hs.
            foreach (KosimProcess.RWBProzessJahrRow row in dr)
            {
                return row.hs;
            }

            // -1 marks that no year row was found. A caller cannot tell it apart from a stored hs
            // of -1.
            return -1;
        }
        #endregion

        #endregion
    }

}
