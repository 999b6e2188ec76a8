
/*
 * Gives BaseSorter the name sequence for a Mischwasserbauwerk node, assigned in the constructor
 * once the base constructor has run. The names run from Bezeichnung and Mischwasserbauwerktyp
 * through the dimension, Drossel, Beckenueberlauf and Klaerueberlauf entries. The list ends with
 * four Kennlinie entries followed by five Ganglinie entries.
 */
namespace Evdania.Kosim.View
{
   internal class MischwasserbauwerkNodeSort : BaseSorter
   {
      #region Construction
      public MischwasserbauwerkNodeSort()
         : base()
      {
         // Both overflow groups list LaengeSchwelle, then Ueberfallbeiwert, then Schwelle. The
         // Klaerueberlauf group additionally opens with TypMaxAbflussKlaerueberlauf and puts
         // MaxAbflussKlaerueberlauf before its Schwelle entry.
         SortOrder = new string[] {
                            "Bezeichnung", "Beschreibung", "Mischwasserbauwerktyp", "UeberlaufEntkoppeln",  
                            "AbsetzwirkungBeruecksichtigen", "Absetzwirkung", "RueckstauBerechnen", 
                            "RueckstauInRueckstaugefaehrdetesBauwerk","Laengsschnitt",
                            "Maechtigkeit", 
                            "SohlhoeheTiefpunkt", 
                            "TypZusatzanforderungen", "GKK", 
                            "Laenge", "Breite",  "Tiefe",
                            "Profiltyp",  "Stauraumlaenge", 
                            "Gefaelle", "Profilhoehe", "Profilbreite", "SchwelleUeberTiefpunkt", "Trennschaerfe", 
                            "Volumen",  
                            "BeckenOffen", "TypDrosselabfluss", "TypDrosselabflussRUE", "DrosselleistungKonstant", 
                            "DurchmesserDrossel", "Drosselbeiwert", "GesteuertDurch", 
                            "Steuerkennlinie", "DiffKueBue", 
                            "LaengeSchwelleBeckenueberlauf", "UeberfallbeiwertBeckenueberlauf", "SchwelleBeckenueberlauf",
                            "TypMaxAbflussKlaerueberlauf", "LaengeSchwelleKlaerueberlauf", "UeberfallbeiwertKlaerueberlauf", "MaxAbflussKlaerueberlauf",
                            "SchwelleKlaerueberlauf", 
                            "Volumenkennlinie", "Drosselkennlinie", "Beckenueberlaufkennlinie", "Klaerueberlaufkennlinie",
                            "GanglinieZulauf", "GanglinieAblauf", 
                            "GanglinieBeckenueberlauf", "GanglinieKlaerueberlauf", "GanglinieWasserstand"
                      };
      }
      #endregion
   }
}
