/*
 * Names the ports of a network element as int codes 0 to 32 with no gaps; codes 0 to 6 appear in
 * property browsers and 7 onward are hidden by Browsable(false).
 */
namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Port codes are fixed from zero; Zulauf is the only inflow.
    /// </summary>
    public enum PortKind : int
    {
        Zulauf = 0,
        Ablauf = 1,
        Ablauf1 = 2,
        Ablauf2 = 3,
        Ueberlauf = 4,
        Beckenueberlauf = 5,
        Klaerueberlauf = 6,
        /// <summary>
        /// Browsable(false) only hides a member from property grids; code can still assign and
        /// store XPort and every later port.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        XPort = 7,
        [System.ComponentModel.Browsable(false)]
        kFrom = 8,
        [System.ComponentModel.Browsable(false)]
        kTo = 9,
        [System.ComponentModel.Browsable(false)]
        kFromUserDefinedResource1 = 10,
        [System.ComponentModel.Browsable(false)]
        kFromUserDefinedResource2 = 11,
        [System.ComponentModel.Browsable(false)]
        MassnahmePort = 12,
        [System.ComponentModel.Browsable(false)]
        NachweisPort = 13,
        /// <summary>
        /// Undefined is 14, not zero, so a port field that was never set holds Zulauf rather than
        /// Undefined.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Undefined = 14,
        [System.ComponentModel.Browsable(false)]
        Start = 15,
        [System.ComponentModel.Browsable(false)]
        Qab3 = 16,
        [System.ComponentModel.Browsable(false)]
        InputUnit1 = 17,
        [System.ComponentModel.Browsable(false)]
        OutputUnit1 = 18,
        [System.ComponentModel.Browsable(false)]
        FromPort = 19,
        [System.ComponentModel.Browsable(false)]
        StartPort = 20,
        [System.ComponentModel.Browsable(false)]
        EndPort = 21,
        [System.ComponentModel.Browsable(false)]
        KAB = 22,
        [System.ComponentModel.Browsable(false)]
        RGB = 23,
        [System.ComponentModel.Browsable(false)]
        RKB = 24,
        [System.ComponentModel.Browsable(false)]
        AbflussUnten = 25,
        [System.ComponentModel.Browsable(false)]
        UeberlaufOben = 26,
        [System.ComponentModel.Browsable(false)]
        Surface = 27,
        /// <summary>
        /// unknown at 28 is a separate value from Undefined at 14, so a check for one does not
        /// match the other.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        unknown = 28,
        [System.ComponentModel.Browsable(false)]
        Zufluss1 = 29,
        [System.ComponentModel.Browsable(false)]
        Zufluss2 = 30,
        [System.ComponentModel.Browsable(false)]
        Zufluss3 = 31,
        /// <summary>
        /// ToPort at 32 is the highest code, so the next free value for a new port is 33.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        ToPort = 32
    }
}
