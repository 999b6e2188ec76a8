/*
 * Defines the numeric codes for every kind of object in the model, grouped by category, plus one
 * helper that strips single quotes from a search string. The enum values are set explicitly and
 * run without gaps from 100 to 197, with 0 as the undefined entry. The helper stands alone and
 * does not use the enum.
 */
using System;
using System.Linq;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Holds the object type enum and a static string helper; nothing here keeps instance state.
    /// </summary>
    public class KosimObjekt
    {
        // Objekttypen
        public enum Objekttyp
        {
            /// <summary>
            /// As the zero value, this is what default(Objekttyp) and any unassigned field of this
            /// type yield.
            /// </summary>
            NICHT_DEFINIERT = 0,

            //Parametersaetze
            PARAMETERSATZABFLUSSBEFESTIGT = 100,
            PARAMETERSATZABFLUSSTEILBEFESTIGT = 101,
            PARAMETERSATZABFLUSSUNBEFESTIGT = 102,
            PARAMETERSATZABFLUSSNATUERLICH = 103,
            PARAMETERSATZTWABFLUSSSPENDE = 104,

            /// <summary>
            /// Each preset entry lies exactly 5 above its base entry, in the same order, and each
            /// user-defined entry lies 10 above it; for example BEFESTIGT is 100, its preset is 105
            /// and its user-defined form is 110.
            /// </summary>
            PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT = 105,
            PARAMETERSATZABFLUSSTEILBEFESTIGTVORBELEGT = 106,
            PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT = 107,
            PARAMETERSATZABFLUSSNATUERLICHVORBELEGT = 108,
            PARAMETERSATZTWABFLUSSSPENDEVORBELEGT = 109,

            PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT = 110,
            PARAMETERSATZABFLUSSTEILBEFESTIGTBENUTZERDEFINIERT = 111,
            PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT = 112,
            PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT = 113,
            PARAMETERSATZTWABFLUSSSPENDEBENUTZERDEFINIERT = 114,

            //Stoffdaten
            STOFFGROESSEN = 115,
            /// <summary>
            /// Since every value is written out, a new member needs an unused number; after the
            /// current last member the next free one is 198.
            /// </summary>
            STOFFRW = 116,
            STOFFRWELEMENT = 117,
            STOFFTW = 118,
            STOFFTWELEMENT = 119,
            STOFFPARAMETERSONDERBAUWERK = 120,
            STOFFPARAMETERSONDERBAUWERKELEMENT = 121,

            //Ganglinien
            JAHRESGANG = 122,
            TAGESGANG = 123,

            JAHRESGANGVORBELEGT = 124,
            TAGESGANGVORBELEGT = 125,

            JAHRESGANGBENUTZERDEFINIERT = 126,
            TAGESGANGBENUTZERDEFINIERT = 127,

            /// <summary>
            /// Unlike the yearly and daily curves above, the weekly curve has no preset or
            /// user-defined counterpart in this enum.
            /// </summary>
            WOCHENGANG = 128,

            GANGLINIEBENUTZERDEFINIERT = 129,

            PERIODE = 130,
            PERIODEVORBELEGT = 131,
            PERIODEBENUTZERDEFINIERT = 132,

            PGANGLINIE = 133,
            PGANGLINIEELEMENT = 134,

            //Bauwerkssteuerung
            KENNLINIE = 135,
            KENNLINIEELEMENT = 136,
            LEISTUNGSSTUFE = 137,
            LEISTUNGSSTUFEELEMENT = 138,
            SCHALTSTUFE = 139,
            ZEITREIHE = 140,
            ZEITREIHEELEMENT = 141,
            BAUWERKSTEUERUNG = 142,
            BAUWERKSTEUERUNGMATRIX = 143,
            BAUWERKSTEUERUNGMATRIXELEMENT = 144,

            //Regenschreiber
            REGENSCHREIBER = 145,

            //Verdunstung
            VERDUNSTUNG = 146,

            //Flaeche
            FLAECHE = 147,
            FLAECHE_UNDURCHLAESSIG = 148,
            FLAECHE_DURCHLAESSIG = 149,
            FLAECHE_NATUERLICH = 150,

            //Gebiete
            GEBIET = 151,
            SCHACHT = 152,
            EINLEITSTELLE = 153,
            KNOTEN = 154,
            PUMPE = 155,
            EINZELEINLEITER = 156,

            //Speicher
            MULDE = 157,
            RIGOLE = 158,
            MISCHWASSERBAUWERK = 159,
            REGENRUECKHALTEBECKEN = 160,
            REGENWASSERNUTZUNG = 161,
            REGENWASSERBEHANDLUNG = 162,

            //Transport
            TRANSPORT = 163,
            KLAERANLAGE = 164,
            VERZWEIGUNG = 165,

            //Firmendaten
            FIRMENDATEN = 166,
            PROJEKTDATEN = 167,


            //Allgemeine Einstellungen zur Simulation
            SIMULATIONSGRUNDDATEN = 168,
            RECHENLAUFDATEN = 169,
            GENERIERUNGGEBIETSDATEN = 170,

            //Kommentar
            COMMENT = 171,

            //Layer
            LAYER = 172,

            //A117
            A117 = 173,
            A128 = 174,

            A117_PARAMETER = 175,
            A128_PARAMETER = 176,

            //OPTIMIERUNG
            OPTIMIERUNG_PARAMETER = 177,
            OPTIMIERUNG_SET = 178,
            OPTIMIERUNG_KRITERIUM = 179,

            //Aussengebiet
            AUSSENGEBIET = 180,
            AUSSENGEBIETBASISABFLUSS = 181,
            AUSSENGEBIETTEILFLAECHE = 182,
            
            //Klaeranlagenset
            VORKLAERBECKEN = 183,
            BELEBUNGSBECKEN = 184,
            PHOSPHORFAELLUNG = 185,
            NITRIFIKATION = 186,
            DENITRIFIKATION = 187,
            
            //Regelung
            REGEL = 188,
            
            //TransportelementZusammenfassung
            TRANSPORTELEMENT = 189,
            TRANSPORTELEMENTGERINNE = 190,
            TRANSPORTELEMENTKENNLINIE = 191, 
            
            //A102
            A102 = 192,
            A102_PARAMETER = 193,    

            //virtuelle Elemente, Druckleitung, benutzerdefinierte Nitrifikation
            [System.ComponentModel.Browsable(false)]
            virKNOTEN = 194,
            [System.ComponentModel.Browsable(false)]
            virEINLEITSTELLE = 195,
            [System.ComponentModel.Browsable(false)]
            DRUCKLEITUNG = 196,
            [System.ComponentModel.Browsable(false)]
            NITRIFIKATIONBENUTZERDEFINIERT = 197,
            
        }
        /// <summary>
        /// Returns the input with all single quotes removed, so "a'b'c" becomes "abc"; an empty
        /// string comes back unchanged, and a null argument throws when Contains is called.
        /// </summary>
        public static string CorrectFindStringName(string strFind)
        {
            if (strFind.Contains("'"))
            {
                // Replace with an empty string drops every quote, not just the first one.
                return strFind.Replace("'", "");
            }
            else
            {
            // Without a quote the very same string instance is returned, so callers get back their
            // own reference.
            return strFind;
        }
    }

    }
}
