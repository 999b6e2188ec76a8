/*
 * Runs the licence assistant executable with the arguments the licence manager passes and checks
 * its exit code, console output and the files left in the folder. Each test writes a configuration
 * file into a temporary folder and starts the process through TestFolder.Run. With no licence
 * server, the expected end is a refusal with exit code 1. An incomplete configuration or missing
 * arguments end with exit code 2.
 */
using System.IO;
using Xunit;

namespace Evdania.Tests.FenbeFen
{
    /// <summary>
    /// The licence assistant FenbeFen.exe as the licence manager starts it: PKey, "configuration file", language [/reset].
    /// Without a licence server it refuses, writes nothing and ends non-zero, so the licence check stays in force.
    /// </summary>
    public class FenbeFenTests
    {
        /// <summary>
        /// Builds the configuration XML with the caller's text spliced in where the version element
        /// goes. Passing "" leaves ProgrammVersion out, which the second test relies on.
        /// </summary>
        private static string Config(string programmVersion) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration xmlns=\"http://www.tempuri.org\">\n  <FenbeFen>\n" +
            "    <Programmbezeichnung>KOSIM</Programmbezeichnung>\n    <NameLizenzdatei>kosim.lic</NameLizenzdatei>\n" +
            programmVersion +
            "    <NurEinzelplatz>False</NurEinzelplatz>\n    <ResetImmerZulassen>True</ResetImmerZulassen>\n" +
            "    <AktivierungZulassen>True</AktivierungZulassen>\n    <Debugmeldungen>True</Debugmeldungen>\n" +
            "  </FenbeFen>\n</configuration>\n";

        [Fact]
        public void AssistantReadsArgumentsAndConfigurationThenRefusesWithoutWritingALicence()
        {
            using (var folder = new TestFolder())
            {
                File.WriteAllText(folder.File("fenbefen.config"), Config("    <ProgrammVersion>7.6</ProgrammVersion>\n"));

                // The config path is quoted so the path can contain spaces. Its order is PKey,
                // configuration file, language code and the optional /reset switch.
                var (exitCode, output) = TestFolder.Run("FenbeFen.exe", "PK-4711 \"" + folder.File("fenbefen.config") + "\" de /reset");

                Assert.Equal(1, exitCode);
                Assert.Contains("PKey PK-4711, language de, reset True, licence file kosim.lic", output);
                Assert.Contains("KOSIM 7.6: no licence server", output);
                // GetFileSystemEntries returns full paths, so this compares against folder.File
                // and proves that the refusal left nothing beside the configuration, no licence
                // file.
                Assert.Equal(new[] { folder.File("fenbefen.config") }, Directory.GetFileSystemEntries(folder.Path));
            }
        }

        [Fact]
        public void IncompleteConfigurationOrMissingArgumentsEndWithTwo()
        {
            using (var folder = new TestFolder())
            {
                File.WriteAllText(folder.File("fenbefen.config"), Config(""));

                var (exitCode, output) = TestFolder.Run("FenbeFen.exe", "PK-4711 \"" + folder.File("fenbefen.config") + "\" de");
                Assert.Equal(2, exitCode);
                Assert.Contains("Configuration file incomplete", output);

                // An empty argument string, not only a bad configuration, must also give exit code
                // 2.
                Assert.Equal(2, TestFolder.Run("FenbeFen.exe", "").ExitCode);
            }
        }
    }
}
