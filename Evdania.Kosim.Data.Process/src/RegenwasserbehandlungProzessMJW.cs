/*
 * Moves result rows between the KosimProcess dataset and three formats: CSV input, a text export
 * through ProcessWriter with resource-string headers, and a binary stream. Each row in
 * RegenwasserbehandlungProzessMJW has one row per substance in RWBProzessSGMJW, and the two are
 * linked by Simulationstyp, IDRechenlauf and ID. The binary reader reads the substance rows right
 * after their main row by calling ReadBinSG. The CSV substance rows arrive as a separate record
 * handled by ReadSG. Writers select by the same keys and emit each main row followed by its
 * substance rows, so the field order in each writer and its reader must stay the same. The readers
 * fill hsmax, Bezeichnung, Frachtrate and SFabUndSFue from other tables or by calculation, not
 * from the input.
 */
using System.Linq;
using System.Text;
using Evdania.IO;
using System.Data;


namespace Evdania.Kosim.Data.Process
{
    public class RegenwasserbehandlungProzessMJW:KosimObjekt
    {

        public RegenwasserbehandlungProzessMJW() : base()
        {
        }

        /// <summary>
        /// Init eines RegenwasserbehandlungProzessMJWRow
        /// </summary>
        /// <param name="row">Row</param>
        static private void RowInit(ref KosimProcess.RegenwasserbehandlungProzessMJWRow row)
        {
            // Gives each listed column a zero or empty value before the reader overwrites it.
            // Columns a reader does not set then hold a defined default instead of DBNull.
            row.Simulationstyp=0;
            row.IDRechenlauf=0;
            row.ID=0;
            row.Bezeichnung="";
            row.Nein=0;
            row.Neind=0;
            row.Tein=0;
            row.NBue=0;
            row.NBued=0;
            row.TBue=0;
            row.NKue=0;
            row.NKued=0;
            row.TKue=0;
            row.Nue=0;
            row.Nued=0;
            row.Tue=0;
            row.hs=0;
            row.hsmax=0;
            row.VQzu=0;
            row.QzuMax=0;
            row.VQBue=0;
            row.QBueMax=0;
            row.VQKue=0;
            row.QKueMax=0;
            row.VQue=0;
            row.QueMax=0;
            row.VQuein=0;
            row.QueinMax=0;
            row.VQabdr=0;
            row.HydrWirk=0;
            row.VFehler=0;
            row.VFehlerProzent=0;
        }

        /// <summary>
        /// Init eines RWBProzessSGMJWRow
        /// </summary>
        /// <param name="row">Row</param>
        static private void RowInitSG(ref KosimProcess.RWBProzessSGMJWRow row)
        {
            // Same defaulting for substance rows. On the CSV path SFueskum keeps this 0 because
            // ReadSG never reads it. Frachtrate and SFabUndSFue are always replaced later by
            // computed values.
            row.Simulationstyp=0;
            row.IDRechenlauf=0;
            row.ID=0;
            row.IDStoffgroesse=0;
            row.Stoffgroesse="";
            row.SFzu=0;
            row.Czu=0;
            row.SFBue=0;
            row.CBue=0;
            row.SFKue=0;
            row.CKue=0; 
            row.SFQdr=0; 
            row.Cdr=0; 
            row.FFehler=0;
            row.FFehlerProzent=0;
            row.SFue=0;
            row.Cue=0;
            row.Frachtrate=0;
            row.SFabUndSFue=0;
            row.SFueskum=0d;
        }
 
        /// <summary>
        /// Liest aus dem übergebenen CSV-File einen KosimProcess.RegenwasserbehandlungProzessMJWRow
        /// und fügt diesen in den Datensatz ein.
        /// </summary>
        /// <param name="csv">Die Datensatzklasse</param>
        /// <param name="dsKosimProcess">Der Datensatz</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The new row stays detached until the last line, so an exception part way through
            // reading leaves the table unchanged.
            KosimProcess.RegenwasserbehandlungProzessMJWRow row = dsKosimProcess.RegenwasserbehandlungProzessMJW.NewRegenwasserbehandlungProzessMJWRow();
            RowInit(ref row);

            // The CSV record holds three integers (Simulationstyp, IDRechenlauf, ID) followed by
            // 27 floats in exactly this order. Bezeichnung and hsmax take up no field in the
            // record.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is looked up by ID in the dataset, so no CSV field is consumed here.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);

