/*
 * Four kinds, backed by int and numbered consecutively from 0 to 3.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum TypAblaufleistungRegenwasserbehandlungKind : int
    {
        LiterProSekunde = 0,
        gesteuertDurch = 1,
        LiterProSekundeM2 = 2,
        NachRegenendeEntleeren = 3
    }
}
