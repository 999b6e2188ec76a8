/*
 * Holds running balance sums for one SG: the constructor seeds the three SF values and
 * AddiereValues adds further amounts to them, while the three C values stay zero.
 */
using System;

namespace Evdania.Kosim.Data.Process
{
  public class SG_Bilanz
  {
    public String SG { get; set; }
    public Double SFRbefestigt { get; set; }
    public Double SFRgesamt { get; set; }
    public Double SFT { get; set; }

    public Double CRbefestigt { get; set; }
    public Double CRgesamt { get; set; }
    public Double CT { get; set; }

    public SG_Bilanz ()
    {    
    }

    public SG_Bilanz (String sg, Double sfrBef, Double sfrGes, Double sft)
    {
      CRbefestigt = CRgesamt = CT = 0;

      SG = sg;
      SFRbefestigt = sfrBef;
      SFRgesamt = sfrGes;
      SFT = sft;
    }

    /// <summary>
    /// Adds each argument onto its running total and leaves SG unchanged; for example, SFT 2.5 plus
    /// 1.0 gives 3.5.
    /// </summary>
    public void AddiereValues (Double sfrBef, Double sfrGes, Double sft)
    {
      SFRbefestigt += sfrBef;
      SFRgesamt += sfrGes;
      SFT += sft;
    }
  }
}
