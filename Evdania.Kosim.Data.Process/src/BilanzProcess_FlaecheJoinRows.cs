/*
 * Two plain holder classes bundle typed KosimProcess rows into one object, three rows or two; they
 * only hold references, and unset properties stay null.
 */
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    public class FlaecheBilanzJoinRow
    {
        public KosimProcess.FlaecheBestandRow RowFB { get; set; }
        public KosimProcess.FlaecheProzessLFZRow RowFLFZ { get; set; }
        public KosimProcess.FlaecheProzessMJWRow RowFMJW { get; set; }
    }

    public class FlaecheBilanzSGJoinRow
    {
        public KosimProcess.FlaecheProzessSGLFZRow RowLFZ { get; set; }
        public KosimProcess.FlaecheProzessSGMJWRow RowMJW { get; set; }
    }
}
