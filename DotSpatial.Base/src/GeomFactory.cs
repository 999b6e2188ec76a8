/*
 * Lazily creates one NetTopologySuite geometry factory on first access, after setting global
 * geometry services to NG overlay, then returns that cached factory.
 */
using DotSpatial.Base;
using NetTopologySuite;
using NetTopologySuite.Geometries;

namespace DotSpatial.Base
{
    public class GeomFactory
    {
        private static GeometryFactory _factory;
        public static GeometryFactory Instance
        {
            get
            {
                if (_factory != null)
                {
                    return _factory;
                }
                // Replaces the process-wide services instance, so other NetTopologySuite code also
                // gets NG overlay from here on.
                NtsGeometryServices.Instance = new NtsGeometryServices(GeometryOverlay.NG);
                _factory = NtsGeometryServices.Instance.CreateGeometryFactory();
                return _factory;
            }
        }
    }
}
