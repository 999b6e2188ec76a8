using System;

namespace evdania.Gesim.Core
{
    class Ntb
    {
        /// <summary>
        /// Nitrification for stage j: splits the available nitrogen into organic effluent N,
        /// effluent NE and oxidised NOX, in that order. Each shortage clips NOX to zero and leaves
        /// the later shares only the N that is left.
        /// </summary>
        public static void Calc(Vars vars, int j)
        {
            double NESUM = 0.0;

            vars.NOX[j] = vars.B[2] + vars.B[4] - vars.NUS[j];

            if (vars.NOX[j] < 0.0)
            {
                vars.NOX[j] = 0.0;
                vars.NE = 0.0;
                vars.ORGNE = 0.0;
                vars.USN[j] = 0.0;
                Meldungen.Add(Properties.Resources.MsgTypWarnung, Properties.Resources.WarnKeineNitrifStoffe);
                return;
            }
            vars.ORGNE = vars.ORGNEC[j] * vars.Q / 1000.0;
            vars.NOX[j] -= vars.ORGNE;
            // There is not enough N for the organic effluent share, so all available N is put into
            // ORGNE.
            if (vars.NOX[j] < 0.0)
            {
                vars.NE = 0.0;
                vars.ORGNE = vars.B[2] + vars.B[4] - vars.NUS[j];
                vars.NOX[j] = 0.0;
                vars.USN[j] = 0.0;
                return;
            }

            double DEM = vars.HKS[j] + (vars.TSN[j] * (1 - vars.VOLFAK[j]) / 0.15 * (vars.MYMAXN[j] - vars.STERBR[j]) * vars.FN[j] - vars.NOX[j]) * 1000.0 / vars.Q;
            double DEP = (vars.HKS[j] * vars.NOX[j] + vars.TSN[j] * (1.0 - vars.VOLFAK[j]) / 0.15 * vars.STERBR[j] * vars.FN[j] * vars.HKS[j]) * 1000.0 / vars.Q;

            // NESUM is the positive root of x² + DEM·x − DEP = 0.
            NESUM = -1.0 * DEM / 2.0 + Math.Sqrt(Math.Pow(DEM / 2.0, 2.0) + DEP);
            vars.NE = NESUM * vars.Q / 1000.0;
            vars.NOX[j] -= vars.NE;
            if (vars.NOX[j] < 0.0)
            {
                vars.NOX[j] = 0.0;
                vars.USN[j] = 0.0;
                // ORGNE keeps its organic share, and NE receives the rest of the available N.
                vars.NE = vars.B[2] + vars.B[4] - vars.NUS[j] - vars.ORGNE;
            }
            vars.USN[j] = 0.15 * vars.NOX[j];
        }

    }
}