            row.Nein= csv.ReadSingle();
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
            // hsmax comes from the yearly table through GetHfMax for the same ID, run and
            // simulation type. The next value read from the record is VQzu.
            row.hsmax = RegenwasserbehandlungProzessJahr.GetHfMax(ref dsKosimProcess, row.ID,
                                                                  row.IDRechenlauf, row.Simulationstyp);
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

            dsKosimProcess.RegenwasserbehandlungProzessMJW.AddRegenwasserbehandlungProzessMJWRow(row);
        }

        /// <summary>
        /// Liest aus dem übergebenen CSV-File einen KosimProcess.RWBProzessSGMJWRow
        /// und fügt diesen in den Datensatz ein.
        /// </summary>
        /// <param name="csv">Die Datensatzklasse</param>
        /// <param name="dsKosimProcess">Der Datensatz</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The record starts with four integers: simulation type, run, ID and the number of
            // substance blocks that follow. A count of zero or less adds no rows.
            int iSimtyp = csv.ReadInt32();
            int iIDRechenlauf = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iAnzahlSG = csv.ReadInt32();

            // The filter area is fetched once and reused for every substance. It comes from the
            // manager's dataset, not from dsKosimProcess.
            float fFilterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(
                ref manager.dsKosimProcess,
                iID,
                iIDRechenlauf,
                iSimtyp);

            // sg is a 1-based position that Stoffgroessen.GetID maps to the substance ID for this
            // simulation type. Each pass consumes 12 floats.
            for (int sg = 1; sg <= iAnzahlSG; sg++)
            {
                KosimProcess.RWBProzessSGMJWRow row = dsKosimProcess.RWBProzessSGMJW.NewRWBProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iIDRechenlauf;
                row.ID = iID;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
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
                // Frachtrate is SFzu minus SFue, divided by the filter area. For example, SFzu
                // 500, SFue 200 and area 100 give 3. With a zero area it is set to 0, because
                // float division by zero would give infinity or NaN.
                if (fFilterflaeche != 0)
                {
                    row.Frachtrate = (row.SFzu - row.SFue) / fFilterflaeche;
                }
                else
                {
                    row.Frachtrate = 0;
                }
                // SFabUndSFue is always computed as SFQdr plus SFue and is never read from input.
                row.SFabUndSFue = row.SFQdr + row.SFue;

                dsKosimProcess.RWBProzessSGMJW.AddRWBProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Schreibt den Inhalt eines KosimProcess.RegenwasserbehandlungProzessMJW - Datensatzes in das
        /// übergebene CSV-File
        /// </summary>
        /// <param name="dsKosimProcess">Der Datensatz.</param>
        /// <param name="simtype">Der Simulationstyp.</param>
        /// <param name="pw">Die Datensatzklasse</param>
        public static void Write(ref KosimProcess dsKosimProcess,Simulationstyp simtype, ref ProcessWriter pw)
        {
            string strFilter, strSort;
            // Exports only rows of the requested simulation type, ordered by IDRechenlauf.
            strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strSort = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.RegenwasserbehandlungProzessMJW.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            // The header line is written just before the first data row, so an empty selection
            // writes nothing at all, not even a header.
            bool bHeader = true;
            foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow row in rows)
            {

                if (bHeader)
                {
                    // The header reserves one substance column group per substance known for this
                    // simulation type. Data lines get one group per substance row that WriteSG
                    // finds, so the columns line up only when each structure has that many
                    // substance rows.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bHeader = false;
                }

                // Each line holds a resource-string record marker, then the 32 row fields in
                // header order, then the substance groups from WriteSG. NextLine ends it.
                pw.Write(ProcessManager.rmStr.GetString("RWB_MJW"));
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
                WriteSG(ref dsKosimProcess,simtype,ref pw,row.ID,row.IDRechenlauf);
                pw.NextLine();
            }
        }
        private static void WriteHeader(ref ProcessWriter pw,int sgAnzahl)
        {
            // Writes 33 column titles: one for the record marker and one for each of the 32 fields
            // that Write emits, in the same order. The line ends only after the substance title
            // groups.
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_hs"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_hsmax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_QBueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_QKueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQuein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_QueinMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_HydrWirk"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_VFehlerProzent"));

            // Writes one block of 18 titles per substance, matching the 18 values WriteSG writes
            // for each substance row.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }
        
        /// <summary>
        /// Schreibt den Inhalt eines KosimProcess.RWBProzessSGMJWRow- Datensatzes in das
        /// übergebene CSV-File
        /// </summary>
        /// <param name="pw">Die Datensatzklasse</param>
        /// <param name="id">Die ID des Bauwerks</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype,ref ProcessWriter pw,int id,int rl)
        {
            string strFilter, strSort;
            // Selects the substance rows of one structure ID within one run and simulation type.
            // Every selected row shares the same ID, so the sort key does not order the substances
            // among themselves.
            strFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')"; 
            strSort = "ID";

            DataRow[] rows = dsKosimProcess.RWBProzessSGMJW.Select(strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.RWBProzessSGMJWRow row in rows)
            {
                // Writes no line break; Write ends the line after all substance groups.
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
                pw.Write(row.SFueskum);
            }
        }
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_Frachtrate"));
            pw.Write(ProcessManager.rmStr.GetString("RWBMJW_SFabUndSFue"));
            pw.Write("RWBMJW_SFueskum");
        }

