using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Database;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.Gis
{
    /// <summary>
    /// The viewer's layer manager: elements found by name and id, selected, coloured by name and filtered by group.
    /// </summary>
    public class ViewerLayerManagerTests
    {
        private readonly ViewerLayerManager manager = new ViewerLayerManager(new EvdaniaMap { Size = new Size(400, 300) }, null, null);
        private readonly EinzelflaecheLayer flaechen;
        private readonly StrassenablaufLayer abläufe;

        public ViewerLayerManagerTests()
        {
            var gruppe = manager.CreateMapGroup("Flächen", "GruppeFlaechen");
            flaechen = new EinzelflaecheLayer("Einzelfläche", Color.AntiqueWhite, manager);
            abläufe = new StrassenablaufLayer("Straßenablauf", Color.Transparent, manager);
            manager.AddFeatureLayer(gruppe, flaechen);
            manager.AddFeatureLayer(gruppe, abläufe);
            var polygon = new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(50, 0), new Coordinate(0, 50), new Coordinate(0, 0) }));
            manager.AddElement(new MapEinzelflaeche { Id = 7, Name = "EF 1", Objektart = "EFL", Geometrie = polygon });
            for (int i = 1; i <= 2; i++)
            {
                var a = new MapStrassenablauf { Id = 10 + i, Name = "SA " + i, Objektart = "STRABL" };
                a.SetCoordinates(i * 10, 5);
                manager.AddElement(a);
            }
        }

        [Fact]
        public void ElementIsFoundSelectedAndColouredByName()
        {
            MapElement ef = manager.GetElementByName("EF 1", EObjekttyp.Einzelflaeche);
            Assert.Same(ef, manager.GetElementById(7));
            Assert.Null(manager.GetElementByName("EF 1", EObjekttyp.Knoten));
            manager.GetArtById(7, out int art, out _);
            Assert.Equal(5, art);

            manager.SelectElements(new List<MapElement> { manager.GetElementByName("SA 2", EObjekttyp.Strassenablauf), null });
            Assert.Equal(new[] { "SA 2" }, manager.GetListeSelektiert<MapStrassenablauf>().Select(e => e.Name));
            Assert.Empty(manager.GetListeSelektiert<MapEinzelflaeche>());

            manager.Einfaerben(null, null, new Dictionary<string, EvdaniaColor> { { "EF 1", new EvdaniaColor(Color.Red) }, { "EF 9", new EvdaniaColor(Color.Blue) } },
                null, new Dictionary<string, EvdaniaColor> { { "SA 1", new EvdaniaColor(Color.Blue) } }, true);
            manager.TryGetInfo(7, out Info info);
            Assert.Equal(Color.Red, ef.EvdaniaColor.GetColor());
            Assert.Equal(Color.Red.ToArgb(), flaechen.Layer.GetSymbolizer(info.Feature).FillColor.ToArgb());

            manager.ResetColor();
            Assert.Null(ef.EvdaniaColor);
            Assert.Null(manager.GetElementById(11).EvdaniaColor);
        }

        [Fact]
        public void GroupFilterShowsOnlyTheGroupOrAllButIt()
        {
            var gruppe = new GruppenzuordnungsListe { new Gruppenzuordnung { ElementID = 12 } };
            manager.TryGetInfo(11, out Info sa1);
            manager.TryGetInfo(12, out Info sa2);

            manager.FilterByGroup(gruppe, false);
            Assert.Equal(new[] { false, true }, new[] { sa1, sa2 }.Select(i => abläufe.Layer.IsFeatureVisible(i.Feature)));
            manager.FilterByGroup(gruppe, true);
            Assert.Equal(new[] { true, false }, new[] { sa1, sa2 }.Select(i => abläufe.Layer.IsFeatureVisible(i.Feature)));
            manager.FilterByGroup(null, false);
            Assert.True(abläufe.Layer.IsFeatureVisible(sa2.Feature) && manager.GetElementById(7).Visible);
        }
    }
}
