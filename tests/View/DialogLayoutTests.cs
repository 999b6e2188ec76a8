using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.View;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The dialogs that take their layout from their resources, each made as the program makes it and shown over
    /// the main window (KosimRun): no visible control may leave its window or group, or lie on a sibling.
    /// </summary>
    public class DialogLayoutTests
    {
        /// <summary>The visible controls of a window (and of its groups and panels) that leave it or overlap a sibling.</summary>
        private static IEnumerable<string> Faults(Control parent)
        {
            Control[] shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
            for (int i = 0; i < shown.Length; i++)
            {
                if (!parent.ClientRectangle.Contains(shown[i].Bounds))
                    yield return shown[i].Name + " outside " + parent.Name;
                for (int j = i + 1; j < shown.Length; j++)
                    if (shown[i].Bounds.IntersectsWith(shown[j].Bounds))
                        yield return shown[i].Name + " over " + shown[j].Name;
                if (shown[i] is GroupBox || shown[i] is Panel)
                    foreach (string fault in Faults(shown[i]))
                        yield return fault;
            }
        }

        public static string Dialogs(MainForm app, string folder)
        {
            // a new project and a run's result, which the report assistant shows
            app.fileNew();
            var manager = new ProcessManager(ref KosimProject.inventoryManager) { Format = ProcessManager.Formattyp.CSV, Filename = Path.Combine(folder, "ergebnis.ktsc") };
            manager.Read();
            var dialogs = new Func<Form>[]
            {
                () => new OptionsForm(OptionsFormKind.Komplett),
                () => new PDFBerichteForm(ref manager, Simulationstyp.KOSIM_NACHWEIS),
                () => new FormError(Check.checkInfo),
                () => new FormStoffparameterSonderbauwerk(new StoffparameterSonderbauwerkDescription(TypStoffparameterSonderbauwerkKind.Abbauleistung)),
                () => new OverviewForm(),
                () => new PaletteForm(),
                () => new StoffgroesseInfo_CollectionEditorForm(),
                () => new StoffRWElementInfo_CollectionEditorForm(),
                () => new AussengebietTeilflaecheInfo_CollectionEditorForm(),
            };
            var lines = new List<string>();
            // each twice: first with no window state kept (Mono keeps the registry under the user's home, not HOME),
            // then as the window state kept from the first leaves it
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Evdania GmbH\KOSIM", false);
            foreach (Func<Form> make in dialogs.Concat(dialogs))
                using (Form form = make())
                {
                    form.Show(app);
                    Application.DoEvents();
                    lines.Add(form.GetType().Name + ": " + string.Join(", ", Faults(form)));
                    form.Close();
                }
            return string.Join("\n", lines);
        }

        [Fact]
        public void DialogsKeepTheirControlsApartAndInside()
        {
            using (var folder = new TestFolder("process"))
            {
                string result = KosimRun.Run(typeof(DialogLayoutTests), nameof(Dialogs), folder.Path, folder.Path);
                Assert.True(result.Split('\n').Count(line => line.EndsWith(": ")) == 18, result);
            }
        }
    }
}
