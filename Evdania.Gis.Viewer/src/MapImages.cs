/*
 * Holds the data of three kinds of map background (a placed picture, a georeferenced image file
 * and an online base map) as plain settable properties behind the interfaces the map code reads.
 * None of these classes loads or draws anything itself.
 */
using System.Drawing;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// A picture (background image, rain raster image) placed by its lower left corner and extent.
    /// </summary>
    public class MapImage : IEvdaniaImage
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Speicherort { get; set; }

        /// <summary>
        /// Lower left corner in map coordinates. It is nullable, so an image can exist without a
        /// placement.
        /// </summary>
        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public double? AusdehnungX { get; set; }

        public double? AusdehnungY { get; set; }

        public int Transparenz { get; set; }

        /// <summary>
        /// Shown by default, unlike MapGeoImage.Visible, which starts false.
        /// </summary>
        public bool Anzeigen { get; set; } = true;

        public Bitmap BildObjToShow { get; set; }
    }

    /// <summary>
    /// A georeferenced image file.
    /// </summary>
    public class MapGeoImage : IGeoImage
    {
        public int Id { get; set; }

        public string Speicherort { get; set; }

        public int Transparenz { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>
    /// An online base map.
    /// </summary>
    public class MapBasemap : IEvdaniaBasemap
    {
        /// <summary>
        /// The credentials are not part of IEvdaniaBasemap, so only code that holds a MapBasemap
        /// itself can read them.
        /// </summary>
        public string AuthPassword { get; set; }

        public string AuthUsername { get; set; }

        /// <summary>
        /// EPSG code of the coordinate reference system to request from the service.
        /// </summary>
        public int CrsEPSGId { get; set; }

        public string GetMapURI { get; set; }

        public string Layer { get; set; }

        public EEvdaniaBasemapType ProviderType { get; set; }

        public string Style { get; set; }

        public string WmsVersion { get; set; }

        public string ServiceName { get; set; }

        public bool Active { get; set; }
    }
}
