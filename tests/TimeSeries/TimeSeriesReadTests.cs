/*
 * Reads the same time-series test data once as CSV and once in binary form through
 * TimeSeriesManager, each from a fresh copy in a TestFolder. Both tests then check the resulting
 * dataset's period and pollutant list. The CSV test goes further and checks elements, streams,
 * time points and individual values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;
using TS = Evdania.Kosim.Data.TimeSeries;

namespace Evdania.Tests.TimeSeries
{
    public class TimeSeriesReadTests
    {
        [Fact]
        public void ReadsCsvTimeSeries()
        {
            // The culture is saved because it belongs to the whole thread. It is restored in
            // finally, so de-DE does not leak into later tests on the same thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Dates in the file are parsed with the culture of the (German) program.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var folder = new TestFolder("timeseries"))
                {
                    // Format and Filename are set before Read, which takes both from the manager.
                    var manager = new TS.TimeSeriesManager { Format = TS.TimeSeriesManager.Formattyp.CSV, Filename = folder.File("ganglinie.csv") };
                    manager.Read();
                    TS.TimeSeries ds = manager.dsTimeSeries;

                    Assert.Equal(new DateTime(2005, 6, 13), ds.Zeitraum[0].Beginn);
                    Assert.Equal(new DateTime(2005, 6, 14), ds.Zeitraum[0].Ende);
                    // Q comes first although the file does not list it.
                    Assert.Equal(new[] { "Q", "CSB", "NH4-N" }, ds.Stoffgroessen.Select(r => r.Bezeichnung));
                    Assert.Equal(new[] { "Überlauf Nord", "RÜB Süd" }, ds.Element.Select(r => r.Bezeichnung));
                    // The counts fit together: two time points times three streams times three
                    // pollutants gives the 18 values checked below.
                    Assert.Equal(3, ds.Stream.Count);
                    Assert.Equal(2, ds.Zeitreihe.Count);
                    Assert.Equal(18, ds.ZeitreiheElement.Count);

                    // A V line holds, element by element and for each of its streams in id order,
                    // one value per pollutant.
                    int zeitreihe = ds.Zeitreihe.Single(r => r.Zeitpunkt == new DateTime(2005, 6, 13, 0, 10, 0)).id;
                    // Finds the value for the chosen time point by stream name and pollutant name.
                    // Single throws if a match is missing or duplicated, so either fails the test.
                    Func<string, string, double> wert = (stream, stoff) => ds.ZeitreiheElement.Single(r =>
                        r.IDZeitreihe == zeitreihe
                        && r.IDStream == ds.Stream.Single(s => s.Bezeichnung == stream).id
                        && r.IDStoffgroesse == ds.Stoffgroessen.Single(s => s.Bezeichnung == stoff).id).Wert;
                    // These sample different streams and pollutants within one time point, to
                    // check that the values are assigned in the order described above.
                    Assert.Equal(4.5, wert("Entlastung Nord", "Q"));
                    Assert.Equal(2.0, wert("Entlastung Nord", "NH4-N"));
                    Assert.Equal(50.0, wert("Entlastung Süd", "CSB"));
                    Assert.Equal(6.5, wert("Weiterleitung Süd", "Q"));
                    Assert.Equal(3.0, wert("Weiterleitung Süd", "NH4-N"));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ReadsBinaryFileBesideTheGivenOne()
        {
            using (var folder = new TestFolder("timeseries"))
            {
                // The binary format reads the .klzb file of the same name.
                var manager = new TS.TimeSeriesManager { Format = TS.TimeSeriesManager.Formattyp.BIN, Filename = folder.File("ganglinie.csv") };
                manager.Read();
                TS.TimeSeries ds = manager.dsTimeSeries;

                Assert.Equal(new DateTime(2005, 6, 13), ds.Zeitraum[0].Beginn);
                Assert.Equal(new DateTime(2005, 6, 14), ds.Zeitraum[0].Ende);
                Assert.Equal(new[] { "Q", "CSB", "NH4-N" }, ds.Stoffgroessen.Select(r => r.Bezeichnung));
                // The binary read yields the period and the pollutants, but no time points.
                Assert.Equal(0, ds.Zeitreihe.Count);
            }
        }
    }
}
