/*
 * Builds and exports dry-weather balance rows for one calculation run. Calculate sums the
 * Einwohnerwerte, Qf24, Qs24, Qsx, Qt24 and Qtx of all GebietBestand and EinzeleinleiterBestand
 * rows of one Simulationstyp and IDRechenlauf into a TrockenwetterBilanz row. CalculateProzess
 * then fills VQT and adds that row, once for LFZ and once for MJW, and CalculateSG adds one
 * TrockenwetterBilanzSG row per substance to each. Write later reads both tables back and emits
 * one text line per balance row, with the matching substance rows appended as extra columns after
 * a single header line. All tables live in the shared KosimProcess dataset passed in by the
 * caller.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// DataTable TrockenwetterBilanz 
    /// </summary>
    public class TrockenwetterBilanz : KosimObjekt
    {
        public TrockenwetterBilanz()
        {
        }

        /// <summary>
        /// Gives every column a neutral value so the typed row has no DBNull field before the
        /// caller sets run, type and sums. The summation in Calculate relies on these zeros as its
        /// starting values. ID is taken from ProcessManager.GetFreeID instead of being left at
        /// zero.
        /// </summary>
        private static void  RowInit(ref KosimProcess.TrockenwetterBilanzRow row)
        {
            // Initialization
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.Gebietstyp = 0;
            row.GebietstypAsString = "";
            row.Einwohnerwerte = 0;
            row.Qf24 = 0;
            row.Qs24 = 0;
            row.Qsx = 0;
            row.Qt24 = 0;
            row.Qtx = 0;
            row.VQT = 0;
        }

        /// <summary>
        /// Plays the same role as RowInit for substance rows: ID comes from
        /// ProcessManager.GetFreeID and every other column is zero or empty. This is why CT stays 0
        /// when CalculateSG skips its division.
        /// </summary>
        private static void  RowInitSG(ref KosimProcess.TrockenwetterBilanzSGRow row)
        {
            // Initialization
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFT = 0;
            row.CT = 0;
        }

        /// <summary>
        /// Writes all balance rows of simtype, ordered by IDRechenlauf. The header is written only
        /// before the first row, so an empty selection writes nothing at all, not even a header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Filter and Sort
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";

            // Extract
            DataRow[] rows = dsKosimProcess.TrockenwetterBilanz.Select(filter, sort, DataViewRowState.CurrentRows);

            // Write
            bool bHeader = true;
            foreach (KosimProcess.TrockenwetterBilanzRow rowTB in rows)
            {
                if (bHeader == true)
                { // Kopfzeile Stoffgroessen
                    // The number of substance blocks in the header comes from
                    // Stoffgroessen.GetAnzahl for the whole simtype. Each data line, by contrast,
                    // gets one four-column block for every TrockenwetterBilanzSG row that WriteSG
                    // finds.
                    int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iSGAnzahl);
                    bHeader = false;
                }

                // Trockenwetterbilanz
                pw.Write(ProcessManager.rmStr.GetString("TW_Bilanz"));  // 1
                pw.Write(rowTB.Simulationstyp);             // 2
                pw.Write(rowTB.IDRechenlauf);               // 3
                pw.Write(rowTB.Prozesstyp);                 // 4        
                
                // Bilanzgrößen
                pw.Write(rowTB.Gebietstyp);                 // 5        
                pw.Write(rowTB.GebietstypAsString);         // 6
                pw.Write(rowTB.Einwohnerwerte);             // 7
                pw.Write(rowTB.Qf24);                       // 8
                pw.Write(rowTB.Qs24);                       // 9
                pw.Write(rowTB.Qsx);                        // 10
                pw.Write(rowTB.Qt24);                       // 11
                pw.Write(rowTB.Qtx);                        // 12
                pw.Write(rowTB.VQT);                        // 13

                // Stoffgroessen
                WriteSG(ref dsKosimProcess, simtype, ref pw, rowTB.IDRechenlauf, rowTB.Prozesstyp);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Header texts come from the resource manager ProcessManager.rmStr. The thirteen fixed
        /// labels match the columns of Write, followed by sgAnzahl repetitions of the four
        /// substance labels, and the header line is ended here.
        /// </summary>
        private static void  WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Prozesstyp"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Gebietstyp"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_GebietstypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Einwohnerwerte"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Qf24"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Qs24"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Qsx"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Qt24"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Qtx"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_VQT"));

            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Writes no header and does not end the line, so the caller must call NextLine afterwards.
        /// Rows are ordered by IDStoffgroesse, which matches the 1..countSG numbering used by
        /// CalculateSG. Nothing is written when no row matches.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // Filter and Sort
            string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Prozesstyp = '" + prozesstyp.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDStoffgroesse";

            // Extract
            DataRow[] rows = dsKosimProcess.TrockenwetterBilanzSG.Select(filter, sort, DataViewRowState.CurrentRows);

            // Write
            foreach (KosimProcess.TrockenwetterBilanzSGRow rowTB in rows)
            {
                pw.Write(rowTB.IDStoffgroesse);     //1
                pw.Write(rowTB.Stoffgroesse);       //2
                pw.Write(rowTB.SFT);                //3
                pw.Write(rowTB.CT);                 //4
            }
        }

        private static void  WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_SFT"));
            pw.Write(ProcessManager.rmStr.GetString("TWBilanz_CT"));
        }

        /// <summary>
        /// Computes the balance for one run: idRL and simtype select the input rows, and countSG
        /// sets how many substance rows each balance row gets. Any exception is caught and shown in
        /// a message box instead of being passed on. Rows already added to the dataset before the
        /// failure stay there.
        /// </summary>
        internal static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            try
            {
                // Variablen und Konstanten
                // ----------------------
                int iRL = idRL;                         // aktuell betrachteter Rechenlauf
                string filterRL = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                filterRL += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
                            
                // The balance is computed only when this ProcessManager flag is true; otherwise
                // the method adds no rows.
                if (ProcessManager.bPerformancekritischeBilanzgroessen == true)
                { // Performance kritische Abflussgrössen

                    // Datenbankabfrage
                    // ----------------------
                    // Alle Gebiete des betrachteten Rechenlaufs
                    DataRow[] rowsGB = dsKosimProcess.GebietBestand.Select(filterRL);
                    // Alle Einzeleinleiter des betrachteten Rechenlaufs
                    DataRow[] rowsEE = dsKosimProcess.EinzeleinleiterBestand.Select(filterRL);

                    // When the run has neither areas nor single dischargers, no balance rows are
                    // created.
                    if (rowsGB.Length == 0 && rowsEE.Length == 0)
                    { // (Bilanz)Gebiete und Einzeleinleiter??
                        // Nichts zu tun ...
                    }
                    else
                    { // Objekte in Bilanz vorhanden

                        // Bilanzwerte
                        // ----------------  
                        // TrockenwetterBilanzRow für LFZ erzeugen, initialisieren und als Summation der Bilanz anlegen 
                        KosimProcess.TrockenwetterBilanzRow rowBilanzLFZ = dsKosimProcess.TrockenwetterBilanz.NewTrockenwetterBilanzRow(); 
                        RowInit(ref rowBilanzLFZ);                                                   
                        rowBilanzLFZ.Simulationstyp = (int)simtype;
                        rowBilanzLFZ.IDRechenlauf = idRL;
                                               
                        // TrockenwetterBilanzRow für MJW
                        KosimProcess.TrockenwetterBilanzRow rowBilanzMJW;  

                        // Werte der Gebiete summieren und Wasserbilanzwerte zuweisen
                        foreach (KosimProcess.GebietBestandRow rowGB in rowsGB)
                        { // Summation Einwohnerwerte, Qf24, Qs24, Qsx, Qt24, Qtx
                            // Each area adds its values onto the zero-initialized row. For
                            // example, areas with Qf24 1.5 and 2.0 plus one discharger with 0.5
                            // give Qf24 4.0.
                            rowBilanzLFZ.Einwohnerwerte += rowGB.Einwohnerwerte;
                            rowBilanzLFZ.Qf24 += rowGB.Qf24;
                            rowBilanzLFZ.Qs24 += rowGB.Qs24;
                            rowBilanzLFZ.Qsx += rowGB.Qsx;
                            rowBilanzLFZ.Qt24 += rowGB.Qt24;
                            rowBilanzLFZ.Qtx += rowGB.Qtx;
                        }

                        // Werte der Einzeleinleiter summieren und Wasserbilanzwerte zuweisen
                        foreach (KosimProcess.EinzeleinleiterBestandRow rowEE in rowsEE)
                        { // Summation Einwohnerwerte, Qf24, Qs24, Qsx, Qt24, Qtx
                            // The single dischargers are added onto the same totals as the areas,
                            // so the order of the two loops does not change the result.
                            rowBilanzLFZ.Einwohnerwerte += rowEE.Einwohnerwerte;
                            rowBilanzLFZ.Qf24 += rowEE.Qf24;
                            rowBilanzLFZ.Qs24 += rowEE.Qs24;
                            rowBilanzLFZ.Qsx += rowEE.Qsx;
                            rowBilanzLFZ.Qt24 += rowEE.Qt24;
                            rowBilanzLFZ.Qtx += rowEE.Qtx;
                        }                                               

                        // Trockenwetterbilanzwert (Summation LFZ)
                        CalculateProzess(dsKosimProcess, idRL, countSG, simtype, ref rowBilanzLFZ, Processtyp.LFZ);
                                
                        // ---------------------------------------------------------------------------
                        // TrockenwetterBilanzRow für MJW erzeugen, initialisieren und Werte zuweisen
                        rowBilanzMJW = dsKosimProcess.TrockenwetterBilanz.NewTrockenwetterBilanzRow();
                        // RowInit runs first, but most of its values are replaced on the next
                        // line.
                        RowInit(ref rowBilanzMJW);
                        // Copying ItemArray carries the summed Einwohnerwerte and flow columns
                        // over from the LFZ row, so MJW needs no second summation. This only works
                        // because the LFZ summation is already complete here. Prozesstyp and VQT
                        // are then overwritten by CalculateProzess.
                        rowBilanzMJW.ItemArray = rowBilanzLFZ.ItemArray;
                        rowBilanzMJW.Simulationstyp = (int)simtype;
                        rowBilanzMJW.IDRechenlauf = idRL;
                                                
                        // Trockenwetterbilanzwert (Summation MJW)
                        CalculateProzess(dsKosimProcess, idRL, countSG, simtype, ref rowBilanzMJW, Processtyp.MJW);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message text is ex.Message directly followed by ex.StackTrace, with no
                // separator.
                System.Windows.Forms.MessageBox.Show(ex.Message + ex.StackTrace, "Kosim", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets Prozesstyp and computes VQT from the process tables chosen by pTyp: the LFZ tables
        /// for LFZ, the MJW tables for any other value. It then adds the row to TrockenwetterBilanz
        /// and builds its substance rows. VQT must be set before CalculateSG, because CT divides by
        /// it.
        /// </summary>
        private static void CalculateProzess(KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.TrockenwetterBilanzRow rowB, Processtyp pTyp) 
        {
            #region VQT
            rowB.Prozesstyp = (int)pTyp;
            rowB.VQT = 0;
            Single sumEE;
            Single sumGB;
            if (pTyp == Processtyp.LFZ)
            {
                sumEE = ProcessDataQuery.CalculateSumme(dsKosimProcess.EinzeleinleiterProzessLFZ, simtype, idRL, "VQT");
                sumGB = ProcessDataQuery.CalculateSumme(dsKosimProcess.GebietProzessLFZ, simtype, idRL, "VQT");
            }
            else
            {
                sumEE = ProcessDataQuery.CalculateSumme(dsKosimProcess.EinzeleinleiterProzessMJW, simtype, idRL, "VQT");
                sumGB = ProcessDataQuery.CalculateSumme(dsKosimProcess.GebietProzessMJW, simtype, idRL, "VQT");
            }
            // For example, single dischargers summing to 120 and areas summing to 380 give VQT
            // 500.
            Single VQT = sumEE + sumGB;

            rowB.VQT = VQT;

            dsKosimProcess.TrockenwetterBilanz.AddTrockenwetterBilanzRow(rowB);
            #endregion       

            #region Stoffgroessen
            CalculateSG(dsKosimProcess, idRL, rowB, countSG, simtype);
            #endregion
        }

        /// <summary>
        /// Adds countSG substance rows, numbered 1 to countSG, for the Simulationstyp and
        /// Prozesstyp of rowB. A countSG of 0 adds none.
        /// </summary>
        private static void CalculateSG(KosimProcess dsKosimProcess, int idRL, KosimProcess.TrockenwetterBilanzRow rowB, int countSG, Simulationstyp simtype)
        {
            for (int i = 1; i <= countSG; i++)
            {
                KosimProcess.TrockenwetterBilanzSGRow rowSG = dsKosimProcess.TrockenwetterBilanzSG.NewTrockenwetterBilanzSGRow();
                RowInitSG(ref rowSG);
                rowSG.Simulationstyp = rowB.Simulationstyp;
                rowSG.Prozesstyp = rowB.Prozesstyp;
                rowSG.IDRechenlauf = idRL;
                rowSG.IDStoffgroesse = i;
                // Looks up the substance name by its number and simulation type, so IDStoffgroesse
                // and Simulationstyp must already be set.
                rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);

                Single sumEE;
                Single sumGB;
                // Prozesstyp is compared with Processtyp.LFZ; every other value, not only MJW,
                // selects the MJW tables.
                if ((int)Processtyp.LFZ == rowB.Prozesstyp)   // LFZ
                {
                    sumEE = ProcessDataQuery.CalculateSummeStoffgroessen(dsKosimProcess.EinzeleinleiterProzessSGLFZ, simtype, idRL, i, "SFT");
                    sumGB = ProcessDataQuery.CalculateSummeStoffgroessen(dsKosimProcess.GebietProzessSGLFZ, simtype, idRL, i, "SFT");
                }
                else                            // MJW
                {
                    sumEE = ProcessDataQuery.CalculateSummeStoffgroessen(dsKosimProcess.EinzeleinleiterProzessSGMJW, simtype, idRL, i, "SFT");
                    sumGB = ProcessDataQuery.CalculateSummeStoffgroessen(dsKosimProcess.GebietProzessSGMJW, simtype, idRL, i, "SFT");
                }
                // SFT is the sum of the SFT column for substance i across the single-discharger
                // and area substance tables.
                Single SFT = sumEE + sumGB;

                rowSG.SFT = SFT;

                // Konzentration (SFT*1000 / VQT)
                if (rowB.VQT != 0)
                {
                    rowSG.CT = (rowSG.SFT * 1000) / rowB.VQT;            
                }

                // Each substance row is added right away, so an exception at a later i leaves the
                // earlier rows in the table.
                dsKosimProcess.TrockenwetterBilanzSG.AddTrockenwetterBilanzSGRow(rowSG);
            }
        }
    }
}
