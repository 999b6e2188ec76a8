
/*
 * Sets up a fixed sequence of names for BaseSorter. The constructor runs the base constructor
 * first and then assigns SortOrder, so this array replaces anything the base constructor may have
 * stored there.
 */
namespace Evdania.Kosim.View
{
   internal class A102Sort : BaseSorter
   {
      #region Construction
      public A102Sort()
         : base()
      {
         // The array has 36 entries. Compared with A128Sort, it puts HNA third instead of after
         // CSB, adds BRAFS, AbgeminderteFlaeche and the two WGA entries, and has no DmalI.
         SortOrder = new string[]
			{
				"Bezeichnung",
				"Mischwasserbauwerktyp",
            "HNA", 
            "Au", 
            "AbmindFaktorFD", 
            "BRAFS", 
            "AbgeminderteFlaeche", 
            "FliesszeitMax", 
            "NeigungMitt", 
            "Qm", 
            "Qt24", 
            "Qtx", 
            "Qrt24", 
            "Qf24", 
            "CSB", 
            "AFSRW", 
            "MNQ", 
            "MNQOhneBeruecksichtigung", 
            "Qr", 
            "CsbEntlKonzentration", 
            "Entlastungsrate", 
            "SpeichervolumenSpezifisch", 
            "GesamtvolumenErforderlich", 
            "Vsmin", 
            "Zuschlag", 
            "VolumenAnrechenbar", 
            "VolumenErforderlich", 
            "VolumenVorhanden", 
            "GewaehltesVolumen", 
            "GewaehltesVolumenAlsVorhandenesEintragen", 
            "Entlastungsfracht", 
            "EntlastungsfrachtAFS", 
            "ModelSpezStoffaustragWGA", 
            "StoffaustragKaAblaufAFS", 
            "StoffaustragGesamtAFS", 
            "GesamtStoffaustragWGA"
			};
      }
      #endregion
   }
}
