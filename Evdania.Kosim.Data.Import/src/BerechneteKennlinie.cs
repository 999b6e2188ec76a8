/*
 * Splits three dollar-separated curve strings of a tbl_bwkRow into arrays of row objects for the
 * computed curve, the Qd curve and the volume curve. Each parsed row is also written to
 * momentManager.sw as a fixed-width table as it is read. Parse first sets all three arrays to
 * null, so a field that is DBNull or empty leaves its array null. The first-row accessors and the
 * two last-row flags read only berKL, so they rely on Parse having built that array.
 */
using System;
using System.Linq;

namespace Evdania.Kosim.Data.Import
{
    /// <summary>
    /// One row of the computed curve; Parse fills every property here except message.
    /// </summary>
    class BerechneteKennlinie
    {
        public double h { get; set; }
        public double Qd { get; set; }
        public double Qku { get; set; }
        public double Qbu { get; set; }
        public double Vbek { get; set; }
        public double VKan { get; set; }
        public double h_oben { get; set; }
        public double message { get; set; }
    }

    class QdKennlinie
    {
        public double h { get; set; }
        public double Qd { get; set; }
    }

    class VolumenKennlinie
    {
        public double h { get; set; }
        public double Vbek { get; set; }
        public double VKan { get; set; }
    }

    class MomentKennlinie
    {
        public BerechneteKennlinie[] berKL { get; set; }
        public QdKennlinie[] qdKL { get; set; }
        public VolumenKennlinie[] volKL { get; set; }

        /// <summary>
        /// Returns the first row's value, or 0 when berKL has no rows, e.g. when the string splits
        /// into fewer than ten entries.
        /// </summary>
        public double Qd
        {
            get
            {
                if (berKL.Length == 0) return 0;
                return berKL[0].Qd;
            }
        }

        /// <summary>
        /// Qbu, Qku, Vbek and VKan below follow the same first-row rule as Qd.
        /// </summary>
        public double Qbu
        {
            get
            {
                if (berKL.Length == 0) return 0;
                return berKL[0].Qbu;
            }
        }

        public double Qku
        {
            get
            {
                if (berKL.Length == 0) return 0;
                return berKL[0].Qku;
            }
        }

        public double Vbek
        {
            get
            {
                if (berKL.Length == 0) return 0;
                return berKL[0].Vbek;
            }
        }

        public double VKan
        {
            get
            {
                if (berKL.Length == 0) return 0;
                return berKL[0].VKan;
            }
        }

        /// <summary>
        /// True when the last row has Qku below 0.0001 and Qbu above that Qku, e.g. Qku 0 and Qbu
        /// 0.5 give true, while Qku 0 and Qbu 0 give false. It indexes the last row directly, so
        /// berKL must hold at least one row.
        /// </summary>
        public bool BueAlsKue
        {
            get
            {
                if ((berKL[berKL.Count() - 1].Qku < 0.0001)
                    && (berKL[berKL.Count() - 1].Qbu > berKL[berKL.Count() - 1].Qku)) return true;
                return false;
            }
        }

        /// <summary>
        /// Mirror of BueAlsKue on the last row: Qbu must be below 0.0001 and Qku must be greater
        /// than Qbu.
        /// </summary>
        public bool KueAlsBue
        {
            get
            {
                if ((berKL[berKL.Count() - 1].Qbu < 0.0001)
                    && (berKL[berKL.Count() - 1].Qku > berKL[berKL.Count() - 1].Qbu)) return true;
                return false;
            }
        }

