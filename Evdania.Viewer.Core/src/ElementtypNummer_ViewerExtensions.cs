namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Elementtypnummern der Kanten, die der Viewer selbst auswertet (wie ViewerManager sie den Elementtypen
    /// zuordnet: Haltung 0).
    /// </summary>
    internal static class ElementtypNummer_ViewerExtensions
    {
        public const int ELEM_ROHR = 0;
    }
}
