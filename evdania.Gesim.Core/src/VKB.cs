using System;

namespace evdania.Gesim.Core
{
  /// <summary>
  /// Primary clarifier step: removes a share of each load, mixes the inflow into the tank volume
  /// and splits off flow above capacity.
  /// </summary>
  internal class VKB
  {
    /// <summary>
    /// Works on vars.B and vars.Q in place, so later stages see the reduced and capped values.
    /// </summary>
    public static void Calc( Vars vars)
    {
      const int NSTOFF = 6;
      var frackb = new double[NSTOFF];
     
      for (int m = 0; m < vars.NVORKB; m++)
      {
        //REDUKTION DER INHALTSSTOFFE IN DEN VORKLÄRBECKEN
        double qb1 = vars.VVORKB[m] / (vars.Q / 24.0); // Aufenthaltszeit in Stunden
        // Below half an hour of residence the substances at index 2 to 4 are not removed at all.
        if (qb1 < 0.5)
        {
          frackb[2] = 0.0;
          frackb[3] = 0.0;
          frackb[4] = 0.0;
        }
        else
        {
          frackb[2] = 0.1;
          frackb[3] = 0.11;
          frackb[4] = 0.10;
        }
        // Capped at 0.33 once qb1 reaches about 2.14 h; for example 1 h gives 0.25.
        frackb[0] = Math.Min(0.18 + 0.07 * qb1, 0.33);
        frackb[1] = Math.Min(0.18 + 0.07 * qb1, 0.33);
        // Twice the rate of index 0 and 1, capped at 0.64; for example 1 h gives 0.50.
        frackb[5] = Math.Min(0.36 + 0.14 * qb1, 0.64);
        for( int i =0; i< NSTOFF; i ++)
        {
          vars.B[i] = vars.B[i] * (1.0 - frackb[i]);
        }

        // NEUE KONZENTRATIONEN IM KB
        for( int i =0; i< NSTOFF; i ++)
        {
          // Volume-weighted mix of the old tank content with the inflow of one step DT.
          vars.CVORKB[i,m] = (vars.VVORKB[m] * vars.CVORKB[i,m] + vars.B[i] * vars.DT) / (vars.VVORKB[m] + vars.Q * vars.DT);
          vars.B[i] = vars.CVORKB[i,m] * vars.Q;
          vars.BUE[i] = 0.0;
        }

        vars.QUE = 0.0;
        // QVORKB is per minute, so times 1440 it is the per-day capacity that Q is measured
        // against.
        if (vars.Q > vars.QVORKB[m] * 1440.0)
        {
          vars.QUE = vars.Q - vars.QVORKB[m] * 1440.0;
          vars.Q = vars.QVORKB[m] * 1440.0;
          for( int i =0; i< NSTOFF; i ++)
          {
            // Q is already capped at this point, so the divisor uses the capacity plus the
            // overflow flow.
            vars.BUE[i] = vars.QUE * vars.B[i] / (vars.Q + vars.QUE);
            vars.B[i] = vars.B[i] - vars.BUE[i];
            vars.BUEB[i,0] += vars.BUE[i] * vars.DT;
          }

          vars.QUEB[0] += (vars.QUE * vars.DT);
        }
      }  // ENDE DO 200 M = 1,NVORKB
    }
  }
}
