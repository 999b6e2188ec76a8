using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evdania.Kosim.Data.ImportISYBAU96;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.ImportISYBAU96;
using Xunit;

namespace Evdania.Tests.ImportWizard
{
    /// <summary>
    /// The ISYBAU-96 import wizard (028 FormBasis) as the main program opens it on a new inventory.
    /// The wizard keeps its boundary conditions in the user's application-data folder; the tests point
    /// that folder (XDG_CONFIG_HOME under Mono) into their own folder, so each starts from the defaults.
    /// </summary>
    [Collection("Inventory")]
    public class ImportWizardTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Members).GetValue(target);

        private static void Invoke(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Members).Invoke(target, args);

        private static InventoryManager NewProject()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            return m;
        }

        [Fact]
        public void WizardStepsThroughItsPagesAndLeavesTheNetworkInTheInventory()
        {
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            using (var folder = new TestFolder("isybau"))
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder.Path);
                try
                {
                    InventoryManager im = NewProject();
                    int idDach;
                    using (var form = new FormBasis(ref im))
                    {
                        form.Show();
                        Button weiter = Get<Button>(form, "btnWeiter");
                        weiter.PerformClick();
                        // 1 areas: roofs as areas of their own
                        Get<CheckBox>(Get<UctrlRbFlaechen>(form, "uctrlRbFlaechen"), "checkBox_Dach").Checked = true;
                        weiter.PerformClick();
                        // 2 surface runoff: a parameter set for the roofs, the flow time of paved areas
                        var ofAbfl = Get<UctrlRbOberflaechenabfluss>(form, "uctrlRbOfAbfl");
                        ComboBox dach = Get<ComboBox>(ofAbfl, "comboBox_Dach");
                        dach.SelectedIndex = 1;
                        idDach = (int)((System.Data.DataRow)dach.SelectedItem)["id"];
                        Get<TextBox>(ofAbfl, "textBox_FliesszeitBefestigt").Text = "2.5";
                        weiter.PerformClick();
                        weiter.PerformClick();
                        weiter.PerformClick();
                        // 5 files: the K file and the ST file, as the file dialogs would enter them
                        var files = Get<UctrlFiles>(form, "uctrlFiles");
                        Get<TextBox>(files, "txtBoxFileK").Text = folder.File("netz.K");
                        Get<RadioButton>(files, "rBtn_TypST").Checked = true;
                        Get<TextBox>(files, "txtBoxFileST").Text = folder.File("netz.ST");
                        Assert.True(weiter.Enabled);
                        // reads and checks, then shows the special structures; back leads to the files, which are read again
                        weiter.PerformClick();
                        Get<Button>(form, "btnZurueck").PerformClick();
                        Assert.True(Get<Panel>(form, "pnlMain").Controls.Contains(files));
                        weiter.PerformClick();
                        Assert.Equal("S3", Get<ImportISYBAU96Manager>(form, "manager").dsIsybau96.Speichereinrichtung.Single().name);
                        // the special structures saved as SB XML into the file chosen in the save dialog
                        var sb = Get<UctrlSB>(form, "uctrlSB");
                        Get<SaveFileDialog>(sb, "saveFileDialog_SB").FileName = folder.File("bearbeitet.SB");
                        Invoke(sb, "saveFileDialog_SB_FileOk", null, new System.ComponentModel.CancelEventArgs());
                        Assert.Contains("S3", File.ReadAllText(folder.File("bearbeitet.SB")));
                        // processes and exports, then shows the final page
                        weiter.PerformClick();
                        Get<CheckBox>(Get<UctrlBeenden>(form, "uctrlBeenden"), "checkBox_Protokoll").Checked = false;
                        Get<Button>(form, "btnBeenden").PerformClick();
                        Assert.True(form.FinishedOK);
                    }

                    KosimInventory ds = im.dsKosimInventory;
                    Assert.Equal(new[] { "S1", "S2" }, ds.Schacht.Select(r => r.Bezeichnung).OrderBy(n => n));
                    Assert.Contains(ds.Transport, r => r.Bezeichnung == "H1");
                    Assert.Equal("S3", ds.Mischwasserbauwerk.Single().Bezeichnung);
                    Assert.Equal("S4", ds.Klaeranlage.Single().Bezeichnung);
                    KosimInventory.FlaecheRow roof = ds.Flaeche.Single(r => r.IDParametersatzAbfluss == idDach);
                    Assert.Equal(0.2, roof.Flaeche, 3);
                    Assert.Equal(2.5, roof.FliesszeitOberflaeche);
                    // the boundary conditions are kept for the next import
                    Assert.Contains("<parameterdach>" + idDach + "</parameterdach>", File.ReadAllText(Directory.GetFiles(folder.Path, "*ImportISYBAU.config", SearchOption.AllDirectories).Single()));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                }
            }
        }

        /// <summary>
        /// The surface-runoff page shows the boundary conditions and takes them back unchanged under a
        /// German culture: the parameter set by its id, the flow times in the "." format the wizard hands it.
        /// </summary>
        [Fact]
        public void SurfaceRunoffPageGivesBackWhatItShowsUnderAGermanCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                InventoryManager im = NewProject();
                int id = im.dsKosimInventory.ParametersatzAbflussBefestigt[2].id;
                Randbedingungen.Parameterbefestigt = id;
                Randbedingungen.Fliesszeitbefestigt = 1.5;
                var page = new UctrlRbOberflaechenabfluss(new NumberFormatInfo { NumberGroupSeparator = "", NumberDecimalSeparator = "." });
                Invoke(page, "GetRbOfAbfl", im);
                Randbedingungen.Parameterbefestigt = 0;
                Randbedingungen.Fliesszeitbefestigt = 0;
                Invoke(page, "SetRbOfAbfl");
                Assert.Equal(id, Randbedingungen.Parameterbefestigt);
                Assert.Equal(1.5, Randbedingungen.Fliesszeitbefestigt);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// A cross section the transport page can't read keeps the boundary condition it showed.
        /// </summary>
        [Fact]
        public void TransportPageKeepsTheCrossSectionForTextItCannotRead()
        {
            double querschnitt = Randbedingungen.Querschnitt;
            try
            {
                Randbedingungen.Querschnitt = 1.5;
                var page = new UctrlRbAbflusstransport(new NumberFormatInfo { NumberGroupSeparator = "", NumberDecimalSeparator = "." });
                Invoke(page, "GetRbAbflTransp");
                Get<TextBox>(page, "textBox_Querschnitt").Text = "";
                Invoke(page, "SetRbAbflTransp");
                Assert.Equal(1.5, Randbedingungen.Querschnitt);
            }
            finally
            {
                Randbedingungen.Querschnitt = querschnitt;
            }
        }
    }
}
