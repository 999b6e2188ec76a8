using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DotSpatial.Controls;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.Gis
{
    /// <summary>
    /// The map's layers filled with the viewer's map objects as the viewer does it (groups, layers per kind,
    /// AddElement), objects found, selected and coloured by id, and the rules the map objects follow.
    /// </summary>
    public class GisTests
    {
        private readonly EvdaniaMap map = new EvdaniaMap { Size = new Size(400, 300) };
        private readonly EvdaniaView view;
        private readonly EvdaniaLayerManager manager;
        private readonly EinzelflaecheLayer flaechen;
        private readonly StrassenablaufLayer abläufe;
        private readonly NotizLayer notizen;

        public GisTests()
        {
            view = new EvdaniaView(map, null);
            manager = new EvdaniaLayerManager(map, null, view);
            manager.CreateLayers();
            MapGroup gruppe = manager.CreateMapGroup("Flächen", "GruppeFlaechen");
            flaechen = new EinzelflaecheLayer("Einzelfläche", Color.AntiqueWhite, manager);
            manager.AddFeatureLayer(gruppe, flaechen);
            MapGroup sonstige = manager.CreateMapGroup("Sonstige", "GruppeSonstige");
            notizen = new NotizLayer(manager);
            manager.AddFeatureLayer(sonstige, notizen);
            abläufe = new StrassenablaufLayer("Straßenablauf", Color.Transparent, manager);
            manager.AddFeatureLayer(sonstige, abläufe);
        }

        private static MapStrassenablauf Ablauf(int id, string name, double x, double y)
        {
            var a = new MapStrassenablauf { Id = id, Name = name, Objektart = "STRABL", Oberflaeche = 12.5, Schluckvermoegen = 4, Anschlussschacht = "S1 SCHACHT" };
            a.SetCoordinates(x, y);
            return a;
        }

        private static MapEinzelflaeche Flaeche(int id, string name)
        {
            var polygon = new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(100, 0), new Coordinate(100, 80), new Coordinate(0, 0) }));
            return new MapEinzelflaeche { Id = id, Name = name, Objektart = "EFL", Geometrie = polygon, Flaechentyp = 2, Regenschreiber = "R1", HaltungZugeordnet = true };
        }

        [Fact]
        public void LayersAreFilledFromTheElements()
        {
            manager.PrepareAdd();
            manager.AddElement(Flaeche(7, "EF 1"));
            manager.AddElement(Ablauf(11, "SA 1", 10, 20));
            manager.AddElement(new MapEinzelflaeche { Id = 8, Name = "ohne Geometrie" });
            manager.AddElement(Ablauf(12, "SA 2", 30, 40));
            manager.FinishedAdd();

            Assert.Single(flaechen.FeatureSet.Features);
            var row = flaechen.FeatureSet.Features[0].DataRow;
            Assert.Equal(new object[] { 7, "EF 1", "EFL", 2, "R1", true }, new[] { row["Id"], row["Name"], row["Objektart"], row["Flaechentyp"], row["Regenschreiber"], row["HaltungZugeordnet"] });
            Assert.Equal(new[] { "SA 1", "SA 2" }, abläufe.FeatureSet.Features.Select(f => (string)f.DataRow["Name"]));
            Assert.Equal(12.5, abläufe.FeatureSet.Features[0].DataRow["Oberfl"]);
            Assert.Equal("S1 SCHACHT", abläufe.FeatureSet.Features[0].DataRow["Schacht"]);
            Assert.True(manager.TryGetInfo(12, out Info info));
            Assert.Same(abläufe, info.Layer);
            Assert.Equal(new Coordinate(30, 40), info.Feature.Geometry.Coordinate);
            Assert.False(manager.TryGetInfo(8, out _));

            manager.ZoomFitMapGroups();
            Assert.True(map.ViewExtents.Contains(flaechen.FeatureSet.Extent));
        }

        [Fact]
        public void ElementIsSelectedAndColouredById()
        {
            manager.AddElement(Ablauf(11, "SA 1", 10, 20));
            manager.AddElement(Ablauf(12, "SA 2", 30, 40));

            abläufe.Select(new List<int> { 12, 99 });
            Assert.Equal(new[] { "SA 2" }, manager.GetListSelectedObjects().Cast<MapElement>().Select(e => e.Name));
            manager.TryGetInfo(12, out Info info);
            abläufe.DeSelectByFid(info.Feature.Fid);
            Assert.Empty(manager.GetListSelectedObjects());

            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen(9, 4);
            info.Feature.DataRow["Color"] = Color.Red.ToArgb();
            manager.Einfaerben();
            manager.TryGetInfo(11, out Info andere);
            Assert.Equal(Color.Red.ToArgb(), abläufe.Layer.GetSymbolizer(info.Feature).FillColor.ToArgb());
            Assert.Equal(9, abläufe.Layer.GetSymbolizer(info.Feature).Size);
            Assert.Same(abläufe.Layer.Symbolizer, abläufe.Layer.GetSymbolizer(andere.Feature));
        }

        [Fact]
        public void PointsAtZeroAreLeftOffWhenTheViewIgnoresThem()
        {
            view.Ignoriere0Koordinaten = true;
            manager.AddElement(Ablauf(11, "SA 0", 0, 0));
            manager.AddElement(Ablauf(12, "SA 1", 0, 5));

            Assert.False(manager.TryGetInfo(11, out _));
            Assert.True(manager.TryGetInfo(12, out _));
        }

        [Fact]
        public void ClearContentKeepsOrDropsTheLayers()
        {
            manager.AddElement(Ablauf(11, "SA 1", 10, 20));
            manager.ClearContent(false, true);
            Assert.False(manager.TryGetInfo(11, out _));
            Assert.Empty(abläufe.FeatureSet.Features);
            Assert.Equal(2, map.Layers.Count);

            manager.AddElement(Ablauf(11, "SA 1", 10, 20));
            Assert.True(manager.TryGetInfo(11, out _));
            manager.ClearContent();
            Assert.Empty(map.Layers);
        }

        [Fact]
        public void LinkRunsFromItsUpperToItsLowerNode()
        {
            MapNode oben = MapNode.Create(0), unten = MapNode.Create(2);
            oben.SetCoordinates(1, 2);
            unten.SetCoordinates(null, 3);
            MapLink link = MapLink.Create(1, oben, unten, null);

            Assert.IsType<MapWehr>(link);
            Assert.IsType<MapAuslass>(unten);
            Assert.Equal(new[] { new Coordinate(1, 2), new Coordinate(0, 3) }, link.GetGeometry().Coordinates);
            Assert.Contains(link, unten.GetLinks());
            Assert.Null(MapLink.Create(8, oben, unten, null));
        }

        [Fact]
        public void NennweiteFollowsTheProfile()
        {
            var ei = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.EI, Geometrie1 = 0.3 };
            var eiProfil = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.EI_50_100, Geometrie1 = 1.5 };
            var sonder = new MapHaltung(null, null, null)
            {
                Profiltyp = EProfiltyp.BENUTZERDEFINIERT, Geometrie1 = 1.0, Geometrie2 = 0.4,
                Sonderprofil = new Sonderprofil { Name = "Bogen", Normiert = true, Profilbreite = 0.75 }
            };

            Assert.Equal("DN 300", ei.Nennweite);
            Assert.Equal("1000/1500", eiProfil.Nennweite);
            Assert.Equal("750/1000", sonder.Nennweite);
            Assert.Equal("SON(Bogen)", sonder.Profil);
        }

        [Fact]
        public void ImagesLieBelowTheGroupsWhereTheyArePlaced()
        {
            using (var folder = new TestFolder())
            {
                string png = folder.File("luftbild.png");
                using (var bild = new Bitmap(20, 10)) bild.Save(png, ImageFormat.Png);
                File.WriteAllLines(folder.File("luftbild.pgw"), new[] { "2", "0", "0", "-2", "101", "219" });

                var hintergrund = manager.AddElement<EvdaniaImageLayer>(new MapImage { Name = "Plan", XKoordinate = 0, YKoordinate = 0, AusdehnungX = 100, AusdehnungY = 50, Transparenz = 25, BildObjToShow = new Bitmap(10, 10) });
                var geo = manager.AddElement(new MapGeoImage { Speicherort = png, Transparenz = 0, Visible = true });

                Assert.Equal(new Envelope(0, 100, 0, 50), hintergrund.Layer.Bounds);
                Assert.Equal(0.75f, hintergrund.Layer.Opacity);
                Assert.Equal(new Envelope(100, 140, 200, 220), geo.Layer.Bounds);
                Assert.Equal(new MapLayer[] { hintergrund.Layer, geo.Layer }, map.Layers.Take(2));
                Assert.Null(manager.AddElement<EvdaniaImageLayer>(new MapImage { Name = "ohne Bild", XKoordinate = 0, YKoordinate = 0, AusdehnungX = 1, AusdehnungY = 1 }));
                Assert.Throws<FileNotFoundException>(() => manager.AddElement(new MapGeoImage { Speicherort = folder.File("fehlt.png") }));
            }
        }

        [Fact]
        public void ShapeFileAndRainRasterAreShown()
        {
            using (var folder = new TestFolder())
            {
                string shp = folder.File("graeben.shp");
                var attribute = new NetTopologySuite.Features.AttributesTable { { "NAME", "G1" } };
                var graben = new NetTopologySuite.Features.Feature(new LineString(new[] { new Coordinate(0, 0), new Coordinate(30, 40) }), attribute);
                NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { graben }, shp);

                var shape = manager.AddElement(new MapShapefile { AbsPath = shp, Active = true });
                // 2 rows and 3 columns, as the rain-total query gives them (columns first)
                var raster = new EvdaniaRaster("ncols 3\nnrows 2\nxllcorner 10\nyllcorner 20\ncellsize 5\nNODATA_value -1\n1 2 3\n4 -1 6", 3, 2);
                var regen = manager.AddRainRasterLayer(raster, "Regensumme", 0.5f);

                Assert.Equal(new Envelope(0, 30, 0, 40), shape.Layer.Extent);
                Assert.Equal(6, raster.Werte[1, 2]);
                Assert.Equal(new Envelope(10, 25, 20, 30), regen.Layer.Bounds);
                Assert.Equal(Color.FromArgb(0, 0, 0, 0), ((Bitmap)regen.Layer.Image).GetPixel(1, 1));
                Assert.Equal(new MapLayer[] { shape.Layer, regen.Layer }, map.Layers.Take(2));
            }
        }
    }
}
