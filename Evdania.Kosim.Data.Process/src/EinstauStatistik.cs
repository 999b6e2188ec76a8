/*
 * Ranks the stored overflow (Einstau) events of one calculation run and simulation type per
 * structure and gives each ranked event a return period. It then fits a straight line of event
 * volume over the log of that period and writes the fit and derived values back through
 * ProcessManager. CalculateStatistik is the entry point: it sets the run, the simulation type and
 * the simulated span in years, and collects the distinct structure IDs. For each structure it sets
 * the per-type fields that Calculate then reads. Structure types not listed in its switch get no
 * statistics.
 */
using System;
using System.Collections;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
public class EinstauStatistik
{
    /// <summary>
    /// Distinct structure IDs with events in the current run, filled by GetBuildingIDs in ascending
    /// order.
    /// </summary>
    private ArrayList alIDs;
    private Simulationstyp simtype;
    private int idRL;
    /// <summary>
    /// Simulated span in years; used both for the number of ranked events and in every return
    /// period.
    /// </summary>
    private float sNumberOfYears;
    /// <summary>
    /// Per-structure state: assigned in the loop of CalculateStatistik right before each Calculate
    /// call and read there, so it must be set first.
    /// </summary>
    private KosimObjekt.Objekttyp oTyp;
    private bool limitEinstauanzahl;
    private bool sortMWB;

    public EinstauStatistik()
    {

    }

    public void CalculateStatistik(
        ref KosimProcess dsKosimProcess,
        int idRL,
        Simulationstyp simtype)
    {
        this.simtype = simtype;
        this.idRL = idRL;
        // Years and IDs must be set before the loop because Calculate and GetCountEinstau read
        // them from the fields.
        CalculateNumberOfYears(ref dsKosimProcess);
        GetBuildingIDs(ref dsKosimProcess);

        foreach (int myIDBauwerk in alIDs)
        {
            // Defaults for most types: every event of the structure is ranked, in order of its
            // start.
            limitEinstauanzahl = false;
            sortMWB = true;
            oTyp = KosimSystem.GetTyp(ref dsKosimProcess, myIDBauwerk);

            switch (oTyp)
            {
                // Basin-like types keep at most the count from GetCountEinstau and rank the
                // largest volume first.
                case KosimObjekt.Objekttyp.MULDE:
                    limitEinstauanzahl = true;
                    sortMWB = false;
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    limitEinstauanzahl = true;
                    sortMWB = false;
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    limitEinstauanzahl = true;
                    sortMWB = false;
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_HAUPTSCHLUSS:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_NEBENSCHLUSS:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                case KosimObjekt.Objekttyp.REGENUEBERLAUF:
                    Calculate(ref dsKosimProcess, myIDBauwerk);
                    break;
                // Treatment structures rank by duration, longest first, and pass RWB so Calculate
                // also stores the duration of the first event with a return period above one.
                case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                    limitEinstauanzahl = true;
                    Calculate(ref dsKosimProcess, myIDBauwerk, true);
                    break;
            } // switch
        } // foreach
    }

    private void GetBuildingIDs(
        ref KosimProcess dsKosimProcess)
    {
        alIDs = new System.Collections.ArrayList();
        String Filter = "";
        String sort = "";

        Filter += "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
        Filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";

        sort = "IDBauwerk";

        DataView dv = new DataView((DataTable) dsKosimProcess.Einstau, Filter, sort, DataViewRowState.CurrentRows);

        int lastIDBW = -1;

        // Rows come sorted by IDBauwerk, so comparing with the previous ID is enough to skip
        // duplicates.
        foreach (DataRowView dr in dv)
        {
            if (lastIDBW != (int) dr["IDBauwerk"])
            {
                lastIDBW=(int)dr["IDBauwerk"];
                alIDs.Add(lastIDBW);
            }
        }
    }

