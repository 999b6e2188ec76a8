/*
 * Enumerates process kinds; zero, Nicht_definiert, is the default value.
 */
namespace Evdania.Kosim.Data.Process
{
    public enum Processtyp
    {
        Nicht_definiert = 0,
        LFZ = 1,
        MJW = 2,
        Jahr = 3
    }
}
