using System.Runtime.InteropServices;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Ein Punkt einer Kennlinie, wie die Kennlinienfunktionen der nativen Bibliothek (Mofa) ihn
    /// liefern: zwei Double-Werte hintereinander.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class KennlinienPunkt
    {
        public double x;
        public double y;
    }
}
