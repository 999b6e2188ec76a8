/*
 * Pairs a list container with node records that each hold one integer id, both fields visible only
 * inside the assembly.
 */
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Inventory
{
    public class Fließwegebene
    {
        internal List<FließwegKnotenInfo> liste;

        public Fließwegebene()
        {
            // Starts empty rather than null, so code in the assembly can add entries at once.
            liste = new List<FließwegKnotenInfo>();
        }
    }

    public class FließwegKnotenInfo
    {
        internal int id;

        public FließwegKnotenInfo(int idKnoten)
        {
            id = idKnoten;
        }
    }
}
