namespace Evdania.Kosim.Data.Inventory
{
    public enum FeldKind
    {
        /// <summary>
        /// Values are grouped in blocks: 1000 onward for the MWB fields, 1100 onward for the RRB
        /// fields.
        /// </summary>
        MWB_LAENGE = 1000, // 0x000003E8
        MWB_BREITE = 1001, // 0x000003E9
        MWB_TIEFE = 1002, // 0x000003EA
        MWB_VOLUMEN = 1003, // 0x000003EB
        MWB_DROSSELLEISTUNG = 1004, // 0x000003EC
        MWB_DURCHMESSERDROSSEL = 1005, // 0x000003ED
        MWB_DROSSELBEIWERT = 1006, // 0x000003EE
        MWB_MISCHVERHAELTNIS = 1020, // 0x000003FC
        RRB_LAENGE = 1100, // 0x0000044C
        RRB_BREITE = 1101, // 0x0000044D
        RRB_TIEFE = 1102, // 0x0000044E
        RRB_VOLUMEN = 1103, // 0x0000044F
        /// <summary>
        /// RRB throttle fields use 1110 for the first throttle and 1120 for the second, leaving
        /// room between blocks.
        /// </summary>
        RRB_DROSSELLEISTUNG1 = 1110, // 0x00000456
        RRB_DURCHMESSERDROSSEL1 = 1111, // 0x00000457
        RRB_DROSSELBEIWERT1 = 1112, // 0x00000458
        RRB_DROSSELLEISTUNG2 = 1120, // 0x00000460
        RRB_DURCHMESSERDROSSEL2 = 1121, // 0x00000461
        RRB_DROSSELBEIWERT2 = 1122, // 0x00000462
        /// <summary>
        /// 10000 sits far outside both blocks so it cannot collide with a field code.
        /// </summary>
        UNDEFINIERT = 10000, // 0x00002710
    }
}
