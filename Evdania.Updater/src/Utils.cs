/*
 * Decides whether the updater runs in 64-bit mode: the pointer size gives the default, and a
 * marker file next to the executable overrides it, with the .64 file winning when both exist.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evdania.Updater
{
    internal class Utils
    {  
        public static bool Is64BitMode() {
            var is64bit = Marshal.SizeOf(typeof(IntPtr)) == 8;
            var cfgPath = Path.Combine(Application.StartupPath, "Evdania.Updater.config.64");
            if(File.Exists(cfgPath)) {
                is64bit = true;
            } else {
                cfgPath = Path.Combine(Application.StartupPath, "Evdania.Updater.config.32");
                if(File.Exists(cfgPath)) {
                    is64bit = false;
                }
            }
            return is64bit;
        }
    }
}
