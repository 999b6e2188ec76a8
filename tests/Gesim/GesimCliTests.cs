/*
 * Runs the command-line plant simulation as a separate process on a folder prepared with the gesim
 * data set, and checks exit codes, the .gls report and the .csv results. Several tests first edit
 * the parameter file (gespar) or the plant file (anlage.gdt) by replacing a fixed-width text
 * fragment. Others check the usage and missing-file exit codes. Two tests call the core directly:
 * a read-write-read round trip of the plant file through ParKA, and the nitrification step
 * Ntb.Calc, reached by reflection.
 */
using System.IO;
using System.Linq;
using System.Text;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.Gesim
{
    /// <summary>
    /// The command-line simulation GesimCLI.exe on a two-day plant run (data/gesim: gespar, plant file, inflow file).
    /// </summary>
    public class GesimCliTests
    {
        [Fact]
        public void RunOnFolderWritesReportAndCsvWithComputedValues()
        {
            using (var folder = new TestFolder("gesim"))
            {
                // The folder path is quoted so that it stays one argument even with spaces.
                var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                // Passing the process output as the message shows the tool's own error text when
                // the exit code is not 0.
                Assert.True(exitCode == 0, output);
                string report = File.ReadAllText(folder.File("ergebnis.gls"));
                Assert.StartsWith("EVDANIA GESIM 7.6", report);
                Assert.Contains("FEHLERMELDUNGEN UND WARNUNGEN", report);

                // the .csv as the result import reads it
                double[] zulauf = null, ablauf = null;
                using (var csv = new CSVReader(folder.File("ergebnis.csv"), Encoding.UTF8))
                {
                    Assert.Equal("EVDANIA GESIM 7.6", csv.ReadString());
                    // Skips line by line until the TROCKENWETTERFRACHTEN heading. NextLine
                    // returning false ends the loop at the end of the file, and the "Zulauf"
                    // assertion then fails instead of the loop running on.
                    while (csv.NextLine() && csv.ReadString() != "TROCKENWETTERFRACHTEN") { }
                    csv.NextLine();
                    csv.NextLine();
                    Assert.Equal("Zulauf", csv.ReadString());
                    // Two lines below the heading, the inflow row holds a label and then eight
                    // numbers, read left to right. The outflow row follows directly.
                    zulauf = Enumerable.Range(0, 8).Select(i => csv.ReadDouble()).ToArray();
                    csv.NextLine();
                    Assert.Equal("Ablauf", csv.ReadString());
                    ablauf = Enumerable.Range(0, 8).Select(i => csv.ReadDouble()).ToArray();
                }
                // dry-weather inflow as given in the inflow file (ANTEIL 100 %)
                Assert.Equal(2592.0, zulauf[0], 1);
                // Values are compared to one decimal place, so small rounding in the CSV output
                // does not matter.
                Assert.Equal(599.62, zulauf[1], 1);
                // the plant passes the water on and removes most of the BOD and COD
                Assert.Equal(zulauf[0], ablauf[0], 1);
                // An upper bound of 20 % of the inflow means at least 80 % of these two loads must
                // be removed. The lower bound of 0.1 rules out a zero or negative result.
                Assert.InRange(ablauf[1], 0.1, zulauf[1] * 0.2);
                Assert.InRange(ablauf[2], 0.1, zulauf[2] * 0.2);
            }
        }

        [Fact]
        public void RunEndingBeforeTheInflowDataReadsOnToTheYearMarker()
        {
            using (var folder = new TestFolder("gesim"))
            {
                // one day of the two in the inflow file: the year markers come after data the run does not use
                string gespar = File.ReadAllText(folder.File("gespar"));
                // The fragment holds the start and end dates in their fixed columns. Setting the
                // end to the start date shortens the run to one day while the inflow file still
                // holds two.
                File.WriteAllText(folder.File("gespar"), gespar.Replace("01.01.2020          02.01.2020", "01.01.2020          01.01.2020"));

                var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.True(exitCode == 0, output);
                Assert.Contains("GESAMTEMISSION", File.ReadAllText(folder.File("ergebnis.gls")));
            }
        }

        [Fact]
        public void PlantOutputWithoutTotalEmissionStillWritesConcentrationsToTheCsv()
        {
            using (var folder = new TestFolder("gesim"))
            {
                // JKAOUT 1, JGEOUT 0: plant results without the total emission
                string gespar = File.ReadAllText(folder.File("gespar"));
                // Changes only the second flag of the fixed-width flag row from 1 to 0, keeping
                // the column spacing.
                File.WriteAllText(folder.File("gespar"), gespar.Replace("    1    1    1    1    1    1", "    1    0    1    1    1    1"));

                var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.True(exitCode == 0, output);
                // Assert.Contains on the line array needs a whole line equal to the text,
                // including its leading space, not just a substring.
                Assert.Contains(" MISCHWASSERKONZENTRATIONEN", File.ReadAllLines(folder.File("ergebnis.gls")));
                string[] csv = File.ReadAllLines(folder.File("ergebnis.csv"));
                Assert.Contains("\"MITTLERE MISCHWASSERKONZENTRATIONEN\"", csv);
                Assert.Contains("\"MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN\"", csv);
            }
        }

        [Fact]
        public void UpstreamDenitrificationWithoutVolumeShareGivesNumbers()
        {
            using (var folder = new TestFolder("gesim"))
            {
                // denitrification mode 2 (upstream tank) with a volume share of 0
                string gdt = File.ReadAllText(folder.File("anlage.gdt"));
                // The replaced fragment spans two lines, so it depends on the plant file using \n
                // line ends.
                File.WriteAllText(folder.File("anlage.gdt"), gdt.Replace(" Denitrif.    Anteil\n         1     0.300", " Denitrif.    Anteil\n         2     0.000"));

                var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.True(exitCode == 0, output);
                Assert.DoesNotContain("NaN", File.ReadAllText(folder.File("ergebnis.csv")));
            }
        }

        [Fact]
        public void PlantFileWrittenAgainKeepsThePrecipitationType()
        {
            using (var folder = new TestFolder("gesim"))
            {
                string gdt = File.ReadAllText(folder.File("anlage.gdt"));
                // stored type 3 (downstream precipitation), then 0 (none)
                foreach (int typ in new[] { 3, 0 })
                {
                    // Replaces the stored type 1 with 3, then with 0. A single digit keeps the
                    // fixed column width.
                    File.WriteAllText(folder.File("typ.gdt"), gdt.Replace("         1     0.500     1.500     0.500", "         " + typ + "     0.500     1.500     0.500"));
                    var vars = new evdania.Gesim.Core.Vars();
                    vars.Init();
                    var parKA = new evdania.Gesim.Core.ParKA();
                    Assert.True(parKA.Read(vars, folder.File("typ.gdt"), false));
                    Assert.True(parKA.Write(vars, folder.File("wieder.gdt")));

                    var again = new evdania.Gesim.Core.Vars();
                    again.Init();
                    // The same ParKA instance reads the written file into freshly initialised
                    // Vars, so only what the file holds can match the values first read.
                    Assert.True(parKA.Read(again, folder.File("wieder.gdt"), false));
                    Assert.Equal(vars.MITPFB[0], again.MITPFB[0]);
                    Assert.Equal(vars.ARTPFB[0], again.ARTPFB[0]);
                }
            }
        }

        [Fact]
        public void NitrificationShortOfNitrogenKeepsTheOrganicEffluentShare()
        {
            // 2.05 kg N available, 2 of them organic effluent N; the growth balance asks for more NE than the 0.05 left
            var vars = new evdania.Gesim.Core.Vars { Q = 1000.0 };
            vars.B[4] = 2.05;
            vars.ORGNEC[0] = 2.0;
            vars.HKS[0] = 1.0;
            vars.TSN[0] = 0.15;
            vars.FN[0] = 1.0;
            vars.MYMAXN[0] = 0.5;
            vars.STERBR[0] = 0.05;

            // Ntb is looked up by name in the core assembly. GetMethod without binding flags finds
            // only a public method, and the null target means Calc is static.
            typeof(evdania.Gesim.Core.Vars).Assembly.GetType("evdania.Gesim.Core.Ntb").GetMethod("Calc").Invoke(null, new object[] { vars, 0 });

            // Of the 2.05 available, 2.0 stays organic effluent N and only the remaining 2.05 −
            // 2.0 = 0.05 becomes NE. No oxidised nitrogen remains, so NOX is exactly 0.
            Assert.Equal(2.0, vars.ORGNE, 9);
            Assert.Equal(0.05, vars.NE, 9);
            Assert.Equal(0.0, vars.NOX[0]);
        }

        [Fact]
        public void WithoutFolderPrintsUsageAndExitsWith5()
        {
            var (exitCode, output) = TestFolder.Run("GesimCLI.exe", "");

            Assert.Equal(5, exitCode);
            // Without arguments the tool prints its usage line and ends with code 5.
            Assert.Contains("GesimCLI.exe <Verzeichnis", output);
        }

        [Fact]
        public void MissingInflowFileFailsWithExitCode1AndWritesNoResult()
        {
            using (var folder = new TestFolder("gesim"))
            {
                // With the inflow file removed, the run ends with code 1 and leaves no
                // ergebnis.csv behind.
                File.Delete(folder.File("zufluss.lfd"));

                var (exitCode, _) = TestFolder.Run("GesimCLI.exe", "\"" + folder.Path + "\"");

                Assert.Equal(1, exitCode);
                Assert.False(File.Exists(folder.File("ergebnis.csv")));
            }
        }
    }
}
