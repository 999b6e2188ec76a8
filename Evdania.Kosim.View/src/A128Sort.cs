
/*
 * Gives BaseSorter the sequence for the A128 entries, assigned to SortOrder in the constructor
 * after the base constructor has run.
 */
namespace Evdania.Kosim.View
{
   internal class A128Sort : BaseSorter
   {
      #region Construction
      public A128Sort()
         : base()
      {
         // Unlike A102Sort, this list places HNA after CSB, inserts DmalI after NeigungMitt, and
         // puts Qf24 before QrT24.
         SortOrder = new string[]
			{
				"Bezeichnung",
				"Mischwasserbauwerktyp",
				"Au", 
				"AbmindFaktorFD", 
				"FliesszeitMax", 
				"NeigungMitt", 
				"DmalI", 
				"Qm", 
				"Qt24", 
				"Qtx", 
				"Qf24", 
				"QrT24", 
				"CSB", 
				"HNA", 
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
				"StoffaustragKaAblaufAFS", 
				"StoffaustragGesamtAFS"
			};
      }
      #endregion
   }
}
