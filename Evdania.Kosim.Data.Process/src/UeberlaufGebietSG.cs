/*
 * Holds one set of substance values that the overflow updates collect, per run or per year, before
 * copying them into table rows.
 */
namespace Evdania.Kosim.Data.Process
{
    public class UeberlaufGebietSG
    {
        public double CSB {get; set;}
        public double NGES {get; set;}
        public double P { get; set; }
        public double BSB { get; set;}
        public double NO3N {get; set;}
        public double ORGN {get; set;}
        public double NH4N { get; set;}
    }


}
