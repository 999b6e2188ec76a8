using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LittleQuery;
using Xunit;

namespace Evdania.Tests.LittleQuery
{
    /// <summary>
    /// LittleQuery (029) on embedded Firebird database files: FrmMain's own code paths (the form needs a display:
    /// run the tests under xvfb-run -a), and CDatenbank's statement splitting and transaction rules.
    /// </summary>
    public class LittleQueryTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// GetMethod by name throws AmbiguousMatchException if the name is overloaded.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Members).Invoke(target, args);

        private static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Members).GetValue(target);

        private static void Setting(string name, object value)
        {
            // The settings class is internal, so it is reached by name. Default is shared by the
            // whole process, so each test sets the flags it relies on.
            Type settings = typeof(CDatenbank).Assembly.GetType("LittleQuery.Properties.Settings");
            settings.GetProperty(name).SetValue(settings.GetProperty("Default").GetValue(null), value);
        }

        /// <summary>The program's start: Program.Datenbank from the first argument, then FrmMain (on an STA thread).</summary>
        private static void WithFrmMain(string argument, Action<FrmMain> job)
        {
            Exception failure = null;
            // WinForms controls need an STA thread. An exception left on a bare thread would end
            // the process, so it is carried back and thrown on the test thread.
            var thread = new Thread(() =>
            {
                try
                {
                    // FrmMain takes its database from this field while it is built, so the field
                    // is set before the form.
                    typeof(CDatenbank).Assembly.GetType("LittleQuery.Program").GetField("Datenbank").SetValue(null, argument);
                    using (var form = new FrmMain())
                    {
                        // The exit handler runs even after a failed assertion, so the form leaves
                        // through its own menu path.
                        try { job(form); }
                        finally { Call(form, "mnuFileExit_Click", null, EventArgs.Empty); }
                    }
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        [Fact]
        public void StartArgumentCreatesTheDatabaseAndTheRecentListOpensIt()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("neu.fdb");
                WithFrmMain(file, form =>
                {
                    Assert.True(System.IO.File.Exists(file));
                    Assert.Equal("Little Query - " + file, form.Text);
                    Assert.Equal("SYSDBA", Get<TextBox>(form, "txtUser").Text);
                    TreeView tree = Get<TreeView>(form, "tree");
                    Assert.Equal(new[] { "Tables", "Views", "System tables" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Contains(tree.Nodes[2].Nodes.Cast<TreeNode>(), n => (string)n.Tag == "RDB$DATABASE");
                });

                // A second start without an argument opens nothing. The recent list still holds
                // the file from the first start.
                WithFrmMain("", form =>
                {
                    Button execute = Get<Button>(form, "btnExecute");
                    Assert.False(execute.Enabled);
                    ToolStripItem recent = Get<ToolStripMenuItem>(form, "mnuFileLast").DropDownItems[0];
                    Assert.Equal(file, recent.Text);

                    Call(form, "mnuFileLast_Click", recent, EventArgs.Empty);

                    Assert.True(execute.Enabled);
                    Assert.Equal("Little Query - " + file, form.Text);
                });
            }
        }

        [Fact]
        public void ExecuteRunsTheScriptAndShowsItsResultAsTextGridAndHistory()
        {
            Setting("StopOnError", true);
            Setting("ShowRowCount", true);
            using (var folder = new TestFolder())
                WithFrmMain(folder.File("stoffe.fdb"), form =>
                {
                    TextBox sql = Get<TextBox>(form, "txtSQL1");
                    sql.Text = "CREATE TABLE STOFF (ID INTEGER, NAME VARCHAR(10), NOTIZ BLOB SUB_TYPE TEXT);\nCOMMIT;";
                    Call(form, "btnExecute_Click", null, EventArgs.Empty);
                    Call(form, "btnRefresh_Click", null, EventArgs.Empty);
                    TreeNode table = Get<TreeView>(form, "tree").Nodes[0].Nodes.Cast<TreeNode>().Single();
                    Assert.Equal("STOFF", table.Tag);
                    Assert.Equal("NAME: varchar(10)", table.Nodes[1].Text);

                    // The comment line contains a semicolon but is dropped, not run as a
                    // statement.
                    sql.Text = "INSERT INTO STOFF VALUES (1, 'CSB', 'gelöst');\n-- Kommentar; kein Befehl\nSELECT ID, NAME, NOTIZ FROM STOFF;";
                    Call(form, "btnExecute_Click", null, EventArgs.Empty);

                    string result = Get<TextBox>(form, "txtResult").Text;
                    Assert.Contains("affected 1 rows", result);
                    Assert.Matches(@"\n\s*1\s+CSB\s+gelöst\r?\n", result);
                    Assert.Contains("1 rows.", result);
                    Assert.DoesNotContain("Kommentar", result);
                    TabControl tabs = Get<TabControl>(form, "tabRegister");
                    // Two tab pages: the text result and a grid for the SELECT.
                    Assert.Equal(2, tabs.TabPages.Count);
                    DataTable grid = (DataTable)((DataGridView)tabs.TabPages[1].Controls[0]).DataSource;
                    Assert.Equal("CSB", grid.Rows.Cast<DataRow>().Single()["NAME"]);
                    // The history holds one entry per Execute.
                    Assert.Equal(2, Get<ComboBox>(form, "cbHistory").Items.Count);

                    Get<TreeView>(form, "tree").SelectedNode = table;
                    Call(form, "btnShow_Click", null, EventArgs.Empty);
                    // FrmShowTable opens without blocking, so it is found through OpenForms and
                    // disposed here. The text BLOB arrives as a string.
                    using (Form shown = Application.OpenForms.OfType<FrmShowTable>().Single())
                    {
                        DataTable rows = (DataTable)shown.Controls.OfType<DataGridView>().Single().DataSource;
                        Assert.Equal("gelöst", rows.Rows.Cast<DataRow>().Single()["NOTIZ"]);
                    }
                });
        }

        private static string Run(string file, string script)
        {
            using (var db = new CDatenbank())
            {
                db.Open(file, null);
                // A fresh Open leaves the result empty.
                Assert.Equal("", db.Result());
                db.Execute(script, null);
                return db.Result();
            }
        }

        [Fact]
        public void ScriptIsSplitAtTheTerminatorOutsideQuotesAndComments()
        {
            Setting("StopOnError", true);
            Setting("CommitOnExit", true);
            using (var folder = new TestFolder())
            {
                // Semicolons inside quotes or comments do not end a statement. '--' inside quotes
                // is not a comment, and a double quote inside a single-quoted string does not open
                // an identifier. After SET TERM ^ the terminator is '^', and the last statement
                // needs none.
                string result = Run(folder.File("t.fdb"),
                    "CREATE TABLE T (ID INTEGER, NAME VARCHAR(20));\nCOMMIT;\n" +
                    "/* block; comment */ INSERT INTO T VALUES (1, 'a;b'); -- line; comment\n" +
                    "INSERT INTO T VALUES (2, '--x');\n" +
                    "INSERT INTO T VALUES (4, 'd\"; e');\n" +
                    "SET TERM ^;\nINSERT INTO T VALUES (3, 'c')^\n" +
                    "SELECT ID, NAME FROM T ORDER BY ID");

                Assert.Equal(5, result.Split('\n').Count(l => l.StartsWith("OK - The command has no result set")));
                Assert.Matches(@"1\s+a;b\r?\n\s+2\s+--x\r?\n\s+3\s+c\r?\n\s+4\s+d""; e\r?\n", result);
                Assert.DoesNotContain("comment", result);
            }
        }

        [Fact]
        public void PrintGoesOnWithTheRestOfAWrappedLineOnTheNextPage()
        {
            WithFrmMain("", form =>
            {
                // 47 short lines and one of 250 characters (4 printed rows): on A4, 48 rows a page, only its first row fits on page 1
                TextBox sql = Get<TextBox>(form, "txtSQL1");
                sql.Text = string.Join("\r\n", Enumerable.Repeat("x", 47).Concat(new[] { new string('y', 250) }));
                // printDocument1_PrintPage prints from zeilen. Split at '\n' keeps the '\r' on
                // each line, as the text box text has it.
                typeof(FrmMain).GetField("zeilen", Members).SetValue(form, sql.Text.Split(new char[] { '\n' }));
                var seite = new System.Drawing.Printing.PageSettings { PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169), Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100) };
                var mitText = new System.Collections.Generic.List<bool>();
                bool weiter = true;
                // The limit of five pages ends the loop if HasMorePages never turns false.
                while (weiter && mitText.Count < 5)
                    using (var bild = new System.Drawing.Bitmap(827, 1169))
                    using (var grafik = System.Drawing.Graphics.FromImage(bild))
                    {
                        var e = new System.Drawing.Printing.PrintPageEventArgs(grafik, new System.Drawing.Rectangle(100, 100, 627, 969), new System.Drawing.Rectangle(0, 0, 827, 1169), seite);
                        Call(form, "printDocument1_PrintPage", null, e);
                        weiter = e.HasMorePages;
                        // the first printed row of the page (y 40..58, from x 30)
                        mitText.Add(Enumerable.Range(30, 400).Any(x => Enumerable.Range(40, 18).Any(y => bild.GetPixel(x, y).A != 0)));
                    }
                // Exactly two pages, and both start with printed text: the wrapped line goes on at
                // the top of page 2.
                Assert.Equal(new[] { true, true }, mitText);
            });
        }

        [Fact]
        public void CommitRollbackSetTransactionAndCloseFollowTheTransactionRules()
        {
            Setting("StopOnError", true);
            // Without AutoCommit, only COMMIT, SET TRANSACTION and closing decide what stays.
            Setting("AutoCommit", false);
            Setting("CommitOnExit", false);
            using (var folder = new TestFolder())
            {
                string file = folder.File("tr.fdb");
                string result = Run(file,
                    "CREATE TABLE T (ID INTEGER); COMMIT;\n" +
                    "INSERT INTO T VALUES (1); COMMIT;\n" +
                    "INSERT INTO T VALUES (2); ROLLBACK;\n" +
                    "INSERT INTO T VALUES (3); SET TRANSACTION ISOLATION LEVEL SNAPSHOT;\n" +
                    "SET TRANSACTION ISOLATION LEVEL SERIALIZABLE;\n" +
                    "INSERT INTO T VALUES (4);");
                // SNAPSHOT is not an accepted level; SERIALIZABLE is.
                Assert.Contains("Unknown isolation level.", result);
                Assert.Contains("Isolation level set.", result);

                // 2 was rolled back, 3 committed by SET TRANSACTION, 4 rolled back on close
                string rows = Run(file, "SELECT ID FROM T ORDER BY ID");
                Assert.Matches(@"=\r?\n\s*1\r?\n\s*3\r?\n\r?\n2 rows\.", rows);
            }
        }

        [Fact]
        public void StopOnErrorEndsTheScriptAndKeepsTheError()
        {
            Setting("StopOnError", true);
            using (var folder = new TestFolder())
            using (var db = new CDatenbank())
            {
                db.Open(folder.File("e.fdb"), null);
                // With StopOnError, Execute throws at the first failing statement. The rest never
                // runs, and the error text stays in Result.
                Assert.ThrowsAny<Exception>(() => db.Execute("SELECT * FROM NICHTDA; CREATE TABLE DANACH (ID INTEGER);", null));
                Assert.Contains("NICHTDA", db.Result());
                Assert.DoesNotContain("DANACH", db.Result());
            }
        }
    }
}
