namespace Evdania.Viewer.Core
{
    // beside the settings classes generated from Schema/Einstellungen.xsd: the table windows put their saved
    // columns in the order of their index before they move them there
    public partial class EinstellungenTabellenfensterTabellenspalte
    {
        public static int CompareSpaltenindex(EinstellungenTabellenfensterTabellenspalte x, EinstellungenTabellenfensterTabellenspalte y)
        {
            return x.Spaltenindex.CompareTo(y.Spaltenindex);
        }
    }
}