    private void CalculateNumberOfYears(
        ref KosimProcess dsKosimProcess)
    {
        DateTime dSim = Simulationsgrunddaten.GetSimulationsbeginn(ref dsKosimProcess, simtype);
        DateTime dSimEnd = Simulationsgrunddaten.GetSimulationsende(ref dsKosimProcess, simtype);
        TimeSpan ts = dSimEnd - dSim;
        // Only whole days count; 3652 days, for example, give about 10.005 years.
        sNumberOfYears= ts.Days / 365.0f;
    }

    private void Calculate(
        ref KosimProcess dsKosimProcess, 
        int idBW,
        bool RWB=false)
    {
        int iCount = 0;
        float Sumlnt = 0.0f;
        float SumV = 0.0f;
        float SumlntV = 0.0f;
        float Sumlnt2 = 0.0f;
        float SumV2 = 0.0f;

        float korr = 0.0f;
        float A = 0.0f;
        float B = 0.0f;

        // Target number of ranked events before the type rules are applied.
        iCount = GetCountEinstau(ref dsKosimProcess, sNumberOfYears, idBW);

        String Filter = "";
        String sort = "";
        Filter += "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
        Filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
        Filter += " AND (IDBauwerk = '" + idBW.ToString() + "')";

        if (RWB)
        {
            sort = "Zeitraum DESC";
        }
        else
        {
            if (sortMWB)
            {
                sort = "Beginn";
            }
            else
            {
                sort = "MaximalesEinstauvolumenUe DESC";
            }
        }

        DataRow[] drv = dsKosimProcess.Einstau.Select(Filter, sort, DataViewRowState.CurrentRows);

        // Unlimited types rank every selected event; limited types take the target, but never more
        // events than exist.
        if (!limitEinstauanzahl)
        {
            iCount = drv.Length;
        }
        else
        {
            if (iCount > drv.Length)
            {
                iCount=drv.Length;
            }
        }
        int i = 0;

        foreach (DataRow einstau in drv)
        {
            i++;
            // Rows past iCount get no rank, period or log value in this pass.
            if (i > iCount)
            {
                break;
            }
            einstau["Rang"]=i;
            einstau["visible"] = true;
            // Return period T = (n+1)/i · years/n for rank i; for 10 years and n = 27 the top
            // event gets 28/1·10/27 ≈ 10.37 years and the last one 28/27·10/27 ≈ 0.38 years.
            einstau["Wiederkehrzeit"] = (((double) iCount + 1) / ((double) i - 0)) * sNumberOfYears / iCount;
            einstau["Haeufigkeit"] = 1 / (float) einstau["Wiederkehrzeit"];
            einstau["LnT"] = Math.Log((float) einstau["Wiederkehrzeit"]);

            // Running sums for the least-squares fit of volume V against ln T.
            Sumlnt += (float) einstau["LnT"];
            SumV += (float) einstau["MaximalesEinstauvolumenUe"];
            SumlntV += (float)einstau["LnT"] * (float)einstau["MaximalesEinstauvolumenUe"];
            Sumlnt2 += (float) einstau["LnT"] * (float) einstau["LnT"];
            SumV2 += (float) einstau["MaximalesEinstauvolumenUe"] * (float) einstau["MaximalesEinstauvolumenUe"];
        }

        if (iCount > 0)
        {
            // Pearson correlation r = Sxy / sqrt(Sxx·Syy); when either spread is zero r is 0, and
            // only values above 1 are clipped. The square r² is what gets stored.
            float Z = SumlntV - ((1.0f / (float)iCount) * Sumlnt * SumV);
            float N = (float)Math.Sqrt(Sumlnt2 - ((1.0f / (float)iCount) * (Sumlnt * Sumlnt)));
            float P = (float)Math.Sqrt(SumV2 - ((1.0f / (float)iCount) * (SumV * SumV)));

            if (!(N == 0.0f) & !(P == 0.0f))
            {
                korr = (Z / (N * P));
            }
            else
            {
                korr = 0.0f;
            }

            if (korr > 1.0f)
            {
                korr = 1.0f;
            }
        }
        else
        {
            korr = 0.0f;
        }

        ProcessManager.SetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, idBW, oTyp, korr * korr);

