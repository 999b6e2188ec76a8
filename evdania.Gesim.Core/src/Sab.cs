/*
 * For stage j, takes XC as the smaller root DW minus the square root of DW² - 8.33·B[0]/(FC·TSC),
 * then derives USC, OVC and NUS from XC in that order.
 */
using System;

namespace evdania.Gesim.Core
{
    class Sab
    {
        public static void Calc(Vars vars, int j)//@GESIM,Sab,1
        {
            double DW = 0.555 + 4.167 * (vars.AHELP[j] * vars.B[0] / (vars.FC[j] * vars.TSC[j]));
            vars.XC[j] = DW - Math.Pow(Math.Pow(DW, 2.0) - 8.33 * vars.B[0] / (vars.FC[j] * vars.TSC[j]), 0.5);
            vars.USC[j] = 0.6 * vars.AHELP[j] * vars.B[0] - 0.072 * vars.XC[j] * vars.TSC[j] * vars.FC[j];
            vars.OVC[j] = 0.5 * vars.ETAC[j] * vars.B[0] + 0.24 * vars.XC[j] * vars.TSC[j] * vars.FC[j];
            vars.NUS[j] = 0.12 * vars.XC[j] * vars.USC[j];
        }

    }
}
