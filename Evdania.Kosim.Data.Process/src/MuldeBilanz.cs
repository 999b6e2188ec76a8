/*
 * Builds and exports the balance of the Mulde elements of a calculation run from the result tables
 * of a KosimProcess dataset. Calculate sums the MuldeBestand rows of one run and simulation type
 * into one balance row. CalculateProzess then adds the volumes of the LFZ process table, and
 * CalculateSG adds one row per Stoffgroesse with summed loads and derived concentrations. The same
 * is then done for MJW on a copy of that row. Write later reads the MuldeBilanz rows of a
 * simulation type back, writes a header once, and emits one line per balance row followed by the
 * Stoffgroesse blocks from WriteSG. Calculate must therefore run before Write, and the column
 * order of Write and WriteSG must match WriteHeader and WriteHeaderSG.
 */
using Evdania.Kosim.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse zum Erstellen der Bilanz der Mulde
    /// </summary>
    public class MuldeBilanz : KosimObjekt
    {
        #region Konstruktor
        /// <summary>Konstruktor</summary>
        public MuldeBilanz()
        {
        }
        #endregion

        #region Tabelle MuldeBilanz
        /// <summary>Initialisieren der Datenzeile</summary>
        /// <param name="row">Datenzeile</param>
        private static void RowInit(ref KosimProcess.MuldeBilanzRow row)
        {
            // Each new balance row takes a fresh ID from ProcessManager, and every other column is
            // then set to zero. The typed row thus has a value in each column before it is added,
            // and the summing with += in Calculate and CalculateProzess starts from zero.
            row.ID = ProcessManager.GetFreeID();

            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.Bodenspeicher = 0;
            row.Abefkum = 0.0f;
            row.Abef = 0.0f;
            row.Ateilbefkum = 0.0f;
            row.Ateilbef = 0.0f;
            row.Aunbefkum = 0.0f;
            row.Aunbef = 0.0f;
            row.Aunbefkum = 0.0f;
            row.Aunbef = 0.0f;
            row.Anatkum = 0.0f;
            row.Anat = 0.0f;
            row.Ageskum = 0.0f;
            row.Ages = 0.0f;
            row.Sohllaenge = 0.0f;
            row.Sohlbreite = 0.0f;
            row.Laenge = 0.0f;
            row.Breite = 0.0f;
            row.MaxEinstautiefe = 0.0f;
            row.Neigung = 0.0f;
            row.Sohlflaeche = 0.0f;
            row.Oberflaeche = 0.0f;
            row.Maechtigkeit = 0.0f;
            row.NFK = 0.0f;
            row.V = 0.0f;
            row.Nerf = 0.0f;
            row.Kf = 0.0f;
            row.Qs = 0.0f;
            row.Quemax = 0.0f;
            row.Qrbef = 0.0f;
            row.Qrges = 0.0f;
            row.Vbeginn = 0.0f;
            row.Vende = 0.0f;
            row.Nein = 0.0f;
            row.Neind = 0.0f;
            row.Tein = 0.0f;
            row.Nue = 0.0f;
            row.Nued = 0.0f;
            row.Tue = 0.0f;
            row.VQzu = 0.0f;
            row.QzuMax = 0.0f;
            row.VQrdirekt = 0.0f;
            row.VQue = 0.0f;
            row.QueMaxProzess = 0.0f;
            row.VQsicker = 0.0f;
            row.VVerd = 0.0f;
            row.VFehler = 0.0f;
            row.VFehlerProzent = 0.0f;
            row.Nvorh = 0.0f;
            row.Verf = 0.0f;
        }

        /// <summary>Initialisieren der Datenzeile</summary>
        /// <param name="row">Datenzeile</param>
        private static void RowInitSG(ref KosimProcess.MuldeBilanzSGRow row)
        {
            // Same pattern as RowInit for the Stoffgroesse rows: a fresh ID, then zero or empty
            // values. A concentration keeps this zero when CalculateSG finds the matching volume
            // to be zero.
            row.ID = ProcessManager.GetFreeID();

            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Czu = 0.0f;
            row.SFdirekt = 0.0f;
            row.Cdirekt = 0.0f;
            row.SFue = 0.0f;
            row.Cue = 0.0f;
            row.SFsicker = 0.0f;
            row.Csicker = 0.0f;
            row.FFehler = 0.0f;
            row.FFehlerProzent = 0.0f;
        }

        /// <summary>
        /// Schreiben der Daten 
        /// </summary>
        /// <param name="dsKosimProcess">Dataset mit Prozessberechnung</param>
        /// <param name="simtype">Simulationstyp Ereignis/ kontinuierlich</param>
        /// <param name="pw">Prozessschreiber</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // DataTable filter expression for the balance rows of one simulation type, for example
            // "(Simulationstyp = '1')" when the enum's integer value is 1.
            string where = "(Simulationstyp = '" + (int)simtype + "')";

            // Only current, not deleted, rows are read, sorted by IDRechenlauf, so the LFZ and MJW
            // rows of each run come out next to each other.
            System.Data.DataRow[] rowMuldeBilanz = dsKosimProcess.MuldeBilanz.Select(where, "IDRechenlauf", System.Data.DataViewRowState.CurrentRows);

            // The header is written lazily before the first row. If no balance row exists for this
            // simulation type, nothing at all is written, not even the header.
            bool first = true;

            foreach (KosimProcess.MuldeBilanzRow row in rowMuldeBilanz)
            {
                if (first)
                {
                    // The header repeats the Stoffgroesse column block once per Stoffgroesse
                    // counted for this simulation type. Each data line gets its blocks from
                    // WriteSG, so the columns line up only when the MuldeBilanzSG rows of a
                    // balance row match that count.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

                    //Header schreiben
                    WriteHeader(ref pw, sgAnzahl);

                    first = false;
                }

                // The first column is a fixed label from the resource strings, under the
                // MuldeBilanz_Typ header. The values below must stay in the same order as the
                // header names in WriteHeader, because only their position ties a value to its
                // column.
                pw.Write(ProcessManager.rmStr.GetString("Mulde_Bilanz"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.Prozesstyp);
                pw.Write(row.Bodenspeicher);
                pw.Write(row.Abefkum);
                pw.Write(row.Abef);
                pw.Write(row.Ateilbefkum);
                pw.Write(row.Ateilbef);
                pw.Write(row.Aunbefkum);
                pw.Write(row.Aunbef);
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
                pw.Write(row.MaxEinstautiefe);
                pw.Write(row.Neigung);
                pw.Write(row.Sohlflaeche);
                pw.Write(row.Oberflaeche);
                pw.Write(row.Maechtigkeit);
                pw.Write(row.NFK);
                pw.Write(row.V);
                pw.Write(row.Nerf);
                pw.Write(row.Kf);
                pw.Write(row.Qs);
                pw.Write(row.Quemax);
                pw.Write(row.Qrbef);
                pw.Write(row.Qrges);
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
                pw.Write(row.QueMaxProzess);
                pw.Write(row.VQsicker);
                pw.Write(row.VVerd);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                pw.Write(row.Nvorh);
                pw.Write(row.Verf);

                // Appends the Stoffgroesse values of the same run and process type to this line.
                // WriteSG does not end the line, so NextLine follows it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);

                pw.NextLine();
            }
        }

        /// <summary>Schreiben der Tabellenkoepfe</summary>
        /// <param name="pw">Prozess-Schreiber</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgroessen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Header names come from the resource strings of ProcessManager, one per column
            // written by Write and in the same order.
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Prozesstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Bodenspeicher"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Abefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Abef"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Ateilbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Ateilbef"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Anatkum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Anat"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Ageskum"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Ages"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Sohllaenge"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Sohlbreite"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Laenge"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Breite"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_MaxEinstautiefe"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Neigung"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Sohlflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Oberflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Maechtigkeit"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_NFK"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_V"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Nerf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Kf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Qs"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Quemax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Qrbef"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Qrges"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_QueMax_Process"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Verf"));

            // One block of Stoffgroesse headers is written per counted Stoffgroesse. With a count
            // of zero, the header ends after the balance columns.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }

            // Ends the header line so that the first data line starts on a line of its own.
            pw.NextLine();
        }

        
        #endregion

        #region Tabelle MuldeBilanzSG

        /// <summary>
        /// Schreiben der Daten 
        /// </summary>
        /// <param name="dsKosimProcess">Dataset mit Prozessberechnung</param>
        /// <param name="simtype">Simulationstyp Ereignis/ kontinuierlich</param>
        /// <param name="pw">Prozessschreiber</param>
        /// <param name="rl">RL-ID </param>
        /// <param name="prozesstyp">Prozesstyp</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // Filters on run, process type and simulation type, so an LFZ balance line only
            // receives the LFZ Stoffgroesse rows and an MJW line only the MJW ones.
            string where = "(IDRechenlauf = '" + rl + "')";
            where = where + " AND (Prozesstyp = '" + prozesstyp + "')";
            where = where + " AND (Simulationstyp = '" + (int)simtype + "')";

            // Sorted by IDStoffgroesse, so the blocks appear in the order CalculateSG created
            // them, starting at 1. If no rows match, nothing is appended to the line.
            System.Data.DataRow[] rowMBSG = dsKosimProcess.MuldeBilanzSG.Select(where, "IDStoffgroesse", System.Data.DataViewRowState.CurrentRows);

            foreach (KosimProcess.MuldeBilanzSGRow row in rowMBSG)
            {
                // Twelve values are written per Stoffgroesse, in the order of WriteHeaderSG. There
                // is no NextLine here because the block continues the caller's line.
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
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }

        /// <summary>Schreiben der Tabellenkoepfe</summary>
        /// <param name="pw">Prozess-Schreiber</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // Header names of one Stoffgroesse block. WriteHeader calls this once per
            // Stoffgroesse, so every block carries the same names.
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeBilanz_FFehlerProzent"));
        }


        #endregion

        #region Berechnung
        /// <summary>Berechnung der Mulde-Bilanz</summary>
        /// <param name="dsKosimProcess">Ergebniswerte</param>
        /// <param name="idRL">ID des Rechenlaufes</param>
        /// <param name="countSG">Anzahl der zu betrachtenden Stoffgroessen</param>
        /// <param name="simtype">Simulationstyp Ereignis / kontinuierlich</param>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            // Filters on simulation type and run. The same string is passed on to CalculateProzess
            // for the process tables, so it may only use columns those tables also have.
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            where = where + " AND (IDRechenlauf = '" + idRL + "')";

            // The view sees only current rows matching the filter. No sort order is given because
            // the values are only summed.
            System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.MuldeBestand, where, null, System.Data.DataViewRowState.CurrentRows);

            // Without any MuldeBestand rows for this run, nothing is added: no LFZ or MJW balance
            // row and no Stoffgroesse rows.
            if (dv.Count > 0)
            {
                //Mulde Bilanz LFZ
                KosimProcess.MuldeBilanzRow rowB = dsKosimProcess.MuldeBilanz.NewMuldeBilanzRow();
                // RowInit gives the new row an ID and zeros, and the summing below relies on those
                // zeros.
                RowInit(ref rowB);

                rowB.Simulationstyp = (int)simtype;
                rowB.IDRechenlauf = idRL;

                //Werte vorbelegen aus Bestand
                foreach (System.Data.DataRowView row in dv)
                {
                    // Areas, geometry, volume and flow values of all Mulde rows of the run are
                    // summed into one total; for example, two Mulden with Ages 100 and 250 give
                    // Ages 350. Columns not summed here, such as Sohllaenge, Neigung or Kf, keep
                    // the zero from RowInit. Each cast unboxes the cell as float, so these columns
                    // must hold float values and not DBNull.
                    rowB.Abefkum += (float)row["Abefkum"];
                    rowB.Abef += (float)row["Abef"];
                    rowB.Ateilbefkum += (float)row["Ateilbefkum"];
                    rowB.Ateilbef += (float)row["Ateilbef"];
                    rowB.Aunbefkum += (float)row["Aunbefkum"];
                    rowB.Aunbef += (float)row["Aunbef"];
                    rowB.Anatkum += (float)row["Anatkum"];
                    rowB.Anat += (float)row["Anat"];
                    rowB.Ageskum += (float)row["Ageskum"];
                    rowB.Ages += (float)row["Ages"];
                    rowB.Sohlflaeche += (float)row["Sohlflaeche"];
                    rowB.Oberflaeche += (float)row["Oberflaeche"];
                    rowB.V += (float)row["V"];
                    rowB.Qs += (float)row["Qs"];
                    rowB.Quemax += (float)row["Quemax"];
                    rowB.Qrbef += (float)row["Qrbef"];
                    rowB.Qrges += (float)row["Qrges"];
                    rowB.Laenge += (float)row["Laenge"];
                    rowB.Breite += (float)row["Breite"];
                    
                }

                // Adds the LFZ process sums, appends rowB to MuldeBilanz and creates its
                // Stoffgroesse rows.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);
            
                //Mulde Bilanz MJW
                KosimProcess.MuldeBilanzRow rowBMJW = dsKosimProcess.MuldeBilanz.NewMuldeBilanzRow();
                RowInit(ref rowBMJW);
                // Copies the column values of the LFZ row, including the summed MuldeBestand
                // values, so MuldeBestand need not be read a second time. The process values
                // copied along with them are reset in CalculateProzess.
                rowBMJW.ItemArray = rowB.ItemArray;
                rowBMJW.Simulationstyp = (int)simtype;
                rowBMJW.IDRechenlauf = idRL;

                // Runs the same steps for MJW, which yields a second balance row for the same run.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowBMJW, where, Processtyp.MJW);
            
            }
        }

        /// <summary>Berechnung Mulde-Bilanz fuer Prozess</summary>
        /// <param name="dsKosimProcess">Ergebniswerte</param>
        /// <param name="idRL">ID des Rechenlaufes</param>
        /// <param name="countSG">Anzahl der zu betrachtenden Stoffgroessen</param>
        /// <param name="simtype">Simulationstyp Ereignis / kontinuierlich</param>
        /// <param name="rowB">Datenzeile Bilanz</param>
        /// <param name="where">Filterstring</param>
        /// <param name="pTyp">Prozesstyp</param>
        private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype,
            ref KosimProcess.MuldeBilanzRow rowB, string where, Processtyp pTyp)
        {
            System.Data.DataView dv = null;

            // Only LFZ and MJW select a table. Any other process type leaves dv null, and the
            // foreach below would then throw a NullReferenceException.
            switch (pTyp)
            {
                case Processtyp.LFZ:
                    dv = new System.Data.DataView(dsKosimProcess.MuldeProzessLFZ, where, null, System.Data.DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    dv = new System.Data.DataView(dsKosimProcess.MuldeProzessMJW, where, null, System.Data.DataViewRowState.CurrentRows);
                    break;
            }

            // Prozesstyp tells the LFZ and MJW rows of the same run apart, both here and in the
            // filter of WriteSG.
            rowB.Prozesstyp = (int)pTyp;

            // These sums are reset before summing because the MJW row is a copy of the LFZ row.
            // Without this reset, its process sums would start from the LFZ totals.
            rowB.VQzu = 0.0f;
            rowB.QzuMax = 0.0f;
            rowB.VQrdirekt = 0.0f;
            rowB.VQue = 0.0f;
            rowB.QueMaxProzess = 0.0f;
            rowB.VQsicker = 0.0f;
            rowB.VVerd = 0.0f;
            rowB.Verf = 0.0f;

            foreach (System.Data.DataRowView row in dv)
            {
                // All process rows of the run are added up. QueMax of the process table goes into
                // QueMaxProzess, kept apart from Quemax, which is summed from MuldeBestand.
                rowB.VQzu += (float)row["VQzu"];
                rowB.QzuMax += (float)row["QzuMax"];
                rowB.VQrdirekt += (float)row["VQrdirekt"];
                rowB.VQue += (float)row["VQue"];
                rowB.QueMaxProzess += (float)row["QueMax"];
                rowB.VQsicker += (float)row["VQsicker"];
                rowB.VVerd += (float)row["VVerd"];
                rowB.Verf += (float)row["Verf"];

            }

            // The row is added only once all sums are in place. CalculateSG then reads this row's
            // process volumes for the concentrations, so it must run after the summing.
            dsKosimProcess.MuldeBilanz.AddMuldeBilanzRow(rowB);

            CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
        }

        /// <summary>Berechnung Mulde SG-Bilanz</summary>
        /// <param name="dsKosimProcess">Ergebniswerte</param>
        /// <param name="rowB">Datenzeile Bilanz</param>
        /// <param name="idRL">IDRechenlauf</param>
        /// <param name="countSG">Anzahl der zu betrachtenden Stoffgroessen</param>
        /// <param name="iSimtyp">Simulationstyp Ereignis/ kontinuierlich</param>
        /// <param name="pTyp">Prozesstyp</param>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.MuldeBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
        {
            //Stoffgroesse
            for (int i = 1; i <= countSG; i++)
            {
                // Stoffgroesse IDs run from 1 to countSG; a countSG of zero or less creates no
                // rows.
                KosimProcess.MuldeBilanzSGRow rowBSG = dsKosimProcess.MuldeBilanzSG.NewMuldeBilanzSGRow();
                RowInitSG(ref rowBSG);

                rowBSG.Simulationstyp = iSimtyp;
                rowBSG.Prozesstyp = rowB.Prozesstyp;
                rowBSG.IDRechenlauf = idRL;
                rowBSG.IDStoffgroesse = i;
                // The name is looked up in Stoffgroessen for this ID and the row's simulation
                // type.
                rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);


                // Filters by simulation type, run and Stoffgroesse. No Prozesstyp is needed
                // because the LFZ and MJW loads are kept in separate tables.
                string where = "(Simulationstyp = '" + iSimtyp + "')";
                where = where + " AND (IDRechenlauf = '" + idRL + "')";
                where = where + " AND (IDStoffgroesse = '" + i + "')";

                System.Data.DataView dv = null;

                // As in CalculateProzess, only LFZ and MJW select a table; any other value leaves
                // dv null.
                switch (pTyp)
                {
                    case Processtyp.LFZ:
                        dv = new System.Data.DataView(dsKosimProcess.MuldeProzessSGLFZ, where, null, System.Data.DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        dv = new System.Data.DataView(dsKosimProcess.MuldeProzessSGMJW, where, null, System.Data.DataViewRowState.CurrentRows);
                        break;
                }

                //kumulieren SGWerte der Schalen 
                foreach (System.Data.DataRowView row in dv)
                {
                    // The loads of all Mulde rows for this Stoffgroesse are summed. The
                    // Stoffgroesse balance has no volume columns of its own and uses the process
                    // volumes of rowB below.
                    rowBSG.SFzu += (float)row["SFzu"];
                    rowBSG.SFdirekt += (float)row["SFdirekt"];
                    rowBSG.SFue += (float)row["SFue"];
                    rowBSG.SFsicker += (float)row["SFsicker"];
                }


                //Konzentrationen  in g/m3  , SF Frachten in kg
                if (rowB.VQzu != 0.0f)
                {
                    // Concentration is the load in kg times 1000 divided by the volume in m³,
                    // which gives g/m³. For example, SFzu 2 kg and VQzu 500 m³ give Czu 2 × 1000 /
                    // 500 = 4 g/m³. A volume of zero leaves the concentration at the zero from
                    // RowInitSG instead of dividing by zero.
                    rowBSG.Czu = (rowBSG.SFzu * 1000.0f / rowB.VQzu);
                }

                if (rowB.VQrdirekt != 0.0f)
                {
                    // Same conversion, using SFdirekt and VQrdirekt.
                    rowBSG.Cdirekt = (rowBSG.SFdirekt * 1000 / rowB.VQrdirekt);
                }

                if (rowB.VQue != 0.0f)
                {
                    // Same conversion, using SFue and VQue.
                    rowBSG.Cue = (rowBSG.SFue * 1000 / rowB.VQue);
                }

                if (rowB.VQsicker != 0.0f)
                {
                    // Same conversion, using SFsicker and VQsicker. FFehler and FFehlerProzent are
                    // not computed here and keep their initial zero.
                    rowBSG.Csicker = (rowBSG.SFsicker * 1000 / rowB.VQsicker);
                }

                // Each Stoffgroesse row goes into MuldeBilanzSG, where WriteSG finds it again by
                // run, process type and simulation type.
                dsKosimProcess.MuldeBilanzSG.AddMuldeBilanzSGRow(rowBSG);
            }
        }
        #endregion
    }
}
