/*
 * Tests the map view's layer manager the way the viewer uses it. Each test gets a fresh map, view
 * and layer manager from the constructor. Net elements are added with AddElement, usually between
 * PrepareAdd and FinishedAdd, and each lands in a feature layer for its kind. Later calls look
 * elements up by id or name and zoom, select, colour, filter or clear through that same manager.
 * Further tests cover map-object rules that need no map (link types, nominal widths) and image,
 * shapefile and rain-raster layers placed at the bottom of the layer stack.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DotSpatial.Controls;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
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
        /// <summary>
        /// The viewer's side of the map view: its fixed settings are the program's defaults.
        /// </summary>
        private class Viewer : IViewerManager
        {
            /// <summary>
            /// The only viewer service the view needs here: its fixed settings, built from the
            /// program's defaults with a null argument.
            /// </summary>
            public FesteProduktabhaengeEinstellung CreateFesteEinstellung() => new FesteProduktabhaengeEinstellung(null);
        }

        /// <summary>
        /// Gives the map a fixed 400 × 300 size, so zooming has a real view extent to fit.
        /// </summary>
        private readonly EvdaniaMap map = new EvdaniaMap { Size = new Size(400, 300) };
        private readonly EvdaniaViewerView view;
        private readonly ViewerLayerManager manager;

        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts with empty layers. The
        /// two static settings are assigned before CreateLayers, and the colour test relies on
        /// their values: point size 9 and line width 4.
        /// </summary>
        public GisTests()
        {
            view = new EvdaniaViewerView(map, null, null, new Viewer());
            manager = (ViewerLayerManager)view.LayerManager;
            EvdaniaBaseFeatureLayer.Einstellungen = view.FesteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen(9, 4);
            manager.CreateLayers();
        }

        /// <summary>
        /// Adds a node right away. MapNode.Create picks the class from the type number, type 0 a
        /// manhole and type 2 an outlet as the tests show. The name is what links look nodes up by.
        /// </summary>
        private MapNode Knoten(int typ, int id, string name, double x, double y)
        {
            MapNode knoten = MapNode.Create(typ);
            knoten.Id = id;
            knoten.Name = name;
            knoten.Objektart = "SCHACHT";
            knoten.ElementTypNummer = typ;
            knoten.SetCoordinates(x, y);
            manager.AddElement(knoten);
            return knoten;
        }

        private MapStrassenablauf Ablauf(int id, string name, double x, double y)
        {
            var a = new MapStrassenablauf { Id = id, Name = name, Objektart = "STRABL", Oberflaeche = 12.5, Schluckvermoegen = 4, Anschlussschacht = "S1 SCHACHT" };
            a.SetCoordinates(x, y);
            manager.AddElement(a);
            return a;
        }

        /// <summary>
        /// Returns null instead of throwing when the id was never added or was refused, since the
        /// out value is then null.
        /// </summary>
        private EvdaniaFeatureLayer LayerOf(int id)
        {
            manager.TryGetInfo(id, out Info info);
            return info?.Layer;
        }

        /// <summary>
        /// Nodes S1 (manhole), S2 (outlet), a pipe S1-S2 along its course, an area and a street inlet, as the
        /// viewer's map fill adds them.
        /// </summary>
        private void Netz()
        {
            // The whole net is added between PrepareAdd and FinishedAdd. The pipe is built from
            // the names of nodes already added, so the nodes must come first.
            manager.PrepareAdd();
            Knoten(0, 1, "S1", 0, 0);
            Knoten(2, 2, "S2", 100, 50);
            MapLink haltung = manager.CreateLinkFromNodes(0, "S1", "S2", new LineString(new[] { new Coordinate(0, 0), new Coordinate(60, 0), new Coordinate(100, 50) }));
            haltung.Id = 3;
            haltung.Name = "H1";
            haltung.Objektart = "HALTUNG";
            manager.AddElement(haltung);
            // The ring closes on its first point, as a LinearRing requires.
            var polygon = new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(100, 0), new Coordinate(100, 80), new Coordinate(0, 0) }));
            manager.AddElement(new MapEinzelflaeche { Id = 7, Name = "EF 1", Objektart = "EFL", Geometrie = polygon, Flaechentyp = 2, Regenschreiber = "R1", HaltungZugeordnet = true });
            Ablauf(11, "SA 1", 10, 20);
            manager.FinishedAdd();
        }

        [Fact]
        public void LayersAreFilledFromTheElements()
        {
            Netz();
            // An area without geometry is passed to AddElement but not kept; GetElementById(8)
            // returns null below.
            manager.AddElement(new MapEinzelflaeche { Id = 8, Name = "ohne Geometrie" });

            Assert.Equal(new[] { "AuslassDO", "SchachtDO", "RohrDO", "EinzelflaecheDO", "StrassenablaufDO" },
                new[] { 2, 1, 3, 7, 11 }.Select(id => LayerOf(id).InternerKlassenName));
            var row = LayerOf(7).FeatureSet.Features[0].DataRow;
            Assert.Equal(new object[] { 7, "EF 1", "EFL", 2, "R1", true }, new[] { row["Id"], row["Name"], row["Objektart"], row["Flaechentyp"], row["Regenschreiber"], row["HaltungZugeordnet"] });
            // The street inlet's connecting manhole is stored in the layer's Schacht column.
            Assert.Equal("S1 SCHACHT", LayerOf(11).FeatureSet.Features[0].DataRow["Schacht"]);
            // The pipe keeps its given three-point course instead of a straight line between its
            // nodes.
            Assert.Equal(3, manager.GetElementById(3).GetGeometry().NumPoints);
            // A link to an unknown node name gives null instead of an exception.
            Assert.Null(manager.CreateLinkFromNodes(0, "S1", "S9", null));
            Assert.Null(manager.GetElementById(8));
            // Only nodes and pipes belong to the net view; the area and street inlet do not.
            Assert.Equal(new[] { "S1", "S2" }, manager.GetNetzansichtNodes().OrderBy(n => n));
            Assert.Equal(new[] { "H1" }, manager.GetNetzansichtEdges());

            manager.ZoomFitMapGroups();
            Assert.True(map.ViewExtents.Contains(LayerOf(7).FeatureSet.Extent));
        }

        [Fact]
        public void ElementIsFoundSelectedAndColouredByName()
        {
            Netz();
            // Node 2 reports kind 0 and element type 2, the outlet type it was created with.
            manager.GetArtById(2, out int art, out int typ);
            Assert.Equal(new[] { 0, 2 }, new[] { art, typ });

            Assert.True(view.ZoomToObj("S2", EObjekttyp.Knoten));
            // The name is searched only among the requested object type, so S2 is not found as an
            // edge.
            Assert.False(view.ZoomToObj("S2", EObjekttyp.Kante));
            Assert.Equal(new[] { "S2" }, view.GetListSelected<MapNode>());
            Assert.True(map.ViewExtents.Contains(new Coordinate(100, 50)));

            // The unknown name S9 is skipped without error. Nodes and links are coloured in one
            // call through their separate dictionaries.
            manager.Einfaerben(new Dictionary<string, EvdaniaColor> { { "S1", new EvdaniaColor(Color.Red) }, { "S9", new EvdaniaColor(Color.Blue) } },
                new Dictionary<string, EvdaniaColor> { { "H1", new EvdaniaColor(Color.Lime) } }, null, null, null, true);
            manager.TryGetInfo(1, out Info s1);
            manager.TryGetInfo(3, out Info h1);
            Assert.Equal(Color.Red.ToArgb(), s1.Layer.Layer.GetSymbolizer(s1.Feature).FillColor.ToArgb());
            // Size 9 and line width 4 come from the colouring settings set in the constructor.
            Assert.Equal(9, s1.Layer.Layer.GetSymbolizer(s1.Feature).Size);
            Assert.Equal(4, h1.Layer.Layer.GetSymbolizer(h1.Feature).LineWidth);

            // Resetting only the node subcategory drops S1's own symbolizer, so the layer's shared
            // one is used again, while the pipe keeps its lime colour.
            manager.ResetColor(ESubKategorie.Knoten);
            Assert.Null(manager.GetElementById(1).EvdaniaColor);
            Assert.Same(s1.Layer.Layer.Symbolizer, s1.Layer.Layer.GetSymbolizer(s1.Feature));
            Assert.Equal(Color.Lime, manager.GetElementById(3).EvdaniaColor.GetColor());
        }

        [Fact]
        public void GroupFilterShowsOnlyTheGroupOrAllButIt()
        {
            Netz();
            var gruppe = new GruppenzuordnungsListe { new Gruppenzuordnung { ElementID = 2 } };
            manager.TryGetInfo(1, out Info s1);
            manager.TryGetInfo(2, out Info s2);

            // With false only the group's elements stay visible; with true everything except the
            // group stays visible. Null shows all elements again, including the area.
            manager.FilterByGroup(gruppe, false);
            Assert.Equal(new[] { false, true }, new[] { s1, s2 }.Select(i => i.Layer.Layer.IsFeatureVisible(i.Feature)));
            manager.FilterByGroup(gruppe, true);
            Assert.Equal(new[] { true, false }, new[] { s1, s2 }.Select(i => i.Layer.Layer.IsFeatureVisible(i.Feature)));
            manager.FilterByGroup(null, false);
            Assert.True(s2.Layer.Layer.IsFeatureVisible(s2.Feature) && manager.GetElementById(7).Visible);
        }

        [Fact]
        public void PointsAtZeroAreLeftOffWhenTheViewIgnoresThem()
        {
            // Set before adding. A point at exactly (0,0) is then refused, but (0,5) is kept, so a
            // single zero coordinate is not enough. No PrepareAdd is needed for this.
            view.Ignoriere0Koordinaten = true;
            Ablauf(11, "SA 0", 0, 0);
            Ablauf(12, "SA 1", 0, 5);

            Assert.Null(manager.GetElementById(11));
            Assert.NotNull(manager.GetElementById(12));
        }

        [Fact]
        public void ClearContentKeepsOrDropsTheLayers()
        {
            Netz();
            int layers = map.Layers.Count;
            // The content is cleared, but with these arguments the layers stay in place, empty,
            // and still accept new elements afterwards.
            manager.ClearContent(false, true);
            Assert.Null(manager.GetElementById(11));
            Assert.Null(manager.GetElementByName("S1", EObjekttyp.Knoten));
            Assert.All(map.GetFeatureLayers(), l => Assert.Empty(l.FeatureSet.Features));
            Assert.Equal(layers, map.Layers.Count);

            Ablauf(11, "SA 1", 10, 20);
            Assert.NotNull(manager.GetElementById(11));
            // The call without arguments removes the layers themselves as well.
            manager.ClearContent();
            Assert.Empty(map.Layers);
        }

        [Fact]
        public void LinkRunsFromItsUpperToItsLowerNode()
        {
            MapNode oben = MapNode.Create(0), unten = MapNode.Create(2);
            oben.SetCoordinates(1, 2);
            // A null X is taken as 0, which gives the link's end point (0, 3).
            unten.SetCoordinates(null, 3);
            // Type 1 gives a weir and type 8 gives null. The link runs from the upper node to the
            // lower one and is registered with the lower node.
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

            // Geometrie1 in metres appears in millimetres, so 0.3 gives "DN 300".
            Assert.Equal("DN 300", ei.Nennweite);
            // With the height given as 1.5 m, this profile reads as "1000/1500".
            Assert.Equal("1000/1500", eiProfil.Nennweite);
            // With Geometrie1 1.0 m, the normalised width 0.75 appears as 750 mm. The custom
            // profile's name is shown as "SON(Bogen)".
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
                // World file with 2 m pixels, the Y axis pointing down and the top-left pixel
                // centre at (101, 219). The 20 × 10 image therefore covers x 100 to 100 + 20 × 2 =
                // 140 and y 220 − 10 × 2 = 200 to 220.
                File.WriteAllLines(folder.File("luftbild.pgw"), new[] { "2", "0", "0", "-2", "101", "219" });

                // The plain image spans 100 × 50 from its corner at the origin. Transparenz 25
                // gives opacity 1 − 25/100 = 0.75.
                var hintergrund = manager.AddElement<EvdaniaImageLayer>(new MapImage { Name = "Plan", XKoordinate = 0, YKoordinate = 0, AusdehnungX = 100, AusdehnungY = 50, Transparenz = 25, BildObjToShow = new Bitmap(10, 10) });
                var geo = manager.AddElement(new MapGeoImage { Speicherort = png, Transparenz = 0, Visible = true });

                Assert.Equal(new Envelope(0, 100, 0, 50), hintergrund.Layer.Bounds);
                Assert.Equal(0.75f, hintergrund.Layer.Opacity);
                Assert.Equal(new Envelope(100, 140, 200, 220), geo.Layer.Bounds);
                // Both images sit at the bottom of the layer stack, in the order they were added,
                // below the net groups.
                Assert.Equal(new MapLayer[] { hintergrund.Layer, geo.Layer }, map.Layers.Take(2));
                // An image object without a bitmap is not added, and AddElement returns null. A
                // geo image whose file is missing throws FileNotFoundException instead.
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
                // Writes a one-line shapefile from (0,0) to (30,40), so its layer extent must be
                // exactly that box.
                NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { graben }, shp);

                var shape = manager.AddElement(new MapShapefile { AbsPath = shp, Active = true });
                // 2 rows and 3 columns, as the rain-total query gives them (columns first)
                var raster = new EvdaniaRaster("ncols 3\nnrows 2\nxllcorner 10\nyllcorner 20\ncellsize 5\nNODATA_value -1\n1 2 3\n4 -1 6", 3, 2);
                // The rain raster layer is drawn at half opacity.
                var regen = manager.AddRainRasterLayer(raster, "Regensumme", 0.5f);

                Assert.Equal(new Envelope(0, 30, 0, 40), shape.Layer.Extent);
                // Row 1, column 2 is the third value of the second data row, 6.
                Assert.Equal(6, raster.Werte[1, 2]);
                // The grid starts at (10, 20), and 3 columns × 5 and 2 rows × 5 give x 10 to 25
                // and y 20 to 30.
                Assert.Equal(new Envelope(10, 25, 20, 30), regen.Layer.Bounds);
                // Pixel (1, 1) must be fully transparent. In the grid, row 1, column 1 holds the
                // NODATA value −1.
                Assert.Equal(Color.FromArgb(0, 0, 0, 0), ((Bitmap)regen.Layer.Image).GetPixel(1, 1));
                Assert.Equal(new MapLayer[] { shape.Layer, regen.Layer }, map.Layers.Take(2));
            }
        }
    }
}
