/*
 * Runs a simulation on the directory named by the first argument and maps the outcome to an exit
 * code: 5 without arguments, 1 when Run returns false, 0 otherwise.
 */
namespace evdania.Gesim.CLI
{
    using evdania.Gesim.Core;
    using System;

    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Aufruf: GesimCLI.exe <Verzeichnis mit gespar Datei>");
                // Each exit path waits for a key press before returning, so the output stays on
                // screen until then.
                Console.ReadKey();
                return 5;
            }

            GesimGo gesimGo = new GesimGo();

            #region Simulation mit Ladeverzeichnis starten
            // Only args[0] is used; any further arguments are ignored.
            if (!gesimGo.Run(args[0], null))
            {
                Console.WriteLine("Hit any key");
                Console.ReadKey();
                return 1;
            }
            #endregion

            Console.WriteLine("Hit any key");
            Console.ReadKey();
            return 0;
        }
    }
}
