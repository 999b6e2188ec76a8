/*
 * Five kinds as int 0 to 4; only Tagesgang and Jahresgang stay visible in property browsers.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum PGanglinieTypKind : int
    {
        Tagesgang = 0,
        Jahresgang = 1,
        [System.ComponentModel.Browsable(false)]
        Profil = 2,
        [System.ComponentModel.Browsable(false)]
        Ganglinie = 3,
        [System.ComponentModel.Browsable(false)]
        Referenzganglinie = 4
    }
}
