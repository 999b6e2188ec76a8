/*
 * Subtracts one hundredth of B[0] from B[3]. A negative result is set to zero and a warning is
 * recorded.
 */
namespace evdania.Gesim.Core
{
    class Pfb1
    {
        public static void Calc(Vars vars)            //@GESIM,Pfb1,1
        {
            vars.B[3] -= (vars.B[0] / 100.0);
            if (vars.B[3] < 0.0)
            {
                vars.B[3] = 0.0;
                Meldungen.Add(Properties.Resources.MsgTypWarnung, Properties.Resources.P_BSBVerhaeltnisZuKlein);
            }
        }

    }
}