        /// <summary>
        /// Liest aus dem übergebenen BIN-File einen KosimProcess.RegenwasserbehandlungProzessMJWRow
        /// und fügt diesen in den Datensatz ein.
        /// </summary>
        /// <param name="bin">Die Datensatzklasse</param>
        /// <param name="dsKosimProcess">Der Datensatz</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess,
            int anzahlSG,int rechenlaufnr, Simulationstyp simtype)
        {
            // Unlike the CSV path, simulation type and run come from the caller. The stream is
            // read from the structure ID on: the ID, then 31 floats. That matches the layout
            // WriteBin produces after its two leading integers, so those must already be consumed
            // when this is called.
            KosimProcess.RegenwasserbehandlungProzessMJWRow row = dsKosimProcess.RegenwasserbehandlungProzessMJW.NewRegenwasserbehandlungProzessMJWRow();
            RowInit(ref row);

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
            // hsmax is looked up again, not read. The stream holds no value for it between hs and
            // VQzu.
            row.hsmax = RegenwasserbehandlungProzessJahr.GetHfMax(ref dsKosimProcess, row.ID,row.IDRechenlauf, row.Simulationstyp);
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
            // These four fields follow VFehlerProzent only in the binary layout. The CSV reader
            // leaves them unset.
            row.VQverd = bin.ReadSingle();
            row.VQRWB = bin.ReadSingle();
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();

            // The main row is added before its substance rows are read. ReadBinSG fetches it again
            // through GetRWBProzessMJWRow to compute the AFS63 load rate.
            dsKosimProcess.RegenwasserbehandlungProzessMJW.AddRegenwasserbehandlungProzessMJWRow(row);

            // The substance blocks follow the main record directly in the stream. anzahlSG must
            // equal the number of blocks written, or every later read goes out of step.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Liest aus dem übergebenen BIN-File einen KosimProcess.RWBProzessSGMJWRow
        /// und fügt diesen in den Datensatz ein.
        /// </summary>
        /// <param name="bin">Die Datensatzklasse</param>
        /// <param name="dsKosimProcess">Der Datensatz</param>
        public static void ReadBinSG(
            ref System.IO.BinaryReader bin,
            ref KosimProcess dsKosimProcess,
            int anzahlSG,
            int rechenlaufnr,
            int id,
            int iSimtyp)
        {
            float fFilterflaeche;
            // The filter area and the inventory row are looked up once per structure and used for
            // every substance.
            fFilterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(ref dsKosimProcess, id, rechenlaufnr, iSimtyp);

            KosimProcess.RegenwasserbehandlungBestandRow bestandRow = RegenwasserbehandlungBestand.GetRWBBestandRow(dsKosimProcess,
                id, rechenlaufnr, iSimtyp);

            // Each pass reads 13 floats: the 12 of the CSV layout plus SFueskum, in the order
            // WriteBinSG writes them.
            for (int sg = 1; sg <= anzahlSG; sg++)
            {
                KosimProcess.RWBProzessSGMJWRow row = dsKosimProcess.RWBProzessSGMJW.NewRWBProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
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
                row.SFueskum = bin.ReadSingle();

                // This is the general Frachtrate, as in ReadSG. The AFS63 case below may replace
                // it.
                if (fFilterflaeche != 0)
                {
                    row.Frachtrate = (row.SFzu - row.SFue) / fFilterflaeche;
                }
                else
                {
                    row.Frachtrate = 0;
                }

                // The AFS63 calculation applies only when an inventory row exists, the substance
                // name equals the AFS63 resource string, and the filter area is not zero. In every
                // other case the general value above stays.
                if (bestandRow != null)
                {
                    if (row.Stoffgroesse == Properties.Resources.AFS63 && fFilterflaeche != 0)
                    {
                        // The factor is 1.0 by default and 0.8 when the inventory row sets
                        // OberhalbDB.
                        double dOberhalbDB = 1.0;
                        if (bestandRow.OberhalbDB)
                        {
                            // im Klärwerk (Vollstrom) sind nur 80% bis 85% als AFS63 enthalten
                            dOberhalbDB = 0.8;
                        }

                        // Fetches the main row that ReadBin added for the same keys. VQabdr and
                        // VQue are taken from it.
                        KosimProcess.RegenwasserbehandlungProzessMJWRow prow =
                            GetRWBProzessMJWRow(dsKosimProcess, id, rechenlaufnr, iSimtyp);

                        if (bestandRow.TypUeberlauf == 0)
                        {
                            // Case with TypUeberlauf == 0: only 95% of VQabdr counts, scaled by
                            // Czu and the OberhalbDB factor and divided by filter area times 1000.
                            // Example: VQabdr 1000, Czu 50, dOberhalbDB 0.8, filter area 100 gives
                            // 1000 * 0.95 * 50 * 0.8 / 100000 = 0.38. A zero filter area skips this
                            // branch and keeps the general 0.
                            row.Frachtrate =
                                (float)(prow.VQabdr * 0.95 * row.Czu * dOberhalbDB) / (fFilterflaeche * 1000);
                        }
                        else
                        {
                            // Here half of VQue is added to 95% of VQabdr before scaling. For
                            // example, VQabdr 1000, VQue 200, Czu 50, factor 1.0 and area 100 give
                            // (950 + 100) * 50 / 100000 = 0.525.
                            row.Frachtrate =
                            (float)((prow.VQabdr * 0.95 + prow.VQue * 0.5) * row.Czu * dOberhalbDB) / (fFilterflaeche * 1000);
                        }
                    }
                }

                // As in ReadSG, this is the sum of SFQdr and SFue, computed after all values of
                // the block are read.
                row.SFabUndSFue = row.SFQdr + row.SFue;

                dsKosimProcess.RWBProzessSGMJW.AddRWBProzessSGMJWRow(row);
            }
        }
        public static KosimProcess.RegenwasserbehandlungProzessMJWRow GetRWBProzessMJWRow(
            KosimProcess dsKosimProcess,
            int id,
            int idRL,
            int iSimtyp)
        {
            // Scans the whole table in row order and returns the first row that matches ID, run
            // and simulation type, or null when none matches. If keys are duplicated, only the
            // first match is ever returned.
            foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow row in
                dsKosimProcess.RegenwasserbehandlungProzessMJW
              .AsEnumerable<KosimProcess.RegenwasserbehandlungProzessMJWRow>().Where(
                x => x.ID == id && x.IDRechenlauf == idRL && x.Simulationstyp == iSimtyp))
            {
                return row;
            }
            return null;
        }
        /// <summary>
        /// Schreibt den Inhalt eines KosimProcess.RegenwasserbehandlungProzessMJW - Datensatzes in das
        /// übergebene BIN-File
        /// </summary>
        /// <param name="dsKosimProcess">Der Datensatz.</param>
        /// <param name="simtype">Der Simulationstyp.</param>
        /// <param name="bin">Die Datensatzklasse</param>
        /// <param name="rl">Die RL, für die Ergebnisse gespeichert werden sollen</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Written as the record type after the marker integer. The inline comment marks 0 as
            // simulation results.
            int dsTyp = 0;
            string strFilter, strSort;
            // Exports one run of one simulation type, sorted by ID.
            strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            strSort = "ID";

            DataView dv = new DataView(dsKosimProcess.RegenwasserbehandlungProzessMJW, strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                // The typed row supplies the four trailing columns. The other values are unboxed
                // by column name, so each column's stored type must be exactly int or float,
                // otherwise the cast throws.
                KosimProcess.RegenwasserbehandlungProzessMJWRow rwbProzessMJWRow = row.Row as KosimProcess.RegenwasserbehandlungProzessMJWRow;
                // The start is taken before the marker integer and the end after the substance
                // blocks. The span stored in BINManager therefore covers the whole record,
                // including its substances.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                //Datensatzkennung
                bin.Write(3062);
                //Datensatztyp
                //Simulationsergebnisse
                bin.Write(dsTyp);
                //ID
                bin.Write((int)row["ID"]);
                //Nein
                bin.Write((float)row["Nein"]);
                //Neind
                bin.Write((float)row["Neind"]);
                //Tein
                bin.Write((float)row["Tein"]);
                //NBue
                bin.Write((float)row["NBue"]);
                //NBued
                bin.Write((float)row["NBued"]);
                //TBue
                bin.Write((float)row["TBue"]);
                //NKue
                bin.Write((float)row["NKue"]);
                //NKued
                bin.Write((float)row["NKued"]);
                //TKue
                bin.Write((float)row["TKue"]);
                //Nue
                bin.Write((float)row["Nue"]);
                //Nued
                bin.Write((float)row["Nued"]);
                //Tue
                bin.Write((float)row["Tue"]);
                //hs
                bin.Write((float)row["hs"]);
                //VQzu
                bin.Write((float)row["VQzu"]);
                //QzuMax
                bin.Write((float)row["QzuMax"]);
                //VQBue
                bin.Write((float)row["VQBue"]);
                //QBueMax
                bin.Write((float)row["QBueMax"]);
                //VQKue
                bin.Write((float)row["VQKue"]);
                //QKueMax
                bin.Write((float)row["QKueMax"]);
                //VQue
                bin.Write((float)row["VQue"]);
                //QueMax
                bin.Write((float)row["QueMax"]);
                //VQuein
                bin.Write((float)row["VQuein"]);
                //QueinMax
                bin.Write((float)row["QueinMax"]);
                //VQabdr
                bin.Write((float)row["VQabdr"]);
                //HydrWirk
                bin.Write((float)row["HydrWirk"]);
                //VFehler
                bin.Write((float)row["VFehler"]);
                //VFehlerProzent
                bin.Write((float)row["VFehlerProzent"]);
                //VQverd
                bin.Write(rwbProzessMJWRow.VQverd);
                //VQRWB
                bin.Write(rwbProzessMJWRow.VQRWB);
                //Vbeginn
                bin.Write(rwbProzessMJWRow.Vbeginn);
                //Vende
                bin.Write(rwbProzessMJWRow.Vende);

                // Writes the substance blocks inside the record with no count in front. The reader
                // must be told through anzahlSG how many to expect.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"],
                    (int)row["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        /// <summary>
        /// Setzt T ein>1.0 d
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="idRL"></param>
        /// <param name="idBW"></param>
        /// <param name="dTein1"></param>
        public static void SetRWBTein1(
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype,
            int idRL,
            int idBW,
            double dTein1)
        {
            // Matches rows by simulation type, run and structure ID. Every match gets dTein1 in
            // TeinGT1a; if nothing matches, the table is unchanged.
            string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            strFilter += " AND (ID = '" + idBW.ToString() + "')";

            foreach (DataRow row in dsKosimProcess.RegenwasserbehandlungProzessMJW.Select(
                strFilter, null, DataViewRowState.CurrentRows))
            {
                row["TeinGT1a"] = dTein1;
            }

        }

        /// <summary>
        /// Schreibt den Inhalt eines KosimProcess.RWBProzessSGMJWRow- Datensatzes in das
        /// übergebene BIN-File
        /// </summary>
        /// <param name="bin">Die Datensatzklasse</param>
        /// <param name="id">Die ID des Bauwerks</param>
        /// <param name="idRechenlauf">Die RL, für die Ergebnisse gespeichert werden sollen</param>
        public static void WriteBinSG(
            ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            int idRechenlauf,
            int id,
            Simulationstyp simtype)
        {
            string strFilter, strSort;
            // Uses the same key selection as WriteSG, so the binary and text exports include the
            // same substance rows.
            strFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strSort = "ID";

            DataView dv = new DataView(dsKosimProcess.RWBProzessSGMJW, strFilter, strSort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                // The typed row supplies SFueskum. The other 12 values are unboxed by column name
                // in the order ReadBinSG reads them back.
                KosimProcess.RWBProzessSGMJWRow rwbProzessRow = row.Row as KosimProcess.RWBProzessSGMJWRow;
                //SFzu
                bin.Write((float)row["SFzu"]);
                //Czu
                bin.Write((float)row["Czu"]);
                //SFBue
                bin.Write((float)row["SFBue"]);
                //CBue
                bin.Write((float)row["CBue"]);
                //SFKue
                bin.Write((float)row["SFKue"]);
                //CKue
                bin.Write((float)row["CKue"]);
                //SFQdr
                bin.Write((float)row["SFQdr"]);
                //Cdr
                bin.Write((float)row["Cdr"]);
                //FFehler
                bin.Write((float)row["FFehler"]);
                //FFehlerProzent
                bin.Write((float)row["FFehlerProzent"]);
                //SFue
                bin.Write((float)row["SFue"]);
                //Cue
                bin.Write((float)row["Cue"]);

                // SFueskum is the 13th value per substance and closes each block. No separator or
                // count is written between blocks.
                bin.Write((float)rwbProzessRow.SFueskum);
            }
        }   
    }
}
