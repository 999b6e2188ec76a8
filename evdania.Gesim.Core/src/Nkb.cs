/*
 * Steps a ten-layer profile X through one period DELT in equal substeps, for each stage j from 0
 * to NNACHB-1. Before the substeps it derives per-area flows from Q and QRSBB, updates QRSBB,
 * rescales B[0..4] and replaces Q. After the substeps it turns the mean of the last layer into
 * TSCNK, TSNNK and TSPNK, and the mean of the first layer into B[5] and TSCAB, TSNAB and TSPAB. Q,
 * QRSBB and B carry over from one j to the next, so the stages are chained in index order.
 */
using System;

namespace evdania.Gesim.Core
{
    class Nkb
    {
        public static void Calc(Vars vars)             //@GESIM,Nkb,1
        {
            int j, i;
            double[] dc = new double[11];
            double[] dwc = new double[10];

            for (j = 0; j < vars.NNACHB; j++)   //do 50 j=1, NNACHB
            {
                double SX1 = 0.0;
                double SX10 = 0.0;
                double DELTT = 1.0 / (vars.DAI[j] / vars.DHNKB[j] + (vars.Q + vars.QRSBB[j]) / 1440.0 / (vars.ANACHB[j] * vars.DHNKB[j]));
                // Adding 1 keeps each substep no longer than DELTT. For example, DELT 1 and DELTT
                // 0.3 give (int)3.33 + 1 = 4 substeps, and the next line makes each one 0.25.
                int IROK = (int)(vars.DELT / DELTT) + 1;
                DELTT = vars.DELT / IROK;
                // Must run before QRSBB is overwritten on the next line, because it uses the
                // incoming QRSBB.
                double QH1OL1 = (vars.Q + vars.QRSBB[j]) / (1440.0 * vars.ANACHB[j]);
                vars.QRSBB[j] = Math.Min(vars.FEEDR1[j] * vars.Q, vars.Q + vars.QRSBB[j]);
                double QH2OL2 = vars.QRSBB[j] / (1440.0 * vars.ANACHB[j]);
                double QH2OL1 = QH1OL1 - QH2OL2;

                // Scales B[0..4] by the new flow over the old Q, so this has to run before Q is
                // replaced below.
                for (i = 0; i <= 4; i++)  //do 10 I=1,5
                    vars.B[i] = vars.B[i] * QH2OL1 * 1440.0 * vars.ANACHB[j] / vars.Q;

                vars.Q = QH2OL1 * 1440.0 * vars.ANACHB[j];
                double BSL2Q = vars.B[5] / (1440.0 * vars.ANACHB[j]);
                for (i = 1; i <= IROK; i++) //do 30 i=1, IROK
                {
                    for (int _is = 0; _is < 10; _is++)   //do 20 is=1,10
                        dc[_is] = vars.X[_is, j] * vars.DAI[j] * Math.Exp(-1 * (0.148 + 0.0021 * vars.ISV[j]) * vars.X[_is, j]);
                    // With dc[10] at zero, the exchange limit of the last layer is zero.
                    dc[10] = 0.0;
                    double DELC1 = 0.0;
                    double DELC2 = 0.0;
                    for (int _is = 0; _is <= 2; _is++)  //do 40 is=1,3
                    {
                        DELC2 = Math.Min(dc[(_is + 1)], dc[_is]);
                        // Each transfer is capped by the smaller exchange rate of the two
                        // neighbouring layers and by what the flow and the layer content can
                        // supply within one substep.
                        DELC2 = Math.Min(DELC2, QH2OL1 * (vars.X[(_is + 1), j] - vars.X[_is, j]) + DELC1 + vars.X[_is, j] * vars.DHNKB[j] / DELTT);
                        dwc[_is] = (QH2OL1 * (vars.X[(_is + 1), j] - vars.X[_is, j]) - DELC2 + DELC1) / vars.DHNKB[j];
                        DELC1 = DELC2;
                    }
                    // Layer 3 takes in the load BSL2Q and loses QH1OL1 times its content, instead
                    // of exchanging flow with a neighbour.
                    DELC2 = Math.Min(dc[4], dc[3]);
                    DELC2 = Math.Min(DELC2, BSL2Q - QH1OL1 * vars.X[3, j] + DELC1 + vars.X[3, j] * vars.DHNKB[j] / DELTT);
                    dwc[3] = (BSL2Q - QH1OL1 * vars.X[3, j] - DELC2 + DELC1) / vars.DHNKB[j];
                    DELC1 = DELC2;

                    // From layer 4 on, flow QH2OL2 carries content down from layer is-1.
                    for (int _is = 4; _is <= 9; _is++)   //do 35 is=5,10
                    {
                        DELC2 = Math.Min(dc[(_is + 1)], dc[_is]);
                        DELC2 = Math.Min(DELC2, QH2OL2 * (vars.X[(_is - 1), j] - vars.X[_is, j]) + DELC1 + vars.X[_is, j] * vars.DHNKB[j] / DELTT);
                        dwc[_is] = (QH2OL2 * (vars.X[(_is - 1), j] - vars.X[_is, j]) - DELC2 + DELC1) / vars.DHNKB[j];
                        DELC1 = DELC2;
                    }

                    for (int _is = 0; _is <= 9; _is++)   //do 36 is=1,10
                        vars.X[_is, j] = Math.Max(vars.X[_is, j] + dwc[_is] * DELTT, 0.0);
                    SX10 += vars.X[9, j];
                    SX1 += vars.X[0, j];
                }
                // Dividing by IROK averages the last layer over the substeps.
                double SXM10M3D = SX10 / System.Convert.ToDouble(IROK) * QH2OL2 * vars.ANACHB[j] * 1440.0;
                vars.TSCNK[j] = vars.FAKTSC[j] * SXM10M3D;
                vars.TSNNK[j] = vars.FAKTSN[j] * SXM10M3D;
                vars.TSPNK[j] = vars.FAKTSP[j] * SXM10M3D;
                vars.B[5] = (SX1 / System.Convert.ToDouble(IROK)) * QH2OL1 * vars.ANACHB[j] * 1440.0;
                vars.TSCAB[j] = vars.FAKTSC[j] * vars.B[5];
                vars.TSNAB[j] = vars.FAKTSN[j] * vars.B[5];
                vars.TSPAB[j] = vars.FAKTSP[j] * vars.B[5];
            }
        }
    }
}
