using Evdania.Coloring;

namespace Evdania.Viewer.Core
{
    /// <summary>Die gespeicherten Einfärbungen und ihre Bedingungen in der Datenbank eines Datenbankmanagers.</summary>
    public class ViewerEinfaerbungAbfrage : EinfaerbungAbfrage
    {
        public ViewerEinfaerbungAbfrage(DatenbankManager datenbank)
            : base(datenbank.DB)
        {
        }
    }
}