        public void Parse(ImportMoment8Manager momentManager, Inventory.InventoryManager manager, Moment80DataSet.tbl_bwkRow item)
        {
            // A fixed format with '.' as decimal separator makes "1.5" parse as 1.5 whatever the
            // machine's culture is.
            var doubleFormat = new System.Globalization.NumberFormatInfo();
            doubleFormat.NumberDecimalSeparator = ".";
            doubleFormat.NumberGroupSeparator = ",";

            // Resetting here keeps curves from an earlier Parse call from surviving when a field
            // of this row is absent.
            berKL = null;
            qdKL = null;
            volKL = null;
            string[] subitems;

            // The Is...Null check comes first because a typed DataSet property throws on a DBNull
            // column instead of returning null.
            var tempMomentKennl = item.Iskl_kennlNull() ? null : item.kl_kennl;
            if (!string.IsNullOrEmpty(tempMomentKennl))
            {
                tempMomentKennl = tempMomentKennl.Trim();
                subitems = tempMomentKennl.Split('$');
                if (subitems.Length > 0)
                {
                    int count = subitems.Length;
                    // Rows come in blocks of nine entries; e.g. 19 entries give (19-1)/9 = 2 rows
                    // from blocks 0–8 and 9–17, and entry 18 is not read. Any incomplete trailing
                    // block is dropped, so the indexes read below stay inside the array.
                    berKL = new BerechneteKennlinie[(count - 1) / 9];
                    momentManager.sw.WriteLine("{0,-20} {1,-15} Kennlinien", Inventory.KosimObjekt.Objekttyp.KENNLINIE, item.bez + "_ber");
                    momentManager.sw.WriteLine("   {0,10} {1,10} {2,10} {3,10} {4,10} {5,10} {6,10}",
                        "h", "Qd", "Qku", "Qbu", "Vbek", "VKan", "h_oben");
                    for (int i = 0; i < (count - 1) / 9; i++)
                    {
                        berKL[i] = new BerechneteKennlinie();
                        // Offsets 1 to 5, 7 and 8 of each block become h, Qd, Qku, Qbu, Vbek, VKan
                        // and h_oben; offsets 0 and 6 are not read. Each value has its own try, so
                        // an empty or unparseable entry leaves that property at 0 and the rest of
                        // the row is still read.
                        try { if (subitems[i * 9 + 1].Length > 0) berKL[i].h = Convert.ToDouble(subitems[i * 9 + 1], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 2].Length > 0) berKL[i].Qd = Convert.ToDouble(subitems[i * 9 + 2], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 3].Length > 0) berKL[i].Qku = Convert.ToDouble(subitems[i * 9 + 3], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 4].Length > 0) berKL[i].Qbu = Convert.ToDouble(subitems[i * 9 + 4], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 5].Length > 0) berKL[i].Vbek = Convert.ToDouble(subitems[i * 9 + 5], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 7].Length > 0) berKL[i].VKan = Convert.ToDouble(subitems[i * 9 + 7], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 8].Length > 0) berKL[i].h_oben = Convert.ToDouble(subitems[i * 9 + 8], doubleFormat); }
                        catch (Exception) { }
                        // Echoes the parsed row with three decimals under the seven-column header
                        // written above.
                        momentManager.sw.WriteLine("   {0,10:0.000} {1,10:0.000} {2,10:0.000} {3,10:0.000} {4,10:0.000} {5,10:0.000} {6,10:0.000}",
                            berKL[i].h, berKL[i].Qd, berKL[i].Qku, berKL[i].Qbu, berKL[i].Vbek, berKL[i].VKan, berKL[i].h_oben);
                    }
                }
                else
                {
                    momentManager.Meldung(Inventory.KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, item.bez, "", "Bauwerk besitzt keine KL-Informationen");
                }
            }

            // The Qd curve uses the same nine-entry blocks but reads only offsets 1 and 2 as h and
            // Qd. Its table goes out under the "_Qd" name with zeros in the other columns, so all
            // three tables share one layout.
            tempMomentKennl = item.Isqd_kennlNull() ? null : item.qd_kennl;
            if (!string.IsNullOrEmpty(tempMomentKennl))
            {
                tempMomentKennl = tempMomentKennl.Trim();
                subitems = tempMomentKennl.Split('$');
                if (subitems.Length > 0)
                {
                    int count = subitems.Length;
                    qdKL = new QdKennlinie[(count - 1) / 9];
                    momentManager.sw.WriteLine("{0,-20} {1,-15} Kennlinien", Inventory.KosimObjekt.Objekttyp.KENNLINIE, item.bez + "_Qd");
                    momentManager.sw.WriteLine("   {0,10} {1,10} {2,10} {3,10} {4,10} {5,10} {6,10}",
                        "h", "Qd", "Qku", "Qbu", "Vbek", "VKan", "h_oben");
                    for (int i = 0; i < (count - 1) / 9; i++)
                    {
                        qdKL[i] = new QdKennlinie();
                        try { if (subitems[i * 9 + 1].Length > 0) qdKL[i].h = Convert.ToDouble(subitems[i * 9 + 1], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 2].Length > 0) qdKL[i].Qd = Convert.ToDouble(subitems[i * 9 + 2], doubleFormat); }
                        catch (Exception) { }
                        momentManager.sw.WriteLine("   {0,10:0.000} {1,10:0.000} {2,10:0.000} {3,10:0.000} {4,10:0.000} {5,10:0.000} {6,10:0.000}",
                            qdKL[i].h, qdKL[i].Qd, 0, 0, 0, 0, 0);
                    }
                }
            }

            // In the volume curve, offset 2 is stored as VKan, not Vbek, and printed in the VKan
            // column.
            tempMomentKennl = item.Isvbek_kennlNull() ? null : item.vbek_kennl;
            if (!string.IsNullOrEmpty(tempMomentKennl))
            {
                tempMomentKennl = tempMomentKennl.Trim();
                subitems = tempMomentKennl.Split('$');
                if (subitems.Length > 0)
                {
                    int count = subitems.Length;
                    volKL = new VolumenKennlinie[(count - 1) / 9];
                    momentManager.sw.WriteLine("{0,-20} {1,-15} Kennlinien", Inventory.KosimObjekt.Objekttyp.KENNLINIE, item.bez + "_Vol");
                    momentManager.sw.WriteLine("   {0,10} {1,10} {2,10} {3,10} {4,10} {5,10} {6,10}",
                        "h", "Qd", "Qku", "Qbu", "Vbek", "VKan", "h_oben");
                    for (int i = 0; i < (count - 1) / 9; i++)
                    {
                        volKL[i] = new VolumenKennlinie();
                        try { if (subitems[i * 9 + 1].Length > 0) volKL[i].h = Convert.ToDouble(subitems[i * 9 + 1], doubleFormat); }
                        catch (Exception) { }
                        try { if (subitems[i * 9 + 2].Length > 0) volKL[i].VKan = Convert.ToDouble(subitems[i * 9 + 2], doubleFormat); }
                        catch (Exception) { }
                        momentManager.sw.WriteLine("   {0,10:0.000} {1,10:0.000} {2,10:0.000} {3,10:0.000} {4,10:0.000} {5,10:0.000} {6,10:0.000}",
                            volKL[i].h, 0, 0, 0, 0, volKL[i].VKan, 0);
                    }
                }
            }
        }

    }
}
