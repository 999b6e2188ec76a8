using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using Evdania.Kosim.View;

namespace Evdania.Tests.View
{
    /// <summary>
    /// Starts the main program as a user does (Kosim.exe's Main in an AppDomain of its own, so that the program is
    /// the entry assembly whose profile template 027 reads), answers its message boxes like a user who declines
    /// (No, else OK; Yes to the message a job names in the domain's data "yes"), closes the start help, runs a job on
    /// the main window's thread and then closes the program.
    /// The job is a public static method string Job(MainForm app, string argument) of a test class; its text comes back.
    /// The profile (settings, recent files) lives under HOME, which the caller points at a test folder. The program
    /// runs in a process of its own started from the build folder (its start folder holds kosim.default).
    /// </summary>
    public static class KosimRun
    {
        private const string Runner = "KosimJobRunner.exe";
        private static readonly object compileLock = new object();

        public static string Run(Type jobClass, string jobMethod, string home, string argument = null, params string[] args)
        {
            lock (compileLock)
            {
                string runner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Runner);
                if (!File.Exists(runner) || File.GetLastWriteTimeUtc(runner) < File.GetLastWriteTimeUtc(typeof(KosimRun).Assembly.Location))
                {
                    var parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", typeof(KosimRun).Assembly.Location }, runner) { GenerateExecutable = true };
                    CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                        "class R { [System.STAThread] static void Main(string[] a) { try { System.Console.Write(\"<<<\" + Evdania.Tests.View.KosimRun.RunHere(System.Type.GetType(a[0], true), a[1], a[2], a[3] == \"-\" ? null : a[3], System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(a, 4))) + \">>>\"); Evdania.Tests.View.KosimRun.End(0); } catch (System.Exception e) { System.Console.Write(\"<<<FAILED \" + e + \">>>\"); Evdania.Tests.View.KosimRun.End(1); } } }");
                    if (compiled.Errors.HasErrors) throw new Exception(compiled.Errors[0].ToString());
                }
            }
            string arguments = "\"" + jobClass.AssemblyQualifiedName + "\" " + jobMethod + " \"" + home + "\" \"" + (argument ?? "-") + "\"";
            foreach (string a in args) arguments += " \"" + a + "\"";
            var (exitCode, output) = TestFolder.Run(Runner, arguments, home);
            int start = output.IndexOf("<<<"), end = output.LastIndexOf(">>>");
            string result = start < 0 || end < start ? output : output.Substring(start + 3, end - start - 3);
            if (exitCode != 0) throw new Exception(result);
            return result;
        }

        /// <summary>In the runner process: the program in an AppDomain of its own, the job on its main window.</summary>
        public static string RunHere(Type jobClass, string jobMethod, string home, string argument, string[] args)
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kosim.exe");
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = program + ".config" };
            // named like the program's own domain: the settings folder is named after it
            AppDomain domain = AppDomain.CreateDomain("Kosim.exe", null, setup);
            domain.SetData("job", jobClass.AssemblyQualifiedName + "|" + jobMethod);
            domain.SetData("argument", argument);
            string result = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    domain.DoCallBack(Watch);
                    domain.ExecuteAssembly(program, args ?? new string[0]);
                    result = (string)domain.GetData("result");
                    string error = (string)domain.GetData("error");
                    if (error != null) failure = new Exception(error);
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // a program that does not end fails the test (the runner process then exits, taking the program with it)
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the program did not end");
            if (failure != null)
                throw new Exception(failure.Message, failure);
            // the domain is not unloaded: the runner process ends right after the job (End) and takes it along
            return result;
        }

        /// <summary>
        /// In the runner process: ends it at once with the output written. The runtime's shutdown (finalizers, unloading
        /// the program's domain) is skipped: under Mono it at times crashed in native code and then hung in its crash handler.
        /// </summary>
        public static void End(int exitCode)
        {
            Console.Out.Flush();
            _exit(exitCode);
        }

        [DllImport("libc")]
        private static extern void _exit(int exitCode);

        /// <summary>Messages the program showed (message box texts), in order.</summary>
        public static string Messages(string result) => result;

        private static List<Form> OpenForms()
        {
            var forms = new List<Form>();
            try { foreach (Form f in Application.OpenForms) forms.Add(f); } catch (InvalidOperationException) { }
            return forms;
        }

        private static void Answer(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string message = text == null ? box.Text : (string)text.GetValue(box);
            AppDomain.CurrentDomain.SetData("messages", AppDomain.CurrentDomain.GetData("messages") + message + "\n");
            Button choice = null;
            // Mono's Yes button carries no DialogResult: it is found by its text
            foreach (Control c in box.Controls)
                if (message == (string)AppDomain.CurrentDomain.GetData("yes") && c is Button && c.Text.Replace("&", "") == "Yes")
                    choice = (Button)c;
            foreach (DialogResult wanted in new[] { DialogResult.No, DialogResult.OK, DialogResult.Cancel })
                foreach (Control c in box.Controls)
                    if (choice == null && c is Button && ((Button)c).DialogResult == wanted)
                        choice = (Button)c;
            if (choice != null) choice.PerformClick();
            else box.Close();
        }

        /// <summary>Runs in the program's domain on a thread of its own; all work on forms goes to their UI thread.</summary>
        private static void Watch()
        {
            new Thread(() =>
            {
                bool done = false;
                int idle = 0;
                for (int i = 0; i < 600; i++)
                {
                    Thread.Sleep(200);
                    foreach (Form f in OpenForms())
                    {
                        if (!f.IsHandleCreated) continue;
                        if (f.GetType().Name.Contains("MessageBox") || f is FormStarthilfe)
                        {
                            Form form = f;
                            try { form.BeginInvoke((Action)(() => { if (form is FormStarthilfe) form.Close(); else Answer(form); })); } catch (InvalidOperationException) { }
                        }
                    }
                    MainForm app = MainForm.App;
                    // the main window alone for a second: the start (start help, example files) is over
                    if (done || app == null || !app.IsHandleCreated || !app.Visible || OpenForms().Count > 1)
                    {
                        idle = 0;
                        continue;
                    }
                    if (++idle < 5)
                        continue;
                    done = true;
                    try
                    {
                        app.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                string[] job = ((string)AppDomain.CurrentDomain.GetData("job")).Split('|');
                                MethodInfo method = Type.GetType(job[0], true).GetMethod(job[1]);
                                string result = (string)method.Invoke(null, new object[] { app, (string)AppDomain.CurrentDomain.GetData("argument") });
                                AppDomain.CurrentDomain.SetData("result", result + "\nmessages:\n" + AppDomain.CurrentDomain.GetData("messages"));
                            }
                            catch (Exception e)
                            {
                                AppDomain.CurrentDomain.SetData("error", (e.InnerException ?? e).ToString());
                            }
                            app.BeginInvoke((Action)(() => app.Close()));
                        }));
                    }
                    catch (Exception e) { AppDomain.CurrentDomain.SetData("error", e.ToString()); }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
