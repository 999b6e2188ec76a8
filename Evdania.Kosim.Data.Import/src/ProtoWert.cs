/*
 * Two-member enum, gesetzt_auf and berechnet, with underlying values 0 and 1.
 */
namespace Evdania.Kosim.Data.Import
{
    public enum ProtoWert
    {
        gesetzt_auf,
        berechnet
    }
}
