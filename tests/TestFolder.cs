using System;
using System.Diagnostics;
using System.IO;

namespace Evdania.Tests
{
    /// <summary>
    /// A fresh folder under the temp path, deleted at the end of the test; test data is copied into it.
    /// </summary>
    public sealed class TestFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evdania-tests-" + Guid.NewGuid().ToString("N"));

        public TestFolder(string dataFolder = null)
        {
            Directory.CreateDirectory(Path);
            if (dataFolder != null)
                foreach (string file in Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", dataFolder)))
                    System.IO.File.Copy(file, File(System.IO.Path.GetFileName(file)));
        }

        public string File(string name) => System.IO.Path.Combine(Path, name);

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }

        /// <summary>
        /// Starts a program of the build (under Mono where the tests run under Mono) with stdin closed,
        /// and returns its exit code and output.
        /// </summary>
        public static (int ExitCode, string Output) Run(string exe, string arguments, string home = null)
        {
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Mono reads HOME once at the start (its file dialog keeps its last folder there)
            if (home != null) info.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output + error.Result);
            }
        }
    }
}
