using System;
using System.IO;

namespace Evdania.Updater
{
    class Utils
    {
        /// <summary>
        /// Liefert ob das Programm unter einer 64 Bit Plattform ausgeführt wird.
        /// </summary>
        /// <returns>True, wenn das Programm auf einer 64-Bit-Plattform ausgeführt wird. False wenn die Ausführung auf einer 32-Bit-Plattform erfolgt.</returns>
        public static bool Is64BitMode()
        {
            // Marker files next to the executable override detection. If both exist, the 64 marker
            // wins.
            if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "Evdania.Updater.config.64")))
            {
                return true;
            }

            if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "Evdania.Updater.config.32")))
            {
                return false;
            }
            // Without a marker, the process pointer size decides: 8 bytes means a 64-bit process.
            return System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)) == 8;
        }
    }
}
