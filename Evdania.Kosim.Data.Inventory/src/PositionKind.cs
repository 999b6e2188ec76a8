/*
 * Gives positions as int codes, with Top to Bottom (0 to 3) shown in property browsers and the
 * later codes hidden.
 */
namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Zero means Top.
    /// </summary>
    public enum PositionKind : int
    {
        Top = 0,
        Left = 1,
        Right = 2,
        Bottom = 3,
        [System.ComponentModel.Browsable(false)]
        SONSTIGES = 4,
        [System.ComponentModel.Browsable(false)]
        lateral = 5,
        [System.ComponentModel.Browsable(false)]
        lateral2 = 6,
        [System.ComponentModel.Browsable(false)]
        vertical = 7,
        [System.ComponentModel.Browsable(false)]
        vertical2 = 8,
        /// <summary>
        /// Code 9 is unused, so Koordinatensystem is 10.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Koordinatensystem = 10,
        /// <summary>
        /// None is 11, not zero, so an unset position is Top.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        None = 11
    }
}
