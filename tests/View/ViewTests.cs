using System;
using System.IO;
using System.Linq;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View;
using Evdania.Kosim.View.Licence;
using Xunit;

namespace Evdania.Tests.View
{
    /// <summary>
    /// The main program (016) as Program starts it, without a licence (demo mode): each test drives one job through
    /// the main window and its managers. Needs a display (xvfb-run -a).
    /// </summary>
    public class ViewTests
    {
        public static string Demo(MainForm app, string argument)
        {
            return string.Join("\n", "demo=" + LizenzManager.Instance.IsDemo, "title=" + app.Text,
                "nachweis=" + app.GetCurrentNachweisView().Visible, "modus=" + KosimProject.modus);
        }

        [Fact]
        public void WindowOpensInDemoModeWithoutLicence()
        {
            using (var home = new TestFolder())
            {
                string result = KosimRun.Run(typeof(ViewTests), nameof(Demo), home.Path);
                Assert.Contains("demo=True", result);
                Assert.Contains("HinweisZurDemoversion", result);
                Assert.Contains("nachweis=True", result);
                Assert.Contains("NeuInstallationErforderlich", result);
            }
        }
    }
}
