using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Xunit;

namespace Evdania.Tests.Misc
{
    public class MiscTests
    {
        /// <summary>
        /// The help file can't open here: a topic asked for ends in KosimHelp's own error path, without a
        /// window and without an exception for the dialog that asked.
        /// </summary>
        [Fact]
        public void HelpTopicEndsInItsErrorPath()
        {
            int offen = Application.OpenForms.Count;
            using (Form dialog = new Form())
            {
                Control c = dialog;
                KosimHelp.Init(ref c);
                KosimHelp.ShowTopic(KosimHelpID.Page_Sensitivitaetsanalyse);
                KosimHelp.ShowHelpTableOfContents();
                Application.DoEvents();
            }
            Assert.Equal(offen, Application.OpenForms.Count);
        }

        /// <summary>
        /// Placeholders of a configuration are replaced by the texts of the resources the editors name;
        /// unknown ones stay.
        /// </summary>
        [Fact]
        public void DisplayTextsOfConfigurationReplaced()
        {
            var rm = new ResourceManager("Evdania.Kosim.Misc.General", typeof(KosimHelp).Assembly);
            var xml = new MemoryStream(Encoding.UTF8.GetBytes("<Combo><Caption>{Ueberlauf}</Caption><Caption>{Unbekannt}</Caption><Caption>{Ueberlauf}</Caption></Combo>"));
            Assert.Equal("<Combo><Caption>Ablauf</Caption><Caption>{Unbekannt}</Caption><Caption>Ablauf</Caption></Combo>", XMLHelper.OpenXML(xml, rm));
        }

        /// <summary>
        /// A column whose rule is invalid (an unclosed list) adds neither its rule nor an operator to the filter.
        /// </summary>
        [Fact]
        public void FilterLeavesOutAnInvalidRuleWithItsOperator()
        {
            var parser = new DataTableWhereClauseParser { GlobalLogicalOperator = DataTableWhereClauseParser.GlobalLogicalOperatorKind.AND };
            parser.Parse(0, typeof(string), "Bezeichnung", "S1", null);
            Assert.Equal("Bezeichnung like 'S1*'", parser.Parse(1, typeof(string), "Ort", "=LISTE(Nord;Süd", null));
        }

        /// <summary>
        /// "=WIE" on the substance column with no substance matching is an invalid rule, not a lone ")".
        /// </summary>
        [Fact]
        public void FilterLeavesOutASubstanceLikeWithoutMatch()
        {
            var parser = new DataTableWhereClauseParser();
            var stoffe = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>
            {
                new System.Collections.Generic.KeyValuePair<string, string>("1", "CSB"),
            };
            Assert.Equal("", parser.Parse(0, typeof(int), "IDStoffTW", "=WIE NH4", stoffe));
        }
    }

    /// <summary>
    /// 027's stage editor of a pump as the property grid opens it (016 SchaltstufeEditor), on the pump's id.
    /// </summary>
    [Collection("Inventory")]
    public class LeistungsSchaltstufeFormTests
    {
        /// <summary>
        /// For a pump without a stage set the editor has nothing to edit; OK closes it and leaves the project as it was.
        /// </summary>
        [Fact]
        public void OkOnAPumpWithoutStagesClosesAndChangesNothing()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            int pumpe = Pumpe.Create(ref m, DatenKind.Kosimdaten);
            using (var form = new LeistungsSchaltstufeForm(ref m, pumpe))
            {
                form.Show();
                ((Button)typeof(LeistungsSchaltstufeForm).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                Assert.False(form.Visible);
            }
            Assert.Null(Leistungsstufe.Get(ref m, pumpe));
        }
    }
}
