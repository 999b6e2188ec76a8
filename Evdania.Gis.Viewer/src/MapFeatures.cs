using System;
using Evdania.Basestructures;
using GeoAPI.Geometries;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using Evdania.Gis.UI;
using Evdania.Gis.Base.UI;
using Evdania.Extran.Simulation;

namespace Evdania.Gis.Viewer
{
   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Nutzung im GIS
   /// </summary>
   public class MapHaltung :MapLink
   {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
        public MapHaltung(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}

        /// <summary>
        /// Kanalart.
        /// </summary>
       public int Kanalart { get; set; }

        /// <summary>
        /// Erste Profilgeometrie.
        /// </summary>
       public double Geometrie1 { get; set; }
       /// <summary>
       /// Zweite Profilgeometrie.
       /// </summary>
       public double Geometrie2 { get; set; }

       /// <summary>
       /// Erste Profilgeometrie in [mm].
       /// </summary>
       private double Geometrie1MM
       {
           // Geometrie1 is held in metres; times 1000 gives millimetres, so 0.3 becomes 300.0.
           get { return Geometrie1 * 1000.0; }
       }
       /// <summary>
       /// Zweite Profilgeometrie in [mm].
       /// </summary>
       private double Geometrie2MM
       {
           // Same metre-to-millimetre scaling as Geometrie1MM, applied to the second profile
           // dimension.
           get { return Geometrie2 * 1000.0; }
       }

       /// <summary>
       /// Profiltyp.
       /// </summary>
       public EProfiltyp Profiltyp {get; set;}

       /// <summary>
       /// Wert zur Anzeige als Nennweite.
       /// </summary>
       /// <remarks>
        /// Wenn Profiltyp Ei dann zeigen wir Nennweite mit DN, da die Eier den gleichen Wertebereich wie Rohranhgaben haben
       /// </remarks>
       public string Nennweite
       {
            get
            {
                // Only the EI profile type gets the "DN " prefix; every other type shows the bare
                // value from GetNennweite.
                if (Profiltyp != EProfiltyp.EI)
                {
                    return GetNennweite();
                }
                else
                {
                    // For EI, GetNennweite returns just Geometrie1MM, so a Geometrie1 of 0.3
                    // displays as "DN 300".
                    return "DN " + GetNennweite();
                }
            }
       }

