/*
 * Sums the stored Rigole data of one simulation type and run into balance rows and writes those
 * rows as text lines. Calculate adds up every RigoleBestand row of the run into one RigoleBilanz
 * row. It then completes that row twice, once from the LFZ and once from the MJW process table.
 * Each of these rows gets one RigoleBilanzSG row per Stoffgroesse index, holding summed loads and
 * derived concentrations. Write later selects those rows again and prints them through a
 * ProcessWriter below one header line. Tables are linked only by Simulationstyp, IDRechenlauf,
 * Prozesstyp and IDStoffgroesse, so Calculate has to run for a run before Write can output its
 * substance columns.
 */
using System;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All working members are static and take the KosimProcess data set by reference, so the class
    /// keeps no state of its own between calls.
    /// </summary>
    public class RigoleBilanz : KosimObjekt
    {

        public RigoleBilanz()
        {
            // RigoleBilanz-Objekt Initialisieren
        }


        #region Ergebnisse

        /// <summary>
        /// Gives every column of a new balance row a defined value: zero, and a fresh ID from
        /// ProcessManager. Calculate and CalculateProzess add onto these fields with +=, so they
        /// must start at 0. With a strongly typed DataSet, reading a column that is still DBNull
        /// throws, which this also prevents.
        /// </summary>
        private static void RowInit(ref KosimProcess.RigoleBilanzRow row)
        {
            // The ID comes from ProcessManager's shared counter, not from the table, so each call
            // uses up one ID even if the row is never added.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.Abefkum = 0.0F;
            row.Abef = 0.0F;
            row.Ateilbefkum = 0.0F;
            row.Ateilbef = 0.0F;
            row.Aunbefkum = 0.0F;
            row.Aunbef = 0.0F;
            row.Aunbefkum = 0.0F;
            row.Aunbef = 0.0F;
            row.Anatkum = 0.0F;
            row.Anat = 0.0F;
            row.Ageskum = 0.0F;
            row.Ages = 0.0F;
            row.Sohllaenge = 0.0F;
            row.Sohlbreite = 0.0F;
            row.Laenge = 0.0F;
            row.Breite = 0.0F;
            row.Hoehe = 0.0F;
            row.Porenanteil = 0.0F;
            row.DurchmesserDraenrohr = 0.0F;
            row.WandstaerkeDraenrohr = 0.0F;
            row.DraenrohrsohleUeberRigolensohle = 0.0F;
            row.V = 0.0F;
            row.Nerf = 0.0F;
            row.TypDrosselabfluss = 0;
            row.Drosselleistung = 0.0F;
            row.Qdr = 0.0F;
            row.Kf = 0.0F;
            row.Qs = 0.0F;
            row.Quemax = 0.0F;
            row.Qrbef = 0.0F;
            row.Qrges = 0.0F;
            row.Vbeginn = 0.0F;
            row.Vende = 0.0F;
            row.Nein = 0.0F;
            row.Neind = 0.0F;
            row.Tein = 0.0F;
            row.Nue = 0.0F;
            row.Nued = 0.0F;
            row.Tue = 0.0F;
            row.VQzu = 0.0F;
            row.QzuMax = 0.0F;
            row.VQrdirekt = 0.0F;
            row.VQue = 0.0F;
            row.QueMaxProzess = 0.0F;
            row.VQsicker = 0.0F;
            row.VQdr = 0.0F;
            row.VVerd = 0.0F;
            row.VFehler = 0.0F;
            row.VFehlerProzent = 0.0F;
            row.Nvorh = 0.0F;
            row.Verf = 0.0F;
        }

        /// <summary>
        /// Same role as RowInit for the substance rows. The numeric load fields start at 0, so the
        /// sums in CalculateSG begin from zero, and concentrations stay 0 when their volume divisor
        /// is 0.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RigoleBilanzSGRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0F;
            row.Czu = 0.0F;
            row.SFdirekt = 0.0F;
            row.Cdirekt = 0.0F;
            row.SFue = 0.0F;
            row.Cue = 0.0F;
            row.SFsicker = 0.0F;
            row.Csicker = 0.0F;
            row.SFQdr = 0.0F;
            row.Cdr = 0.0F;
            row.FFehler = 0.0F;
            row.FFehlerProzent = 0.0F;
        }

        /// <summary>
        /// Writes one output line per RigoleBilanz row of the given simulation type, ordered by run
        /// index. Each line is followed on the same line by the substance columns of its run and
        /// process type. If no row matches, nothing is written at all, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The type is compared as the enum's integer value, because the Simulationstyp column
            // stores the int cast that Calculate assigns.
            string filter = "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
            string sort = "IDRechenlauf";
            // Only current rows are selected, so rows deleted from the table, or original versions
            // of changed rows, are not written.
            DataRow[] rows = dsKosimProcess.RigoleBilanz.Select(filter, sort, DataViewRowState.CurrentRows);
            // Set before the loop so the header is written once, just before the first data line.
            // That ties the header to the existence of at least one row.
            bool first = true;

            foreach (KosimProcess.RigoleBilanzRow row in rows)
            {
                
                    if (first) // Deklaration der Spaltenköpfe, nur wenn Zeilen vorhanden sind
                    {
                        // The number of substance quantities for this simulation type decides how
                        // many substance header blocks follow the fixed columns.
                        int anzahl_sg = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                        WriteHeader(ref pw, anzahl_sg);
                        first = false;
                    }

                    // The first column is a localized type label from the resource strings,
                    // identifying the line as a Rigole balance line.
                    pw.Write(ProcessManager.rmStr.GetString("Rigole_Bilanz")); // Art der Ergebniszeile (Typ=Rigole_Bilanz)
                    pw.Write(row.Simulationstyp); // Art der Simulation


                    pw.Write(row.IDRechenlauf); // Simulationslauf-Index
                    // Prozesstyp holds the integer value of Processtyp.LFZ or MJW set in
                    // CalculateProzess, so each run normally shows up on two lines.
                    pw.Write(row.Prozesstyp);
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
                    pw.Write(row.Hoehe);
                    pw.Write(row.Porenanteil);
                    pw.Write(row.DurchmesserDraenrohr);
                    pw.Write(row.WandstaerkeDraenrohr);
                    pw.Write(row.DraenrohrsohleUeberRigolensohle);
                    pw.Write(row.V);
                    pw.Write(row.Nerf);
                    pw.Write(row.TypDrosselabfluss);
                    pw.Write(row.Drosselleistung);
                    pw.Write(row.Qdr);
                    pw.Write(row.Kf);
                    pw.Write(row.Qs);
                    pw.Write(row.Quemax);
                    pw.Write(row.Qrbef);
                    pw.Write(row.Qrges);
                    pw.Write(row.Vbeginn);
                    pw.Write(row.Vende);
                    
                    // These process values come from the LFZ or MJW tables, as filled in by
                    // CalculateProzess for this row's Prozesstyp.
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
                    pw.Write(row.VQdr);
                    pw.Write(row.VVerd);
                    pw.Write(row.VFehler);
                    pw.Write(row.VFehlerProzent);
                    pw.Write(row.Nvorh);
                    pw.Write(row.Verf);
                    // Appends the substance columns to the current line before NextLine ends it.
                    // The run and process type passed here pick the substance rows made alongside
                    // this balance row.
                    WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);   
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the header line. Its fixed column keys follow the same order as the values in
        /// Write, and then come sgAnzahl substance header blocks. Any column added to or moved in
        /// Write has to be changed here in the same position, or the headers will no longer line
        /// up.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Typ"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Simulationstyp"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_IDRechenlauf"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Prozesstyp"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Abefkum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Abef"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Ateilbefkum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Ateilbef"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Aunbefkum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Aunbef"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Aunbefkum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Aunbef"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Anatkum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Anat"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Ageskum"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Ages"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Sohllaenge"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Sohlbreite"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Laenge"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Breite"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Hoehe"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Porenanteil"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_DurchmesserDraenrohr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_WandstaerkeDraenrohr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_DraenrohrsohleUeberRigolensohle"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_V"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Nerf"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_TypDrosselabfluss"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Drosselleistung"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Qdr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Kf"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Qs"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Quemax"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Qrbef"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Qrges"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Vbeginn"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Vende"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Nein"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Neind"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Tein"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Nue"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Nued"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Tue"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VQzu"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_QzuMax"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VQrdirekt"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VQue"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_QueMax_Process"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VQsicker"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VQdr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VVerd"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VFehler"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_VFehlerProzent"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Nvorh"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Verf"));

            // One block of 14 substance headers is written per substance quantity, matching the 14
            // values WriteSG writes per substance row.
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }

        /// <summary>
        /// Appends 14 values per substance row that belongs to the given run, process type and
        /// simulation type, in ascending IDStoffgroesse order. It does not end the line; the caller
        /// does that with NextLine.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // All three conditions must match, because every run has a substance row set for LFZ
            // and another for MJW that differ only in Prozesstyp.
            string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Prozesstyp = '" + prozesstyp.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int) simtype).ToString() + "')";
            string sort = "IDStoffgroesse";
            DataRow[] rows = dsKosimProcess.RigoleBilanzSG.Select(filter, sort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.RigoleBilanzSGRow row in rows)
            {
                pw.Write(row.IDStoffgroesse); // laufender Index der Stoffgröße
                pw.Write(row.Stoffgroesse); //Bezeichnung der Stoffgröße
                pw.Write(row.SFzu); //SF_zu[g]
                pw.Write(row.Czu); //c_zu[mg/l]
                pw.Write(row.SFdirekt); //SF_Qr,direkt[g]
                pw.Write(row.Cdirekt); //c_Qr,direkt[mg/l]
                pw.Write(row.SFue); //SF_ü[g]
                pw.Write(row.Cue); //c_ü[mg/l]
                pw.Write(row.SFsicker); //SF_Qfolg,SW[g]
                pw.Write(row.Csicker); //c_Qfolg,SW[mg/l]
                pw.Write(row.SFQdr); //SF_Qdr[g]
                pw.Write(row.Cdr); //c_Qdr[mg/l]
                pw.Write(row.FFehler); //SF für den Bilanzierungsfehler
                pw.Write(row.FFehlerProzent); //Fehler/Fzu*100
            }
        }

        /// <summary>
        /// Header counterpart to one substance row in WriteSG. It writes the same 14 columns in the
        /// same order and is repeated by WriteHeader for each substance quantity.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_IDStoffgroesse"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Stoffgroesse"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_SFzu"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Czu"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_SFdirekt"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Cdirekt"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_SFue"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Cue"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_SFsicker"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Csicker"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_SFQdr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_Cdr"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_FFehler"));

            pw.Write(ProcessManager.rmStr.GetString("RigoleBilanz_FFehlerProzent"));
        }

        #endregion
      
        /// <summary>
        /// Builds the balance for run idRL. It first sums every RigoleBestand row of the run into
        /// one row. It then creates two balance rows from that sum, LFZ and MJW, each with countSG
        /// substance rows. If the run has no RigoleBestand rows, nothing is added.
        /// </summary>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            // Daten zum Rigolenobjekt und den eingehenden/ausgehenden Q aus dsKosim holen
            string filter2 = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // The same filter is reused below for both process tables, so they must also have
            // Simulationstyp and IDRechenlauf columns.
            filter2 += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            DataView dvRig = new DataView(dsKosimProcess.RigoleBestand, filter2, null, DataViewRowState.CurrentRows);

            // Without inventory rows for the run there is nothing to balance. The method then adds
            // no balance or substance rows, and Write will not list this run.
            if (dvRig.Count > 0)
            {

                KosimProcess.RigoleBilanzRow rowRigB = dsKosimProcess.RigoleBilanz.NewRigoleBilanzRow();
                // The row is created from the table but not added yet. CalculateProzess adds it
                // only after the process sums are filled in.
                RowInit(ref rowRigB);

                rowRigB.Simulationstyp = (int) simtype;
                rowRigB.IDRechenlauf = idRL;

                // Daten in Rigolenbilanz übertragen
                foreach (DataRowView row in dvRig)
                {
                    // Each inventory row's value is added onto the running total. With two rows
                    // having Abef 1.5 and 2.5, the result is 4.0. TypDrosselabfluss is not summed
                    // and keeps the 0 from RowInit.
                    rowRigB.Abefkum = rowRigB.Abefkum + ((float) row["Abefkum"]);
                    rowRigB.Abef = rowRigB.Abef + ((float) row["Abef"]);
                    rowRigB.Ateilbefkum = rowRigB.Ateilbefkum + ((float) row["Ateilbefkum"]);
                    rowRigB.Ateilbef = rowRigB.Ateilbef + ((float) row["Ateilbef"]);
                    rowRigB.Aunbefkum = rowRigB.Aunbefkum + ((float) row["Aunbefkum"]);
                    rowRigB.Aunbef = rowRigB.Aunbef + ((float) row["Aunbef"]);
                    rowRigB.Anatkum = rowRigB.Anatkum + ((float) row["Anatkum"]);
                    rowRigB.Anat = rowRigB.Anat + ((float) row["Anat"]);
                    rowRigB.Ageskum = rowRigB.Ageskum + ((float) row["Ageskum"]);
                    rowRigB.Ages = rowRigB.Ages + ((float) row["Ages"]);
                    rowRigB.Sohllaenge = rowRigB.Sohllaenge + ((float) row["Sohllaenge"]);
                    rowRigB.Sohlbreite = rowRigB.Sohlbreite + ((float) row["Sohlbreite"]);
                    rowRigB.Laenge = rowRigB.Laenge + ((float) row["Laenge"]);
                    rowRigB.Breite = rowRigB.Breite + ((float) row["Breite"]);
                    rowRigB.Hoehe = rowRigB.Hoehe + ((float) row["Hoehe"]);
                    rowRigB.Porenanteil = rowRigB.Porenanteil + ((float) row["Porenanteil"]);
                    rowRigB.DurchmesserDraenrohr = rowRigB.DurchmesserDraenrohr + ((float) row["DurchmesserDraenrohr"]);
                    rowRigB.WandstaerkeDraenrohr = rowRigB.WandstaerkeDraenrohr + ((float) row["WandstaerkeDraenrohr"]);
                    rowRigB.DraenrohrsohleUeberRigolensohle = rowRigB.DraenrohrsohleUeberRigolensohle + ((float) row["DraenrohrsohleUeberRigolensohle"]);
                    rowRigB.V = rowRigB.V + ((float) row["V"]);
                    rowRigB.Nerf = rowRigB.Nerf + ((float) row["Nerf"]);
                    rowRigB.Drosselleistung = rowRigB.Drosselleistung + ((float) row["Drosselleistung"]);
                    rowRigB.Qdr = rowRigB.Qdr + ((float) row["Qdr"]);
                    rowRigB.Kf = rowRigB.Kf + ((float) row["Kf"]);
                    rowRigB.Qs = rowRigB.Qs + ((float) row["Qs"]);
                    rowRigB.Quemax = rowRigB.Quemax + ((float) row["Quemax"]);
                    rowRigB.Qrbef = rowRigB.Qrbef + ((float) row["Qrbef"]);
                    rowRigB.Qrges = rowRigB.Qrges + ((float) row["Qrges"]);
                }
                // Fills the LFZ process values into rowRigB and adds it to the RigoleBilanz table
                // together with its substance rows.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowRigB, filter2, Processtyp.LFZ);
                // A second row is needed because rowRigB now belongs to the table. The MJW balance
                // reuses the summed inventory values through the ItemArray copy below.
                KosimProcess.RigoleBilanzRow rowRigBe = dsKosimProcess.RigoleBilanz.NewRigoleBilanzRow();
                RowInit(ref rowRigBe);
                // This copies the process values that were just filled in for LFZ as well.
                // CalculateProzess resets those fields before summing MJW, so they do not carry
                // over.
                rowRigBe.ItemArray = rowRigB.ItemArray; //Kopie des Originals
                rowRigBe.Simulationstyp = (int) simtype;
                rowRigBe.IDRechenlauf = idRL;

                // The same inventory totals are now completed from the MJW process table and added
                // as a separate row with Prozesstyp MJW.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowRigBe, filter2, Processtyp.MJW);
            }

        }
        

        /// <summary>
        /// Sets rowB's Prozesstyp, clears its process fields and then sums the matching LFZ or MJW
        /// process rows into them. After that it adds rowB to RigoleBilanz and creates the
        /// substance rows. The where filter is the run and simulation type filter built by
        /// Calculate.
        /// </summary>
        private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.RigoleBilanzRow rowB, string where, Processtyp pTyp)
        {
            DataView dvRigP = null;
            // The process type picks which per-process table is read. The rest of the method is
            // the same for both types.
            switch (pTyp)
            {
                case Processtyp.LFZ:
                    dvRigP = new DataView(dsKosimProcess.RigoleProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    dvRigP = new DataView(dsKosimProcess.RigoleProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
            }

            //Werte resetten
            rowB.Prozesstyp = (int) pTyp;
            // The process fields are set back to zero because rowB may be a copy of an already
            // summed row. Without this reset, the MJW sums would start from the LFZ totals.
            rowB.Vbeginn = 0;
            rowB.Vende = 0;

            rowB.Nein = 0;
            rowB.Neind = 0;
            rowB.Tein = 0;
            rowB.Nue = 0;
            rowB.Nued = 0;
            rowB.Tue = 0;
            rowB.VQzu = 0;
            rowB.QzuMax = 0;

            rowB.VQrdirekt = 0;
            rowB.VQue = 0;
            rowB.QueMaxProzess = 0;
            rowB.VQsicker = 0;
            rowB.VQdr = 0;
            rowB.VVerd = 0;
            
            rowB.VFehler = 0;
            rowB.VFehlerProzent = 0;
            rowB.Nvorh = 0;
            rowB.Verf = 0;

            // Prozessdaten in Rigolenbilanz übertragen
            foreach (DataRowView row in dvRigP)
            {
                // Every process row that matches the run is added in. For example, two rows with
                // Vbeginn 10 and 5 give Vbeginn 15 in the balance.
                rowB.Vbeginn = rowB.Vbeginn + ((float) row["Vbeginn"]);
                rowB.Vende = rowB.Vende + ((float) row["Vende"]);

                rowB.Nein = rowB.Nein + ((float) row["Nein"]);
                rowB.Neind = rowB.Neind + ((float) row["Neind"]);
                rowB.Tein = rowB.Tein + ((float) row["Tein"]);
                rowB.Nue = rowB.Nue + ((float) row["Nue"]);
                rowB.Nued = rowB.Nued + ((float) row["Nued"]);
                rowB.Tue = rowB.Tue + ((float) row["Tue"]);
                rowB.VQzu = rowB.VQzu + ((float) row["VQzu"]);
                rowB.QzuMax = rowB.QzuMax + ((float) row["QzuMax"]);

                rowB.VQrdirekt = rowB.VQrdirekt + ((float) row["VQrdirekt"]);
                rowB.VQue = rowB.VQue + ((float) row["VQue"]);
                // The source column here is named QueMax, while the balance column is
                // QueMaxProzess. It is kept apart from Quemax, which is summed from the inventory
                // rows in Calculate.
                rowB.QueMaxProzess = rowB.QueMaxProzess + ((float) row["QueMax"]);
                rowB.VQsicker = rowB.VQsicker + ((float) row["VQsicker"]);
                rowB.VQdr = rowB.VQdr + ((float) row["VQdr"]);
                rowB.VVerd = rowB.VVerd + ((float) row["VVerd"]);
                
                rowB.Nvorh = rowB.Nvorh + ((float) row["Nvorh"]);
                rowB.Verf = rowB.Verf + ((float) row["Verf"]);
            }

            // The row is added only after all sums are final. CalculateSG then reads its volume
            // fields to compute concentrations.
            dsKosimProcess.RigoleBilanz.AddRigoleBilanzRow(rowB);
            // Simulationstyp is taken from the row, which Calculate set to the int value of
            // simtype before this call.
            CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
        }


        /// <summary>
        /// Creates one substance balance row for each index from 1 to countSG. Each row sums the
        /// loads of the matching process substance rows and then turns them into concentrations
        /// using the volumes in rowB. With countSG of 0 or less, no substance rows are made.
        /// </summary>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.RigoleBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
        {
            KosimProcess.RigoleBilanzSGRow rowSG;
            // Substance indices are 1-based. This matches the IDStoffgroesse filter and the sort
            // order that WriteSG uses.
            for (int i = 1; i <= countSG; i++)
            {
                //Bilanzdatensatz für die Rigolensummierung
                rowSG = dsKosimProcess.RigoleBilanzSG.NewRigoleBilanzSGRow();
                RowInitSG(ref rowSG);

                rowSG.Simulationstyp = iSimtyp;
                // Prozesstyp is taken from the balance row, so WriteSG later finds these rows
                // under the same process type as their balance line.
                rowSG.Prozesstyp = rowB.Prozesstyp;
                rowSG.IDRechenlauf = idRL;

                rowSG.IDStoffgroesse = i;
                // The display name is looked up through Stoffgroessen by index and simulation
                // type, so it follows the same 1-based numbering.
                rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);

                // Daten zum Rigolenobjekt und den eingehenden/ausgehenden Fracht aus dsKosim holen
                string filter2 = "(Simulationstyp = '" + iSimtyp.ToString() + "')";
                filter2 += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                // There is no Prozesstyp condition, because each process type has its own
                // substance table, chosen below.
                filter2 += " AND (IDStoffgroesse = '" + i.ToString() + "')";
                DataView dvRigSG = null;
                switch (pTyp)
                {
                    case Processtyp.LFZ:
                        dvRigSG = new DataView(dsKosimProcess.RigoleProzessSGLFZ, filter2, null, DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        dvRigSG = new DataView(dsKosimProcess.RigoleProzessSGMJW, filter2, null, DataViewRowState.CurrentRows);
                        break;
                }
                // Daten in Rigolenbilanz übertragen
                foreach (DataRowView row in dvRigSG)
                {
                    // Only the loads are summed. The concentrations are derived afterwards from
                    // the totals rather than summed, since adding concentrations from several rows
                    // would not give a concentration.
                    rowSG.SFzu = rowSG.SFzu + ((float) row["SFzu"]);
                    rowSG.SFdirekt = rowSG.SFdirekt + ((float) row["SFdirekt"]);
                    rowSG.SFue = rowSG.SFue + ((float) row["SFue"]);
                    rowSG.SFsicker = rowSG.SFsicker + ((float) row["SFsicker"]);
                    rowSG.SFQdr = rowSG.SFQdr + ((float) row["SFQdr"]);
                }

                // Concentration is load times 1000 divided by the matching volume of the process
                // balance. With SFzu 50 and VQzu 200 this gives Czu 250. When a volume is 0, its
                // concentration stays 0 from RowInitSG and no division is done.
                if (rowB.VQzu != 0) rowSG.Czu = rowSG.SFzu * 1000 / rowB.VQzu;
                if (rowB.VQrdirekt != 0) rowSG.Cdirekt = rowSG.SFdirekt * 1000 / rowB.VQrdirekt;
                if (rowB.VQue != 0) rowSG.Cue = rowSG.SFue * 1000 / rowB.VQue;
                if (rowB.VQsicker != 0) rowSG.Csicker = rowSG.SFsicker * 1000 / rowB.VQsicker;
                if (rowB.VQdr != 0) rowSG.Cdr = rowSG.SFQdr * 1000 / rowB.VQdr;

                // Each substance row is added to the table as soon as it is complete. One pass of
                // the loop therefore adds exactly one row per index.
                dsKosimProcess.RigoleBilanzSG.AddRigoleBilanzSGRow(rowSG);
            }
        }

    }
}
