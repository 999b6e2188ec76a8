// Stand-in for GeoAPI (GeoAPI.Geometries): the namespace only; IGeometry and Coordinate are NetTopologySuite 2.x types through global using aliases in the projects.
namespace GeoAPI.Geometries
{
    /// <summary>
    /// Holds the namespace GeoAPI.Geometries, which files import; its types are NetTopologySuite's.
    /// </summary>
    public static class GeoApiStandIn
    {
    }
}
