namespace Evdania.Gis.UI
{
    /// <summary>
    /// The map objects' tree.
    /// </summary>
    public static class TreeViewViewerView
    {
        /// <summary>
        /// Positions of the objects' icons in the image list.
        /// </summary>
        public enum ImageIndex
        {
            Aussengebiet,
            EEL_RW,
            EEL_SW,
            EEL_MW,
            EEL_SS
        }
    }
}
