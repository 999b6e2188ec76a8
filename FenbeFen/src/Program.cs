// Stand-in for the licence assistant's missing activation and reset: no licence server here, so it always refuses.
using System;

namespace FenbeFen
{
    /// <summary>
    /// Der Lizenzassistent, vom LizenzManager gestartet als
    /// FenbeFen.exe &lt;PKey&gt; "&lt;Konfigurationsdatei&gt;" &lt;Sprache&gt; [/reset].
    /// Exit code 0 tells the caller that the licence changed; this assistant has no licence server,
    /// so it refuses every activation and reset, writes nothing and ends with 1 (2: bad arguments or configuration).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            ArgParser parser = new ArgParser(args);
            if (parser.SimpleArgs.Count < 2)
            {
                Console.Error.WriteLine("Usage: FenbeFen.exe <PKey> \"<configuration file>\" [<language>] [/reset]");
                return 2;
            }

            ConfigReader config;
            try
            {
                config = new ConfigReader(parser.SimpleArgs[1]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            if (config.Debugmeldungen)
                Console.Error.WriteLine("PKey {0}, language {1}, reset {2}, licence file {3}, licence server {4}",
                                        parser.SimpleArgs[0], parser.SimpleArgs.Count > 2 ? parser.SimpleArgs[2] : "",
                                        parser.Exists("reset"), config.NameLizenzdatei, config.LizenzURL);

            Console.Error.WriteLine("{0} {1}: no licence server - the licence assistant refuses {2}; the licence file {3} is not changed.",
                                    config.ProgrammBezeichnung, config.ProgrammVersion,
                                    parser.Exists("reset") ? "the reset" : "the activation", config.NameLizenzdatei);
            return 1;
        }
    }
}
