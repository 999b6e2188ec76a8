/*
 * Lists the combined-sewer structure types as int codes, where 0 to 6 show up in property browsers
 * and every later code is hidden from them by Browsable(false).
 */
namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Structure type codes are fixed from zero to six.
    /// </summary>
    public enum MischwasserbauwerktypKind : int
    {
        /// <summary>
        /// An unset field or default(MischwasserbauwerktypKind) reads as DBH, since DBH is zero.
        /// </summary>
        DBH = 0,
        DBN = 1,
        SKUE = 2,
        SKOE = 3,
        FBH = 4,
        FBN = 5,
        RUE = 6,
        [System.ComponentModel.Browsable(false)]
        KLAERANL = 7,
        [System.ComponentModel.Browsable(false)]
        DREHKOLBEN = 8,
        /// <summary>
        /// Codes 9 and 10 have no name; casting either one to this type gives an unnamed value for
        /// which Enum.IsDefined returns false.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        REB = 11,
        [System.ComponentModel.Browsable(false)]
        QB = 12,
        [System.ComponentModel.Browsable(false)]
        DR = 13,
        [System.ComponentModel.Browsable(false)]
        Qd = 14,
        [System.ComponentModel.Browsable(false)]
        ZRB = 15,
        [System.ComponentModel.Browsable(false)]
        Qzu = 16,
        /// <summary>
        /// Code 17 is likewise unnamed, lying between Qzu at 16 and Drosselschuetz at 18.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Drosselschuetz = 18,
        [System.ComponentModel.Browsable(false)]
        Fremdwasserabschlag = 19,
        [System.ComponentModel.Browsable(false)]
        Pumpwerk = 20,
        [System.ComponentModel.Browsable(false)]
        Speicher = 21,
        [System.ComponentModel.Browsable(false)]
        Fallschacht = 22,
        [System.ComponentModel.Browsable(false)]
        UeberlaufHaltung = 23,
        [System.ComponentModel.Browsable(false)]
        Becken = 24,
        [System.ComponentModel.Browsable(false)]
        Schlammfang = 25,
        [System.ComponentModel.Browsable(false)]
        Ueberlauf = 26,
        [System.ComponentModel.Browsable(false)]
        Entlastung = 27,
        [System.ComponentModel.Browsable(false)]
        Schmutzwassertank = 28,
        [System.ComponentModel.Browsable(false)]
        Schmutzwasserteich = 29,
        /// <summary>
        /// Codes jump from 29 to 37, leaving 30 to 36 without a name.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        rueckhaltebecken = 37
    }
}
