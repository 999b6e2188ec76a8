/*
 * Reads the shipped config files through the core's own load methods and drives the
 * measurement-format editor dialog, checking what each file or dialog state yields. Each load
 * method returns a bool and hands its failure back in an out exception, which the assertions pass
 * on as their message, so a failed load shows its cause. The editor tests touch ViewerHost.Manager
 * first so that the shared manager exists before the dialog opens. One test overwrites the format
 * file on disk and puts it back or deletes it in finally, so later tests see the earlier state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Evdania.Gui.Controls;
using Evdania.Kosim.Data.Process;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Viewer;
using Xunit;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The view definitions and settings files the viewer core ships in its "config" folder, read through its own
    /// classes as the viewer reads them.
    /// </summary>
    public class ViewDefinitionTests
    {
        /// <summary>
        /// Resolves names against the running assembly's base directory, so the tests read the
        /// copies placed beside the build output.
        /// </summary>
        private static string Config(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", file);

        [Fact]
        public void MeasurementFormatEditorFindsItsTargetTableWithKeyAndTimeColumn()
        {
            // as FrmMessdatenFormat_Load reads MESSDATEN.view.config.xml
            Assert.True(Viewdefinition.LoadFromFile(Config("MESSDATEN.view.config.xml"), out Viewdefinition viewdef, out Exception error), error?.ToString());
            // Single fails on zero or on several matches, so the definition must hold exactly one
            // table whose name contains "LAU_".
            ViewdefinitionTabelle tabelle = viewdef.Tabelle.Single(t => t.Name.Contains("LAU_"));
            // The primary-key column the table names must itself be among the table's listed
            // columns.
            Assert.Contains(tabelle.Spalte, s => s.Name == tabelle.PKeySpalte);
            Assert.Contains(tabelle.Spalte, s => s.Name == "ZEITPUNKT");
        }

        [Fact]
        public void MeasurementFormatEditorSwitchesBetweenNewFormatsWithoutTargetTable()
        {
            // the editor as the viewer opens it, its config folder set by the one ViewerManager
            Assert.NotNull(ViewerHost.Manager);
            // The using block disposes the dialog even when an assertion throws.
            using (var dialog = new FrmMessdatenFormat())
            {
                dialog.Show();
                // Find with true also searches nested containers, and Single fails unless exactly
                // one control has that name.
                var neu = (System.Windows.Forms.Button)dialog.Controls.Find("btnNeu", true).Single();
                neu.PerformClick();
                var zieltabelle = (System.Windows.Forms.ComboBox)dialog.Controls.Find("cbZieltabelle", true).Single();
                Assert.True(zieltabelle.Enabled);
                Assert.Equal(-1, zieltabelle.SelectedIndex);
                // named, a second new format, then back to the first: the second's entries are taken over on leaving it
                var formate = (System.Windows.Forms.ComboBox)dialog.Controls.Find("cbMessdatenFormat", true).Single();
                formate.Text = "Pegel";
                // Runs the child controls' validation, as leaving a field does, before the next
                // new format is started.
                dialog.ValidateChildren();
                neu.PerformClick();
                formate.Text = "Regenschreiber";
                dialog.ValidateChildren();
                // Count - 2 is the entry before the last one. For example, with the entries ending
                // in Pegel, Regenschreiber, it is Pegel, which the next line expects.
                formate.SelectedIndex = formate.Items.Count - 2;
                Assert.Equal("Pegel", formate.Text);
                // Switching back must leave the target table unselected, since no target was
                // chosen for either new format.
                Assert.Equal(-1, zieltabelle.SelectedIndex);
                dialog.Close();
            }
        }

        [Fact]
        public void MeasurementFormatEditorCreatesAndSavesANewFormatWhenItsFormatFileCannotBeRead()
        {
            Assert.NotNull(ViewerHost.Manager);
            // The format file is shared state, so its text is kept first, or null when the file
            // does not exist yet.
            string datei = MessdatenFormatbeschreibung.Dateiname;
            string vorher = File.Exists(datei) ? File.ReadAllText(datei) : null;
            File.WriteAllText(datei, "<MessdatenFormatbeschreibung>");   // cut off: the load fails, the editor says so
            try
            {
                FrmMessdatenFormat dialog;
                // The timer runs only while the constructor runs, so it closes message boxes shown
                // during construction, which would otherwise block the test.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Message boxes are found by a type name containing "MessageBox". ToList
                        // copies them first, so closing does not change OpenForms while it is
                        // being enumerated.
                        foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                            .Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                            box.Close();
                    };
                    timer.Start();
                    dialog = new FrmMessdatenFormat();
                }
                using (dialog)
                {
                    dialog.Show();
                    var neu = (System.Windows.Forms.Button)dialog.Controls.Find("btnNeu", true).Single();
                    // New must stay usable even though the format file could not be read.
                    Assert.True(neu.Enabled);
                    neu.PerformClick();
                    dialog.Controls.Find("cbMessdatenFormat", true).Single().Text = "Pegel";
                    dialog.ValidateChildren();
                    ((System.Windows.Forms.Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                }
                // Reading the file back proves that OK saved a readable description holding just
                // the one new format.
                MessdatenFormatbeschreibung.Load(out MessdatenFormatbeschreibung gelesen, out Exception error);
                Assert.Null(error);
                Assert.Equal("Pegel", gelesen.Messdatenformat.Single().Name);
            }
            finally
            {
                // Restores the earlier text, or removes the file if there was none before.
                if (vorher != null)
                    File.WriteAllText(datei, vorher);
                else
                    File.Delete(datei);
            }
        }

        [Fact]
        public void ResultViewDefinitionDescribesEveryTableTheSimulationExportWrites()
        {
            // the result database holds one table per table of the process results (022's export), named as the
            // database gives them back
            Assert.True(Viewdefinition.LoadFromFile(Config("KOSIM.view.config.xml"), out Viewdefinition viewdef, out Exception error), error?.ToString());
            Assert.Equal(TypProdukt.KOSIM, viewdef.Produkt);
            HashSet<string> beschrieben = new HashSet<string>(viewdef.Tabelle.Select(t => t.Name));
            // A table of a fresh process instance that is missing from the definition fails the
            // test with its upper-cased name.
            foreach (DataTable table in new KosimProcess().Tables)
                Assert.Contains(table.TableName.ToUpperInvariant(), beschrieben);
        }

        [Fact]
        public void DefaultSettingsAreTakenOverAndSavedSettingsReadBack()
        {
            // as ViewerManager takes over the shipped settings on a new version and Einstellungen.Save keeps them
            Assert.True(Einstellungen.LoadFromFile(Config("Einstellungen.config.xml"), out Einstellungen einstellungen, out Exception error), error?.ToString());
            // The shipped diagram defaults must come through the loader unchanged.
            Assert.Equal("Arial", einstellungen.Diagramme.FontName);
            Assert.Equal(1, einstellungen.Diagramme.LineThickness);

            // Saving into a temporary folder leaves the shipped file untouched.
            using (var folder = new TestFolder())
            {
                einstellungen.Firmendaten.Ort = "Musterstadt";
                // Adding a list entry checks that collections, not only single values, survive the
                // save and load round trip.
                einstellungen.Tabellenfenster.Add(new EinstellungenTabellenfenster { Title = "Schacht", Width = 640, Height = 480 });
                Assert.True(einstellungen.SaveToFile(folder.File("Einstellungen.config.xml"), out error), error?.ToString());

                // The same loader reads the saved file back, so the writer and the reader must
                // agree on the format.
                Assert.True(Einstellungen.LoadFromFile(folder.File("Einstellungen.config.xml"), out Einstellungen gelesen, out error), error?.ToString());
                Assert.Equal("Musterstadt", gelesen.Firmendaten.Ort);
                Assert.Equal(640, gelesen.Tabellenfenster.Single(t => t.Title == "Schacht").Width);
            }
        }
    }
}
