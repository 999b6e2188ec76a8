/*
 * Exercises DumpOutput's message file, the numbered backups of FileTools.ClearFile,
 * CopyDirectory's subfolder check, ReplaceExtension on paths whose folder has a dot, and the
 * header check of TemperaturDatei. Each file test works in its own TestFolder, so files never
 * carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Kosim.Data.Tools;
using Xunit;

namespace Evdania.Tests.Tools
{
    /// <summary>
    /// The dump outputs, the backup and folder copies of FileTools and the format check of the temperature file.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void MessageOutputWritesItsFile()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("export.klog");
                DumpOutput output = DumpOutput.CreateDumpOutput(Output.Message);
                Assert.True(output.Open(file));
                output.WriteMessage(true, "Starte Export");
                output.WriteError("Open", "Datei gesperrt");
                output.WriteHeader(new List<string> { "ID", "Bezeichnung" });
                output.WriteRow(new List<string> { "1", "Schacht Süd" });
                output.Close();

                // A message is written as given, an error as "Fehler in Methode <method>: <text>",
                // and header and row cells are joined by tabs.
                Assert.Equal(new[] { "Starte Export", "Fehler in Methode Open: Datei gesperrt", "ID\tBezeichnung", "1\tSchacht Süd" },
                    File.ReadAllLines(file));
            }
        }

        [Fact]
        public void ClearFileKeepsNumberedBackups()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("AT_RES.ERG");
                File.WriteAllText(file, "eins");
                Assert.True(FileTools.ClearFile(file, "BAK", null));
                File.WriteAllText(file, "zwei");
                // The first clear moved the content to AT_RES.ERG.BAK. With that name taken, the
                // second clear puts its number before the backup extension, giving
                // AT_RES.ERG1.BAK.
                Assert.True(FileTools.ClearFile(file, "BAK", null));

                Assert.False(File.Exists(file));
                Assert.Equal("eins", File.ReadAllText(folder.File("AT_RES.ERG.BAK")));
                Assert.Equal("zwei", File.ReadAllText(folder.File("AT_RES.ERG1.BAK")));
                // Clearing when the file no longer exists still reports success.
                Assert.True(FileTools.ClearFile(file, "BAK", null));
            }
        }

        [Fact]
        public void CopyDirectoryCopiesSubfoldersAndRefusesItsOwnSubfolder()
        {
            using (var folder = new TestFolder())
            {
                var source = new DirectoryInfo(folder.File("quelle"));
                Directory.CreateDirectory(Path.Combine(source.FullName, "SubDir1"));
                File.WriteAllText(Path.Combine(source.FullName, "File1.txt"), "1");
                File.WriteAllText(Path.Combine(source.FullName, "SubDir1", "File4.txt"), "4");
                var errors = new DumpOutputInString();

                // The target does not exist yet. The nested file arrives, and nothing is written
                // to the error output.
                Assert.True(FileTools.CopyDirectory(source, new DirectoryInfo(folder.File("ziel")), errors));
                Assert.Equal("4", File.ReadAllText(Path.Combine(folder.File("ziel"), "SubDir1", "File4.txt")));
                Assert.Equal("", errors.ToString());

                // A target inside the source is refused. The message goes into the same error
                // output, which is still empty from the successful copy.
                Assert.False(FileTools.CopyDirectory(source, new DirectoryInfo(Path.Combine(source.FullName, "SubDir1")), errors));
                Assert.Contains("darf kein Unterverzeichnis", errors.ToString());

                // a sibling whose name begins with the source's name is no subfolder
                Assert.True(FileTools.CopyDirectory(source, new DirectoryInfo(folder.File("quelle_kopie")), new DumpOutputInString()));
            }
        }

        [Fact]
        public void ReplaceExtensionKeepsAFolderThatCarriesTheSameExtension()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lauf.erg");
            // Only the file name's extension is replaced; the ".erg" in the folder name stays.
            Assert.Equal(Path.Combine(folder, "lauf.klog"), FileTools.ReplaceExtension(Path.Combine(folder, "lauf.erg"), "klog"));
        }

        [Fact]
        public void TemperatureFileWithOtherHeaderIsRefused()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("temperatur.csv");
                // The header line is not the one the temperature file needs.
                File.WriteAllText(file, "EVDANIA KOSIM GANGLINIE\nVERSION\t7.8.1\n");
                // Any exception type is accepted; only the start of the message is checked.
                Exception e = Assert.ThrowsAny<Exception>(() => new TemperaturDatei(file).Read());
                Assert.StartsWith("NoKosimTempGanglinie", e.Message);
            }
        }
    }
}
