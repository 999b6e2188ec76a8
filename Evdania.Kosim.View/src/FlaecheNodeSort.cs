/*
 * Orders the names for a Flaeche node and also converts such a node to text. The constructor
 * assigns SortOrder after the base constructor runs. ConvertTo overrides the base conversion so
 * that a FlaecheNodeInfo turned into a string shows its Bezeichnung, while every other request is
 * passed on to BaseSorter.
 */
using System;
using System.ComponentModel;

namespace Evdania.Kosim.View
{
   internal class FlaecheNodeSort : BaseSorter
   {
      #region Construction
      public FlaecheNodeSort()
			: base()
      {
         // The unnumbered Speicherkonstante entries come first, followed by the sets suffixed 1
         // and 2, and then the Beta, Hoehe and Fliessgewaesser entries.
         SortOrder = new string[]{"Bezeichnung", "Beschreibung", "Flaechentyp", "ParametersatzAbfluss", "Gebiet",
                                    "Regenstation", "Flaeche", "TypEinheitFlaeche", "TypEinheitFlaecheNat", 
                                    "Bearbeiter", "GanglinieZulauf", "GanglinieAblauf", "GaussKrueger",
                                    "TypBerechnungSpeicherkonstante", "AnzahlSpeicherN", "Speicherkonstante", 
                                    "Schwerpunktlaufzeit", "TypFliesszeitKanal", "FliesszeitKanal", "TypFliesszeitOberflaeche", 
                                    "FliesszeitOberflaeche", 
                                    "TypBerechnungSpeicherkonstante1", "AnzahlSpeicherN1", "Speicherkonstante1",
                                    "TypBerechnungSpeicherkonstante2", "AnzahlSpeicherN2", "Speicherkonstante2", "SchwerpunktlaufzeitDirektabfluss",
                                    "SchwerpunktlaufzeitVerzoegerterabfluss", "Beta", "HoeheOben", "HoeheUnten", "Fliessgewaesserlaenge",
                                    "GefaelleFliessgewaesserlaenge"
				};
      }
      #endregion

      #region TypeConverter Members
      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
      {
         // A null value fails the is-check and goes to the base conversion. For a node whose
         // Bezeichnung is "F1", converting to string returns "F1", and converting it to any other
         // type falls through to the base.
         if (destType == typeof(string) && value is FlaecheNodeInfo)
         {
            // Rueckgabe der Bezeichnung
            return ((FlaecheNodeInfo)value).Bezeichnung;
         }
         
         return base.ConvertTo(context, culture, value, destType);
      }
      #endregion

   }

}
