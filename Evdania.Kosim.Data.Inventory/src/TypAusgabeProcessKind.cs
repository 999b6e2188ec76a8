/*
 * Bit flags where CSV plus Text gives 3 and keine means that no bit is set.
 */
using System;

namespace Evdania.Kosim.Data.Inventory
{
    [Flags]
    public enum TypAusgabeProcessKind : int
    {
        keine = 0,
        CSV = 1,
        Text = 2,
    }
}