       /// <summary>
       /// Ermittelt die Profilbreite in mm
       /// </summary>
       /// <returns>Die berechnete Profilbreite.</returns>
       private double? GetProfilBreiteMM()
       {
            // Stays null when no case assigns a width, which makes GetNennweite fall back to
            // showing only the height value.
            double? width = null;
           switch (Profiltyp)
           {
               // RO, VOLLPROFIL and TRAPEZ take their width directly from the second dimension
               // rather than scaling the first.
               case EProfiltyp.RO:
                   width= Geometrie2MM;
                   break;
               case EProfiltyp.EI:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.VOLLPROFIL:
                   width= Geometrie2MM;
                   break;
               case EProfiltyp.EI_50_100:
                   // The factor is computed in float, so it is not exactly two thirds; the
                   // rounding at the end hides the difference, e.g. 1500 mm gives 1000.
                   width= Geometrie1MM * (2.0f / 3.0f);
                   break;
               case EProfiltyp.EI_60_90:
                   // 1.2f is a float literal widened to double, so the product can be off by a
                   // tiny fraction; rounding to whole millimetres absorbs it.
                   width= Geometrie1MM * 1.2f;
                   break;
               case EProfiltyp.EI_100_200:
                   width= Geometrie1MM * 2.0;
                   break;
               case EProfiltyp.EI_60_80:
                   width= Geometrie1MM * 0.8;
                   break;
               case EProfiltyp.EI_50_75:
                   width= Geometrie1MM * (2.0f / 3.0f);
                   break;
               case EProfiltyp.EI_40_70:
                   width= Geometrie1MM * (4.0 / 7.0);
                   break;
               case EProfiltyp.EI_50_65:
                   width= Geometrie1MM * 0.8;
                   break;
               case EProfiltyp.EI_50_80:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.EI_60_90_UL:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.EI_80_120:
                   width= Geometrie1MM * (4.0 / 3.0);
                   break;
               case EProfiltyp.EI_50_75_UL:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.FUSSGAENGERKANAL:
                   // Width is derived from Geometrie1 by a fixed ratio, e.g. 500 mm times 8/5
                   // gives 800 mm.
                   width= Geometrie1MM * (8.0 / 5.0);
                   break;
               case EProfiltyp.EI_60_80_UL:
                   width= Geometrie1MM * (8.0 / 7.0);
                   break;
               case EProfiltyp.KASSETTENDRAENAGE:
                   width= Geometrie1MM * 2.0;
                   break;
               case EProfiltyp.EI_50_65_UL:
                   width= Geometrie1MM * 0.8;
                   break;
               case EProfiltyp.GS300:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.GS500:
                   width= Geometrie1MM * 2;
                   break;
               case EProfiltyp.GS500_UL:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.GS1000:
                   // Halves Geometrie1, e.g. 1000 mm gives 500 mm; GWB700 and GK700 use the same
                   // halving.
                   width= Geometrie1MM / 2;
                   break;
               case EProfiltyp.GWB300:
                   width= Geometrie1MM * 2;
                   break;
               case EProfiltyp.GWB300_UL:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.GWB700:
                   width= Geometrie1MM / 2;
                   break;
               case EProfiltyp.GK300:
                   width= Geometrie1MM * 2;
                   break;
               case EProfiltyp.GK300_UL:
                   width= Geometrie1MM;
                   break;
               case EProfiltyp.GK700:
                   width= Geometrie1MM / 2;
                   break;
               case EProfiltyp.TRAPEZ:
                   width= Geometrie2MM;
                   break;
               case EProfiltyp.DRUCKROHR:
                   width= Geometrie1MM;
                   break;

               default:
                   // Any profile type not listed above lands here; a Sonderprofil, when present,
                   // takes precedence over the user-defined fallback.
                   if (this.Sonderprofil != null)
                   {
                       // A normalised Profilbreite is a ratio applied to Geometrie1; otherwise it
                       // is an absolute value in metres, e.g. 0.8 gives 800 mm.
                       if (Sonderprofil.Normiert)
                           width= Geometrie1MM * Sonderprofil.Profilbreite;
                       else
                           width= Sonderprofil.Profilbreite * 1000.0;

                   }
                   else
                   {
                       // Without a Sonderprofil, only the two user-defined types get a width,
                       // taken from the second dimension; every other unlisted type leaves width
                       // null.
                       if (Profiltyp == EProfiltyp.BENUTZERDEFINIERT || Profiltyp == EProfiltyp.BENUTZERDEFINIERT_EIGENSCHAFTEN)
                       {
                           width = Geometrie2MM;
                       }
                   }
                   break;
           }
            //Auf ganze Millimeter runden
           if (width != null)
            {
                // Rounds half to even, the default for Math.Round, so 2.5 mm becomes 2 and 3.5 mm
                // becomes 4.
                return Math.Round(width.Value, 0);
            }
            return width;           
       }

       /// <summary>
       /// Ermittelte die Nennweite als string für das GIS.
       /// </summary>
       /// <remarks>
       /// Der Typ der für die Anzeige im View genutzt wird, z.B. "Ei".
       /// Korrekt für Eier ist aber das Kürzel DN, was bereits angezeigt wird.
       /// </remarks>
       private string GetNennweite()
       {
           string nennweite;
               
           // For EI only the first dimension is shown, even though GetProfilBreiteMM would also
           // return a width for it.
           if(Profiltyp == EProfiltyp.EI)
           {
               nennweite = Geometrie1MM.ToString("0");
           }
           else
           {
               double? width = GetProfilBreiteMM();
               if (width != null)
               {
                   // Format is width/height, e.g. 1000/1500 for an EI_50_100 profile whose
                   // Geometrie1 is 1.5.
                   nennweite = width.Value.ToString("0") + "/" + Geometrie1MM.ToString("0");
               }
               else
               {
                   nennweite = Geometrie1MM.ToString("0");
               }
           }

           return nennweite;
       }

       /// <summary>
       /// Profilgemoetrie für Anzeige im Sachdatenbrowser
       /// </summary>
       public string Profilgeometrie
       {
           get
           {
               return GetNennweite();
           }
       }

       /// <summary>
       /// Profil für Anzeige im Sachdatenbrowser.
       /// </summary>
       public string Profil
       {
           get
           {
               // The Sonderprofil name is appended only for BENUTZERDEFINIERT and GRABEN, and only
               // when that name is non-empty.
               if (!(Profiltyp == EProfiltyp.BENUTZERDEFINIERT || Profiltyp == EProfiltyp.GRABEN) || String.IsNullOrEmpty(Sonderprofil?.Name))
               {
                   // Profil shows the abbreviation, e.g. "MA" or "RE", with no dimensions
                   // attached.
                   return ProfilKuerzel(Profiltyp);
               }
               else
               {
                   return ProfilKuerzel(Profiltyp) + "(" + Sonderprofil?.Name + ")";
               }
           }
       }

