using System.Runtime.InteropServices;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// One structure's storage as the engine returns it after a fictitious-central-basin run (native layout:
    /// structure id, volume, creditable volume).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class A128BestandElement
    {
        public int ID;
        public double Volumen;
        public double VolumenAnrechenbar;
    }
}
