using System.Drawing;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Interfaces
{
    /// <summary>
    /// An object shown on the map: its id (unique on the map), its kind and its geometry.
    /// </summary>
    public interface IGeometrieObjekt
    {
        int Id { get; }

        string Objektart { get; }

        /// <summary>
        /// The geometry to draw; null when the object has none.
        /// </summary>
        Geometry GetGeometry();
    }

    /// <summary>
    /// A named map object.
    /// </summary>
    public interface IMapObjekt
    {
        string Name { get; }

        string Kommentar { get; }
    }

    /// <summary>
    /// A georeferenced image file (with its world file beside it).
    /// </summary>
    public interface IGeoImage
    {
        string Speicherort { get; set; }

        /// <summary>
        /// Transparency in percent (0 opaque, 100 invisible).
        /// </summary>
        int Transparenz { get; set; }

        bool Visible { get; set; }
    }

    /// <summary>
    /// An image placed on the map by its lower left corner and its extent.
    /// </summary>
    public interface IEvdaniaImage
    {
        string Name { get; }

        double? XKoordinate { get; }

        double? YKoordinate { get; }

        double? AusdehnungX { get; }

        double? AusdehnungY { get; }

        /// <summary>
        /// Transparency in percent (0 opaque, 100 invisible).
        /// </summary>
        int Transparenz { get; }

        bool Anzeigen { get; }

        Bitmap BildObjToShow { get; }
    }

    /// <summary>
    /// An online base map (map service).
    /// </summary>
    public interface IEvdaniaBasemap
    {
        EEvdaniaBasemapType ProviderType { get; }

        string GetMapURI { get; }

        string Layer { get; }

        string Style { get; }

        string WmsVersion { get; }

        string ServiceName { get; }

        int CrsEPSGId { get; }

        bool Active { get; }
    }
}
