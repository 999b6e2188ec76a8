/*
 * Lists the viewer's object kinds; Undefiniert comes first, so it is the enum's zero default.
 */
namespace Evdania.Gis.Viewer
{
    public enum EObjekttyp
    {
        Undefiniert,
        Kante,
        Knoten,
        Einzeleinleiter,
        Aussengebiet,
        Bauwerk,
        Regenschreiber,
        Einzelflaeche,
        Einzugsflaeche,
        Regenwasserbehandlung,
        Strassenablauf,
        Flurstueck,
        Notiz
    };
}
