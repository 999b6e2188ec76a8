/*
 * For stage j, derives a ratio DW from STERBR, TN, VOLFAK, FN and MYMAXN and turns it into the NE
 * share. NOX then gets whatever is left of B[4]+B[2]-NUS[j] after ORGNE and NE, never less than
 * zero. USN, TSN and TSNNK follow from NOX in that order.
 */
using System;

namespace evdania.Gesim.Core
{
    class Ntb1
    {
        public static void Calc(Vars vars, int j)
        {
            double DONC = vars.TN[j] * (1 - vars.VOLFAK[j]);
            double DW = (vars.STERBR[j] + 1.0 / (DONC * vars.FN[j])) / vars.MYMAXN[j];
            // A negative DW is clipped to zero. A DW of 1 or more means nothing is nitrified.
            if (DW < 0.0) DW = 0.0;
            double DNG = DW < 1.0 ? vars.HKS[j] * DW / (1.0 - DW) : 0.0;
            vars.NE = DNG * vars.Q / 1000.0;
            vars.ORGNE = vars.ORGNEC[j] * vars.Q / 1000.0;
            if (DW >= 1.0) vars.NE = Math.Max((vars.B[4] + vars.B[2] - vars.NUS[j] - vars.ORGNE), 0.0);
            vars.NOX[j] = Math.Max((vars.B[4] + vars.B[2] - vars.NUS[j] - vars.ORGNE - vars.NE), 0.0);
            vars.USN[j] = 0.15 * vars.NOX[j];
            vars.TSN[j] = Math.Max(vars.USN[j] * vars.TN[j], 0.001);
            vars.TSNNK[j] = (1.0 + vars.FEEDR1[j]) * vars.Q * vars.TSN[j] / vars.VSUBST[j];
        }
    }
}