       /// <summary>
       /// Kuerzel eines Profiltyps wird in den Layern zum Anzeigen verwendet.
       /// </summary>
       /// <param name="profil">Der EProfiltyp</param>
       /// <returns>Anzeige-String für Profiltyp.</returns>
       public static string ProfilKuerzel(EProfiltyp profil)
       {
           // Several profile types share one abbreviation, so this mapping cannot be reversed to
           // recover the exact type.
           switch (profil)
           {
               case EProfiltyp.EI:
                   return "DN";
               case EProfiltyp.VOLLPROFIL:
                   return "RE";
               case EProfiltyp.EI_50_100:
                   return "Ei";
               case EProfiltyp.EI_60_90:
                   return "MA";
               case EProfiltyp.EI_100_200:
                   return "HS";
               case EProfiltyp.EI_60_80:
                   return "Kg";
               case EProfiltyp.EI_50_75:
                   return "Kü";
               case EProfiltyp.EI_40_70:
               case EProfiltyp.EI_50_65:
               case EProfiltyp.EI_50_80:
                   return "Ei";
               case EProfiltyp.EI_60_90_UL:
                   return "DR";
               case EProfiltyp.EI_80_120:
               case EProfiltyp.EI_50_75_UL:
               case EProfiltyp.FUSSGAENGERKANAL:
               case EProfiltyp.EI_60_80_UL:
               case EProfiltyp.KASSETTENDRAENAGE:
               case EProfiltyp.EI_50_65_UL:
                   return "MA";
               case EProfiltyp.GS500:
               case EProfiltyp.GS500_UL:
               case EProfiltyp.GS1000:
               case EProfiltyp.GWB300:
               case EProfiltyp.GWB300_UL:
               case EProfiltyp.GWB700:
               case EProfiltyp.GK300:
               case EProfiltyp.GK300_UL:
               case EProfiltyp.GK700:
                   return "RE";
               case EProfiltyp.TRAPEZ:
                   return "TR";
               case EProfiltyp.BENUTZERDEFINIERT:
               case EProfiltyp.BENUTZERDEFINIERT_EIGENSCHAFTEN:
                   return "SON";
               case EProfiltyp.GRABEN:
                   return "Graben";
               default:
                   // Types not listed show their enum name as the label.
                   return profil.ToString();
           }
       }

       /// <summary>
       /// Benutzerdefiniertes Sonderprofil.
       /// </summary>
       public Sonderprofil Sonderprofil { get; set; }
   }

    /// <summary>
    /// Karteninformation zu einer Link Geometrie zur Nutzung im GIS
    /// </summary>
   public class MapWehr : MapLink
   {
       /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapWehr(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}
       /// <summary>
       /// Typ der Wehrform
       /// </summary>
       public int Typ { get; set; }

   }

   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Modellierung einer Pumpe zur Nutzung im GIS
   /// </summary>
   public class MapPumpe : MapLink
   {
       /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapPumpe(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}
       /// <summary>
       /// Typ der Pumpenform
       /// </summary>
       public int Typ { get; set; }

   }

   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Modellierung eines Grundstücksentwässerungsauslass zur Nutzung im GIS
   /// </summary>
   public class MapGSAuslass : MapLink
   {
       /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapGSAuslass(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}

        /// <summary>
        /// Typ der GS-Auslasses
        /// </summary>
       public int Typ { get; set; }
   }

   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Modellierung eines Rückschlagklappe/Schieber zur Nutzung im GIS
   /// </summary>
   public class MapSchieber : MapLink
   {
       /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapSchieber(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}

        /// <summary>
        /// Profiltyp
        /// </summary>
       public int Profiltyp { get; set; }
   }

    /// <summary>
    /// Karteninformation zu einer Link Geometrie zur Modellierung eines Q-Reglers zur Nutzung im GIS
    /// </summary>
   public class MapQRegler : MapHaltung
   {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapQRegler(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}
   }

   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Modellierung eines H-Reglers zur Nutzung im GIS
   /// </summary>
   public class MapHRegler : MapHaltung
   {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapHRegler(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}
   }

   /// <summary>
   /// Karteninformation zu einer Link Geometrie zur Modellierung einer Drossel zur Nutzung im GIS
   /// </summary>
   public class MapDrossel : MapLink
   {
       /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="oben">Oberer Knoten</param>
        /// <param name="unten">Unterer Knoten (Richtung der Fließes)</param>
        /// <param name="geometry">Geometrie der Leitung.</param>
       public MapDrossel(MapNode oben, MapNode unten, IGeometry geometry)
            : base (oben, unten, geometry)
            {}

        /// <summary>
        /// Typ
        /// </summary>
       public int Typ { get; set; }

   }

}
