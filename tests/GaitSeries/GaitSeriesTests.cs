/*
 * Exercises a project's daily (24 hourly factors) and yearly (365 daily factors) load profiles
 * through GaitSeriesManager. Each test builds a fresh default project, creates a profile in the
 * inventory, and loads it into the manager's own dataset with Read. It then edits points,
 * validates them with CheckGaitSeries and, for the daily profile, stores them back with Write. The
 * rule under test is that the factors sum to their count.
 */
using System.Data;
using System.Linq;
using Evdania.Kosim.Data.GaitSeries;
using Evdania.Kosim.Data.Inventory;
using Xunit;

namespace Evdania.Tests.GaitSeries
{
    /// <summary>
    /// Daily and yearly load profiles of a project as the profile editor handles them through
    /// GaitSeriesManager: read, checked, written back.
    /// </summary>
    [Collection("Inventory")]
    public class GaitSeriesTests
    {
        /// <summary>
        /// Builds an empty project with the default presets loaded; ReadVorbelegung must succeed,
        /// or the profiles below would have nothing to start from.
        /// </summary>
        private static InventoryManager NewProject()
        {
            var m = new InventoryManager("kosim.default");
            m.Clear();
            m.New();
            Assert.True(m.ReadVorbelegung());
            m.Complete();
            return m;
        }

        /// <summary>
        /// Single throws if no point or more than one point has this X. X values are whole hours or
        /// days, so exact double equality is reliable.
        /// </summary>
        private static Evdania.Kosim.Data.GaitSeries.GaitSeries.GanglinieElementRow Punkt(GaitSeriesManager gm, double x)
        {
            return gm.dsGaitSeries.GanglinieElement.Single(r => r.X == x);
        }

        [Fact]
        public void DailyProfileReadCheckedAndWrittenBack()
        {
            InventoryManager m = NewProject();
            // 0.5 from hour 0, 1.5 from hour 12: the project keeps only the points where the factor changes
            int id = PGanglinie.Create(ref m, PGanglinieTypKind.Tagesgang);
            PGanglinieElement.Get(ref m, id, 0).Wert = 0.5f;
            PGanglinieElement.Create(m, id, 12, 1.5);
            // Counts the elements of every other profile beforehand, so the end of the test can
            // show that Write touched only this profile's rows.
            int andere = m.dsKosimInventory.PGanglinieElement.Count(e => e.IDPGanglinie != id);

            var gm = new GaitSeriesManager(ref m, id, PGanglinieTypKind.Tagesgang, false);
            gm.Read();
            // Read expands the stored change points to all 24 hours. Hours 0 to 11 take 0.5 and
            // hours 12 to 23 take 1.5, so the sum is 12 × 0.5 + 12 × 1.5 = 24 and the check
            // passes.
            Assert.Equal(Enumerable.Range(0, 24).Select(h => (double)h), gm.dsGaitSeries.GanglinieElement.Select(r => r.X));
            Assert.Equal(0.5, Punkt(gm, 11).Y);
            Assert.Equal(1.5, Punkt(gm, 12).Y);
            string msg = "";
            Assert.True(gm.CheckGaitSeries(ref msg));

            // Hour 3 goes from 0.5 to 1.0, so the sum rises to 24.5 and the check fails.
            Punkt(gm, 3).Y = 1.0;
            Assert.False(gm.CheckGaitSeries(ref msg));
            Assert.Equal("Die Summe der 24 Stundenfaktoren muss 24 ergeben.", msg);

            // Hour 15 goes from 1.5 to 1.0, taking 0.5 off and bringing the sum back to 24.
            Punkt(gm, 15).Y = 1.0;
            Assert.True(gm.CheckGaitSeries(ref msg));
            gm.Write();

            // The view keeps only this profile's rows, sorted by KIndex, so dv[n] is hour n. After
            // Write all 24 hours are stored, not only the points where the factor changes.
            var dv = new DataView(m.dsKosimInventory.PGanglinieElement, "IDPGanglinie = " + id, "KIndex", DataViewRowState.CurrentRows);
            Assert.Equal(Enumerable.Range(0, 24), dv.Cast<DataRowView>().Select(r => (int)r["KIndex"]));
            Assert.Equal(1.0f, (float)dv[3]["Wert"]);
            Assert.Equal(1.0f, (float)dv[15]["Wert"]);
            Assert.Equal(0.5f, (float)dv[11]["Wert"]);
            Assert.Equal(24.0, PGanglinieElement.GetCheckSumme(dv, 24), 4);
            Assert.Equal(andere, m.dsKosimInventory.PGanglinieElement.Count(e => e.IDPGanglinie != id));
        }

        [Fact]
        public void YearlyProfileHasItsDaysUnderTheirMonthsAndSums365()
        {
            InventoryManager m = NewProject();
            int id = PGanglinie.Create(ref m, PGanglinieTypKind.Jahresgang);
            var gm = new GaitSeriesManager(ref m, id, PGanglinieTypKind.Jahresgang, false);
            gm.Read();

            Assert.Equal(12, gm.dsGaitSeries.Ganglinie.Count);
            Assert.Equal(365, gm.dsGaitSeries.GanglinieElement.Count);
            // January has 31 days, so day 32 is the first day of month 2 and is shown as "01.02.".
            Assert.Equal(2, Punkt(gm, 32).IDGanglinie);
            Assert.Equal("01.02.", Punkt(gm, 32).XasDateString);
            Assert.Equal(12, Punkt(gm, 365).IDGanglinie);
            // the editor joins the days to their months
            gm.dsGaitSeries.Relations.Add("DaysToMonth", gm.dsGaitSeries.Ganglinie.Columns["id"], gm.dsGaitSeries.GanglinieElement.Columns["IDGanglinie"]);
            // February has 28 child days through the relation, so the year is laid out without a
            // leap day, giving 365 days in 12 months.
            Assert.Equal(28, gm.dsGaitSeries.Ganglinie.Single(g => g.id == 2).GetChildRows("DaysToMonth").Length);

            string msg = "";
            Assert.True(gm.CheckGaitSeries(ref msg));
            // Setting day 100 to 2.0 moves the sum away from 365, which the check must report with
            // the yearly wording.
            Punkt(gm, 100).Y = 2.0;
            Assert.False(gm.CheckGaitSeries(ref msg));
            Assert.Equal("Die Summe der 365 Tagesfaktoren muss 365 ergeben.", msg);
        }
    }
}