        //B
        if (iCount > 0)
        {
            // Slope A = Sxy/Sxx and intercept B = (ΣV − A·ΣlnT)/n, so V ≈ A·ln T + B; with zero
            // spread in ln T the slope is 0 and B becomes the mean volume.
            float N = (Sumlnt2 - (1.0f / (float)iCount) * (Sumlnt * Sumlnt));
            if (N != 0)
            {
                A = ((SumlntV - ((1.0f / (float)iCount) * Sumlnt * SumV)) / N);
            }
            else
            {
                A = 0.0f;
            }

            B = (1.0f / (float)iCount) * (SumV - (A * Sumlnt));
        }
        else
        {
            A = 0.0f;
            B = 0.0f;
        }

        ProcessManager.SetARegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, oTyp, A);
        ProcessManager.SetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, idBW, oTyp, B);

        KosimProcess.EinstauRow drWkz1 = Einstau.GetRowOfFirstWkzGreaterThen1(ref dsKosimProcess, simtype, idRL, idBW);
        // Writes the fitted volume for each row in ranked order; the loop stops at the first row
        // whose visible flag is false.
        foreach(DataRow einstau in drv)
        {
            if (RWB)
            {
                // The as-cast gives null for rows that are not EinstauRow, so those are passed
                // over; the matching row's Zeitraum is divided by 60 before storing.
                KosimProcess.EinstauRow ES = einstau as KosimProcess.EinstauRow;
                if (ES != null && einstau == drWkz1) 
                {
                    ProcessManager.SetRWBTein1(ref dsKosimProcess, simtype, idRL, idBW, oTyp, ES.Zeitraum / 60.0f);
                }
            }

            if (!(bool)einstau["visible"])
            {
                break;
            }

            einstau["VolRegression"]=(A*(float)einstau["LnT"])+B;
        }

        float myVvorh = ProcessManager.GetVvorh(ref dsKosimProcess, simtype, idRL, idBW, oTyp);
        float myNerf = ProcessManager.GetNerf(ref dsKosimProcess, simtype, idRL, idBW, oTyp);
        // Required volume at the required frequency: T = 1/Nerf and V = A·ln T + B; for A = 100, B
        // = 50 and Nerf = 0.2 this gives 100·ln 5 + 50 ≈ 211.
        float myVerf = (myNerf != 0) ? (A * (float)Math.Log(1.0f / myNerf) + B) : 0.0f;
        // Inverse of the line: the existing volume gives T = exp((Vvorh − B)/A) and then the
        // frequency 1/T; for Vvorh = 280 with the same line, T ≈ 9.97 and Nvorh ≈ 0.1.
        float myNvorh = (A != 0) ? 
                        (float) Math.Exp(((myVvorh - B) / A)) : 
                        0.0f;
        if (myNvorh != 0)
        {
            myNvorh = 1.0f / myNvorh;
        }
        ProcessManager.SetVerf(ref dsKosimProcess, simtype, idRL, idBW, oTyp, ref myVerf);
        ProcessManager.SetNvorh(ref dsKosimProcess, simtype, idRL, idBW, oTyp, ref myNvorh);
    } // Calculate

    private int GetCountEinstau(
        ref KosimProcess dsKosimProcess, 
        float sNumberOfYears, 
        int idBW)
    {
        int iCount;
        // About 2.7 events per year, rounded: 10 years give 27, while spans below one year use 3.
        if (sNumberOfYears >= 1.0f)
        {
            iCount = (int) Math.Round(2.7 * sNumberOfYears, 0);
        }
        else
        {
            iCount = 3;
        }
        return iCount;
    }
}

}
