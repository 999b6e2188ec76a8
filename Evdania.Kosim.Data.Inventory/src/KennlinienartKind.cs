/*
 * Kinds backed by int with explicit, non-contiguous numbers, so each name keeps its number
 * whatever the declaration order.
 */
namespace Evdania.Kosim.Data.Inventory
{
    public enum KennlinienartKind : int
    {
        Volumen = 0,
        Drossel = 1,
        Beckenueberlauf = 2,
        Klaerueberlauf = 3,
        Ueberlauf = 4,
        Ablauf = 5,
        Versickerung = 6,
        OhneTyp = 7,
        /// <summary>
        /// The numbering skips 8, 10 and 13, so casting those ints gives no named member.
        /// </summary>
        Drossel2 = 9,
        Einstau = 11,
        Pumpe = 12,
        ZFunktion = 14,
        Wasserflaeche = 15,
        VolumenBecken = 30,
        VolumenEinstauobjekte = 31,
        SteuerungDrossel = 50,
        SteuerungDrossel2 = 51,
        /// <summary>
        /// Members 55 to 60 carry Browsable(false), which hides them from property browsers while
        /// they stay valid values.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        STRU = 55,
        [System.ComponentModel.Browsable(false)]
        RUECKSTAUUEBERSTAU = 56,
        [System.ComponentModel.Browsable(false)]
        HOCHWASSERUEBERLAUF = 57,
        [System.ComponentModel.Browsable(false)]
        B800RB = 58,
        [System.ComponentModel.Browsable(false)]
        B800VB = 59,
        [System.ComponentModel.Browsable(false)]
        SCHMUTZRETENTIONSRAUM = 60
    }
}
