using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    // The run-time half of the report sections (the XML half is generated from Schema/Bericht.xsd):
    // the report manager marks what is shown and what has data; a collective section hands its
    // enumeration value to the sections it refers to.
    public partial class BerichtAbschnitt : IAbschnitt
    {
        [XmlIgnore]
        public bool HatDaten { get; set; }

        [XmlIgnore]
        public bool BedingungShowAbschnittResult { get; set; } = true;

        [XmlIgnore]
        public bool Anzeigen { get; set; } = true;

        [XmlIgnore]
        public bool Unterabschnitt { get; set; }

        [XmlIgnore]
        public string UnterabschnittVariable { get; set; }
    }

    public partial class BerichtSammelabschnitt : IAbschnitt
    {
        [XmlIgnore]
        public bool HatDaten { get; set; }

        [XmlIgnore]
        public bool BedingungShowAbschnittResult { get; set; } = true;

        [XmlIgnore]
        public bool Anzeigen { get; set; } = true;
    }

    public partial class BerichtAbschnittTabelleZeileSpalte
    {
        /// <summary>Vergleichstoleranz der Spalte: ihr eigener Wert, sonst der ihrer Parametergruppe, sonst 0.</summary>
        public double GetToleranz(List<TypParametergruppeToleranzWertepaar> parametergruppen)
        {
            return Toleranz.Get(VergleichstoleranzSpecified, Vergleichstoleranz, VerglToleranzParamGruppe, parametergruppen);
        }
    }

    public partial class TypZeileInhalt
    {
        /// <summary>Vergleichstoleranz des Inhalts: sein eigener Wert, sonst der seiner Parametergruppe, sonst 0.</summary>
        public double GetToleranz(List<TypParametergruppeToleranzWertepaar> parametergruppen)
        {
            return Toleranz.Get(VergleichstoleranzSpecified, Vergleichstoleranz, VerglToleranzParamGruppe, parametergruppen);
        }
    }

    static class Toleranz
    {
        // as EvdaniaTableManager.GetColumnVergleichToleranz reads it from a view definition
        internal static double Get(bool specified, double wert, string gruppe, List<TypParametergruppeToleranzWertepaar> parametergruppen)
        {
            if (specified)
            {
                return wert;
            }
            if (!string.IsNullOrEmpty(gruppe) && parametergruppen != null)
            {
                TypParametergruppeToleranzWertepaar paar = parametergruppen.Find(p => p.Name == gruppe);
                if (paar != null)
                {
                    return paar.Vergleichstoleranz;
                }
            }
            return 0.0;
        }
    }

    public partial class TypDiagrammausgabe
    {
        public static int CompareByElementname(TypDiagrammausgabe x, TypDiagrammausgabe y)
        {
            int result = string.Compare(x.Name, y.Name, System.StringComparison.CurrentCulture);
            return result != 0 ? result : string.Compare(x.Ganglinientyp, y.Ganglinientyp, System.StringComparison.CurrentCulture);
        }

        public static int CompareByGLTyp(TypDiagrammausgabe x, TypDiagrammausgabe y)
        {
            int result = string.Compare(x.Ganglinientyp, y.Ganglinientyp, System.StringComparison.CurrentCulture);
            return result != 0 ? result : string.Compare(x.Name, y.Name, System.StringComparison.CurrentCulture);
        }

        // the list boxes of the report dialog show the items
        public override string ToString()
        {
            return Ganglinientyp + ": " + Name;
        }
    }
}
