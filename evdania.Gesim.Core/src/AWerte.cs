/*
 * Fills the start values in Vars that the later calculation steps read. For each VORKB entry it
 * sets the volume, the residence time TAMNK and the removal fractions BDRYN, which give the start
 * concentrations CVORKB. It then sets the volumes, solids masses and cleared sums of a single
 * stage, the start values of a single secondary clarifier, and VTROPF for the trickling filters.
 * GesimGo.Run calls Calc after the parameter and dry-weather reads, so every input here must
 * already be in Vars.
 */
using System;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for AWerte.
    /// </summary>
    class AWerte
    {
        /// <summary>
        /// Any exception is caught, written to the console and returned as false, which makes
        /// GesimGo.Run stop.
        /// </summary>
        public bool Calc( Vars vars )
        {
            // Removal fractions for the six components of the current VORKB entry; all six are
            // overwritten on every pass.
            double[] BDRYN = new double[6];

            try
            {

                // 860, 858 . DO 640 NVORKB=1, NNBKB 
                // 880, 858 . VVORKB(NVORKB) = AVORKB(NVORKB)*HVORKBR 
                for (int iNVORKB = 0; iNVORKB < vars.NVORKB; iNVORKB++)
                {
                    // Volume is area times height; e.g. volume 1200 and QDRY 2400 give TAMNK =
                    // 1200 * 24 / 2400 = 12, which takes the branch with nonzero fractions.
                    vars.VVORKB[iNVORKB] = vars.AVORKB[iNVORKB] * vars.HVORKB[iNVORKB];
                    // 900, 887 . TAMNK = VVORKB(NVORKB)*24.D0/QDRY 
                    double TAMNK = (vars.VVORKB[iNVORKB] * 24.0) / vars.QDRY;  //Verweilzeit Nachklaerbecken
                    // 910, 892 . IF (TAMNK.LT.0.5) GOTO 642 
                    if (TAMNK >= 0.5)
                    {
                        //         ./      siehe STOWA '92, S.158,  Daten f. KA unter 30 000 E 
                        BDRYN[2] = 0.1;
                        BDRYN[3] = 0.11;
                        BDRYN[4] = 0.1;
                    }
                    else
                    {
                        // Under 0.5, components 2 to 4 keep their full load.
                        BDRYN[2] = 0.0;
                        BDRYN[3] = 0.0;
                        BDRYN[4] = 0.0;
                    }
                    // Components 0 and 1 rise from 0.18 by 0.07 per unit of TAMNK and reach the
                    // 0.33 cap near 2.14; at TAMNK 12 both are 0.33, and BDRYN[5] reaches its 0.64
                    // cap.
                    BDRYN[0] = Math.Min(0.18 + 0.07 * (TAMNK), 0.33);
                    BDRYN[1] = Math.Min(0.18 + 0.07 * (TAMNK), 0.33);
                    // 970, 908 . BDRYN(6) = DMIN1(0.36D0+0.14D0*TAMNK,0.64D0) 
                    BDRYN[5] = Math.Min(0.36 + 0.14 * (TAMNK), 0.64);
                    // 980, 909 . DO 630 I=1, 4 
                    for (int i = 0; i < 4; i++)
                    {
                        //             NH4-N nur aus org. N durch wsz. Abbau !! : (6.1.88) 
                        // 1000, 915  C	   CVORKB(3,NVORKB) = (1.D0-FBNH4N)*BDRY(3)*(1.D0-BDRYN(3))/QDRY 
                        // 1010, 916  C	   CVORKB(5,NVORKB) = FBNH4N*BDRY(3)*(1.D0-BDRYN(3))/QDRY 
                        // 1030, 918 . CVORKB(1,NVORKB) = BDRY(1)*(1.D0-BDRYN(1))/QDRY 
                        if (i == 2)
                        {
                            // Load 2 is split by FBNH4N: 1 - FBNH4N stays in row 2 and FBNH4N goes
                            // to row 4 with row 4's fraction; BDRY[2] 10, FBNH4N 0.3 and fractions
                            // 0.1 give 6.3 / QDRY and 2.7 / QDRY.
                            vars.CVORKB[i, iNVORKB] = (1 - vars.FBNH4N) * vars.BDRY[i] * (1 - BDRYN[i]) / vars.QDRY;
                            vars.CVORKB[4, iNVORKB] = vars.FBNH4N * vars.BDRY[i] * (1 - BDRYN[4]) / vars.QDRY;
                        }
                        else
                        {
                            // This covers rows 0, 1 and 3; row 4 is written only by the split
                            // above, since the loop ends at index 3.
                            vars.CVORKB[i, iNVORKB] = vars.BDRY[i] * (1.0 - BDRYN[i]) / vars.QDRY;
                        }
                        // 1040, 923 .    628 CVORKB(2,NVORKB) = BDRY(2)*(1.D0-BDRYN(2))/QDRY 
                    }
                    // 1050, 924 CVORKB(6,NVORKB) = FBTS*BDRY(1)*(1.D0-BDRYN(6))/QDRY 
                    vars.CVORKB[5, iNVORKB] = vars.FBTS * vars.BDRY[0] * (1.0 - BDRYN[5]) / vars.QDRY;   //Anfangswert B(6)
                }

                // Forced to 1, so only the first stage is initialised.
                vars.NSUBST = 1;
                // 1090, 929 ../    KLAERWERKSPARAMETER 
                // 1100, 930 ../    ANFANGSWERTE 
                // 1120, 932 . DO 730 NSUBST=1, NNKB 
                for (int iNSUBST = 0; iNSUBST < vars.NSUBST; iNSUBST++)
                {
                    // 1130, 933 . VSUBST(NSUBST) = ASUBST(NSUBST)*HSUBST(NSUBST) 
                    vars.VSUBST[iNSUBST] = vars.ASUBST[iNSUBST] * vars.HSUBST[iNSUBST];
                    // Dgl.Calc divides TS by TN only when MITNTB is 1 and by TC otherwise, and TC
                    // always starts at TBB.
                    if (vars.MITNTB[iNSUBST] == 0)
                        vars.TN[iNSUBST] = 0.0;
                    else
                        vars.TN[iNSUBST] = vars.TBB[iNSUBST];
                    vars.TC[iNSUBST] = vars.TBB[iNSUBST];
                    // TSC and TSR start as TSBB times the volume; while TSN and TSP stay zero,
                    // Dnb.Calc gives FAKTSC 1 whenever that product is nonzero.
                    vars.TSC[iNSUBST] = vars.TSBB[iNSUBST] * vars.VSUBST[iNSUBST];
                    vars.TSN[iNSUBST] = 0.0;
                    vars.TSP[iNSUBST] = 0.0;
                    vars.TSR[iNSUBST] = vars.TSBB[iNSUBST] * vars.VSUBST[iNSUBST];
                    for (int iSum = 0; iSum < 2; iSum++)
                    {
                        vars.TSCSUM[iNSUBST, iSum] = 0.0;
                        vars.TSPSUM[iNSUBST, iSum] = 0.0;
                        vars.TSNSUM[iNSUBST, iSum] = 0.0;
                        vars.TSGSUM[iNSUBST, iSum] = 0.0;
                        vars.USCSUM[iNSUBST, iSum] = 0.0;
                        vars.USPSUM[iNSUBST, iSum] = 0.0;
                        vars.USNSUM[iNSUBST, iSum] = 0.0;
                        vars.USGSUM[iNSUBST, iSum] = 0.0;
                    }
                    vars.TSCSU[iNSUBST] = 0.0;
                    vars.TSPSU[iNSUBST] = 0.0;
                    vars.TSNSU[iNSUBST] = 0.0;
                    vars.TSGSU[iNSUBST] = 0.0;
                    vars.USCSU[iNSUBST] = 0.0;
                    vars.USPSU[iNSUBST] = 0.0;
                    vars.USNSU[iNSUBST] = 0.0;
                    vars.USGSU[iNSUBST] = 0.0;

                    // 1600, 1140 ../ tempm standardmasig 1.0 falls sie nicht gebraucht wird                    
                    if (vars.JTEMP[iNSUBST] == 0)
                    {
                        // Helpar.Calc picks the TEMPM row by month (IDAT[1] - 1), so with JTEMP 0,
                        // TEMP enters its ARHF1 power unscaled.
                        for (int i = 0; i < 12; i++)
                            vars.TEMPM[i, iNSUBST] = 1.0d;
                    }
                    // E.g. FEEDR1 0.8 and QDRY 2400 give 1920, which Dgl.Calc adds to Q in the
                    // denominator of its solids step.
                    vars.QRSBB[iNSUBST] = vars.FEEDR1[iNSUBST] * vars.QDRY;
                }
                // 2040, 1181 .... Anfangswerte Nachklaerbecken 
                vars.NNACHB = 1;
                // 2070, 1183 C	DO 890 NNNKI=1, NNNK 
                for (int iNNNKI = 0; iNNNKI < vars.NNACHB; iNNNKI++)
                {
                    // 2090, 1185 . DHNK(NNNKI) = HNK(NNNKI)/DFLOAT(IVNK) 
                    vars.DHNKB[iNNNKI] = vars.HNACHB[iNNNKI] / 10.0;
                    // 2100, 1186 . X(1, NNNKI) = 0.D0 
                    // 2110, 1187 . X(2, NNNKI) = 0.D0 
                    // 2120, 1188 . X(3, NNNKI) = 0.D0 
                    for (int iX = 0; iX < 3; iX++)
                    {
                        vars.X[iX, iNNNKI] = 0.0;
                    }
                    // 2130, 1189 . X(4, NNNKI) = 0.5D0 
                    // 2140, 1190 . X(5, NNNKI) = 0.5D0 
                    // 2150, 1191 . X(6, NNNKI) = 0.5D0 
                    // 2160, 1192 . X(7, NNNKI) = 0.5D0 
                    // 2170, 1193 . X(8, NNNKI) = 3.5D0 
                    for (int iX = 3; iX < 8; iX++)
                    {
                        vars.X[iX, iNNNKI] = 0.5;
                    }
                    vars.X[8, iNNNKI] = 3.5;
                    // 2180, 1194 . X(9, NNNKI) = 10.D0 
                    vars.X[9, iNNNKI] = 10.0;
                    // 2190, 1195 . TSCNK(NNNKI) = (1.D0+FEEDR1(2))*QDRY*TSBBN(1) 
                    vars.TSCNK[iNNNKI] = (1 + vars.FEEDR1[iNNNKI]) * vars.QDRY * vars.TSBB[iNNNKI];
                    // 2210, 1197 . TSNNK(NNNKI) = 0.D0 
                    vars.TSNNK[iNNNKI] = 0.0;
                    // 2220, 1198 . TSPNK(NNNKI) = 0.D0 
                    vars.TSPNK[iNNNKI] = 0.0;

                    // modifiche ck sulla base di NNAB = 0, il resto non viene utilizzato 
                    vars.TSCAB[iNNNKI] = 0;
                    vars.TSNAB[iNNNKI] = 0;
                    vars.TSPAB[iNNNKI] = 0;
                }
                // --------------------------------------------------------------- 
                // Anfangswerte der Tropfkoerper 
                // ---------------------------------------------------------------- 
                for (int iNTROPF = 0; iNTROPF < vars.NTROPF; iNTROPF++)
                    vars.VTROPF[iNTROPF] = vars.ATROPF[iNTROPF] * vars.HTROPF[iNTROPF];
            }
            catch(Exception ex)
            {
                // Only the exception message is printed, not its stack trace.
                Console.WriteLine(@"Fehler beim berechnen der Anfangswerte " + Environment.NewLine + ex.Message);
                return false;
            }
            return true;
        }


    }

}
