using System.Drawing;
using System.IO;
using System.Text;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Wandelt BLOB-Spalten der Datenbanken um: Geometrien (Well-Known-Binary) in NetTopologySuite-Geometrien, Bilder in
    /// Bitmaps, Rastertexte in Zeichen.
    /// </summary>
    public static class BLOBConverter
    {
        private static Geometry Read(byte[] blob)
        {
            if (blob == null || blob.Length == 0)
                return null;
            return new WKBReader().Read(blob);
        }

        /// <summary>
        /// Linie einer Kante; eine Multilinie aus einem Teil wird dieser Teil. Null ohne Geometrie oder bei einer anderen Art.
        /// </summary>
        public static LineString BLOB2LineString(byte[] blob)
        {
            Geometry geometry = Read(blob);
            if (geometry is MultiLineString multi && multi.NumGeometries == 1)
                geometry = multi.GetGeometryN(0);
            return geometry as LineString;
        }

        /// <summary>
        /// Fläche als Multipolygon; ein einfaches Polygon wird ein Multipolygon aus ihm. Null ohne Geometrie oder bei
        /// einer anderen Art.
        /// </summary>
        public static MultiPolygon BLOB2MultiPolygon(byte[] blob)
        {
            Geometry geometry = Read(blob);
            if (geometry is Polygon polygon)
                return geometry.Factory.CreateMultiPolygon(new[] { polygon });
            return geometry as MultiPolygon;
        }

        /// <summary>
        /// Bild aus einem BLOB (BMP, PNG, JPEG, GIF …), null ohne Daten.
        /// </summary>
        public static Image BLOB2Bitmap(byte[] blob)
        {
            if (blob == null || blob.Length == 0)
                return null;
            using (MemoryStream stream = new MemoryStream(blob))
            {
                // Bitmap copies the pixels, so the stream may be closed afterwards.
                return new Bitmap(Image.FromStream(stream));
            }
        }

        /// <summary>
        /// Text eines BLOBs (z. B. ein ASCII-Raster) als Zeichen
        /// </summary>
        public static char[] Blob2CharArray(byte[] blob)
        {
            return blob == null ? new char[0] : Encoding.UTF8.GetChars(blob);
        }
    }
}
