/*
 * Turns map images, georeferenced image files, shape files and rasters into DotSpatial layers,
 * each class building its Layer once from its source object. The layer manager adds the result
 * below its groups of feature layers. Positions come from different places: given corner and
 * extent, a world file beside the image, the shape file's own geometries, or the raster's lower
 * left corner and cell size.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DotSpatial.Controls;
using DotSpatial.Data;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// An image placed by its lower left corner and extent (e.g. a background picture).
    /// </summary>
    public class EvdaniaImageLayer
    {
        public MapImageLayer Layer { get; private set; }

        public IEvdaniaImage Image { get; private set; }

        /// <summary>
        /// Needs XKoordinate, YKoordinate, AusdehnungX and AusdehnungY to have values, since .Value
        /// throws otherwise; the layer manager checks these before calling.
        /// </summary>
        public virtual void SetImage(IEvdaniaImage image)
        {
            Image = image;
            double x = image.XKoordinate.Value, y = image.YKoordinate.Value;
            // Opacity follows Transparenz in percent, so Transparenz 25 gives 0.75.
            Layer = new MapImageLayer(image.BildObjToShow, new Envelope(x, x + image.AusdehnungX.Value, y, y + image.AusdehnungY.Value))
            {
                LegendText = image.Name,
                IsVisible = image.Anzeigen,
                Opacity = 1f - image.Transparenz / 100f
            };
        }
    }

    /// <summary>
    /// An image file placed by its world file (same name, extension .tfw/.jgw/.pgw/.bpw/.gfw or the image's
    /// extension plus "w", or .wld).
    /// </summary>
    public class EvdaniaGeoreferencedImageLayer
    {
        public EvdaniaGeoreferencedImageLayer(IGeoImage image)
        {
            GeoImage = image;
            string worldFile = FindWorldFile(image.Speicherort);
            if (worldFile == null)
            {
                throw new FileNotFoundException("World file of " + image.Speicherort + " not found", image.Speicherort);
            }
            Bitmap bitmap;
            // Copying into a second Bitmap and disposing the one read from disk keeps GDI+ from
            // holding the image file open.
            using (var file = new Bitmap(image.Speicherort))
            {
                bitmap = new Bitmap(file);
            }
            string[] lines = File.ReadAllLines(worldFile);
            double a = Parse(lines[0]), e = Parse(lines[3]), c = Parse(lines[4]), f = Parse(lines[5]);
            // Half a pixel back from the centre gives the outer edge: with a 1, e -1, c 100.5, f
            // 200.5 and a 10 by 20 bitmap, minX is 100, maxY 201, maxX 110 and minY 181.
            double minX = c - a / 2, maxY = f - e / 2;
            double maxX = minX + a * bitmap.Width, minY = maxY + e * bitmap.Height;
            Layer = new MapImageLayer(bitmap, new Envelope(minX, maxX, minY, maxY))
            {
                LegendText = Path.GetFileName(image.Speicherort),
                IsVisible = image.Visible,
                Opacity = 1f - image.Transparenz / 100f
            };
        }

        public IGeoImage GeoImage { get; }

        public MapImageLayer Layer { get; }

        private static double Parse(string s)
        {
            return double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the first world file that exists, or null.
        /// </summary>
        private static string FindWorldFile(string path)
        {
            string ext = Path.GetExtension(path);
            string[] candidates =
            {
                ext.Length >= 3 ? "." + ext[1] + ext[ext.Length - 1] + "w" : null,
                ext + "w",
                ".wld"
            };
            foreach (string c in candidates)
            {
                if (c == null) continue;
                string file = Path.ChangeExtension(path, c);
                if (File.Exists(file)) return file;
            }
            return null;
        }
    }

    /// <summary>
    /// The shapes of a shape file, drawn in grey.
    /// </summary>
    public class EvdaniaShapeLayer
    {
        public EvdaniaShapeLayer(IEvdaniaShapeFile shapeFile)
        {
            ShapeFile = shapeFile;
            // The feature type is taken from the first geometry only; with no geometries it stays
            // Unspecified.
            Geometry[] geometries = NetTopologySuite.IO.Esri.Shapefile.ReadAllGeometries(shapeFile.AbsPath);
            FeatureType type = FeatureType.Unspecified;
            if (geometries.Length > 0)
            {
                Geometry g = geometries[0];
                type = g is IPuntal ? FeatureType.Point : g is ILineal ? FeatureType.Line : FeatureType.Polygon;
            }
            var featureSet = new FeatureSet(type) { Name = shapeFile.Name ?? Path.GetFileNameWithoutExtension(shapeFile.AbsPath) };
            foreach (Geometry g in geometries)
            {
                // Null geometries are left out of the feature set.
                if (g != null) featureSet.AddFeature(g);
            }
            Layer = new MapFeatureLayer(featureSet) { IsVisible = shapeFile.Active };
            // Polygons get a translucent grey fill so what lies beneath stays visible.
            Layer.Symbolizer.FillColor = type == FeatureType.Polygon ? Color.FromArgb(60, Color.Gray) : Color.Gray;
            Layer.Symbolizer.OutlineColor = Color.DimGray;
            Layer.Symbolizer.Size = 5;
        }

        public IEvdaniaShapeFile ShapeFile { get; }

        public MapFeatureLayer Layer { get; }
    }

    /// <summary>
    /// A raster drawn as cells from light (lowest value) to dark blue (highest); cells without a value stay empty.
    /// </summary>
    public class EvdaniaRasterLayer
    {
        public EvdaniaRasterLayer(EvdaniaRaster raster, string name, float opacity)
        {
            Raster = raster;
            // Cells equal to NoData are left out of the range, and later left transparent.
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in raster.Werte)
            {
                if (v == raster.NoData) continue;
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            // At least one pixel, so a raster with no rows or columns still makes a bitmap.
            var bitmap = new Bitmap(Math.Max(1, raster.Spalten), Math.Max(1, raster.Zeilen));
            for (int z = 0; z < raster.Zeilen; z++)
            {
                for (int s = 0; s < raster.Spalten; s++)
                {
                    double v = raster.Werte[z, s];
                    if (v == raster.NoData) continue;
                    // When every value is equal, t is 1 and all cells get the darkest colour; t 0
                    // gives (220, 230, 255), t 1 gives (0, 0, 155).
                    double t = max > min ? (v - min) / (max - min) : 1;
                    // Row z of the values becomes pixel row z, so the first row is drawn at the
                    // top of the envelope.
                    bitmap.SetPixel(s, z, Color.FromArgb(255, (int)(220 * (1 - t)), (int)(230 * (1 - t)), 255 - (int)(100 * t)));
                }
            }
            double w = raster.Spalten * raster.Zellgroesse, h = raster.Zeilen * raster.Zellgroesse;
            Layer = new MapImageLayer(bitmap, new Envelope(raster.XLinks, raster.XLinks + w, raster.YUnten, raster.YUnten + h))
            {
                LegendText = name,
                Opacity = opacity
            };
        }

        public EvdaniaRaster Raster { get; }

        public MapImageLayer Layer { get; }
    }
}
