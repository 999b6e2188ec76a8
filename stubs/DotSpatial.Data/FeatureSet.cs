// Stand-in for DotSpatial.Data (DotSpatial): feature sets whose features hold a NetTopologySuite geometry and a row of the set's attribute table.
using System.Collections.Generic;
using System.Data;
using NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    /// <summary>
    /// Kind of geometry a feature set holds.
    /// </summary>
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }

    /// <summary>
    /// Receives progress messages of long operations.
    /// </summary>
    public interface IProgressHandler
    {
        void Progress(string key, int percent, string message);
    }

    /// <summary>
    /// One geometry with its attribute row.
    /// </summary>
    public interface IFeature
    {
        Geometry Geometry { get; set; }

        DataRow DataRow { get; set; }

        /// <summary>
        /// Position of the feature in its feature set.
        /// </summary>
        int Fid { get; }

        IFeatureSet ParentFeatureSet { get; }
    }

    /// <summary>
    /// Features of one kind sharing one attribute table.
    /// </summary>
    public interface IFeatureSet
    {
        string Name { get; set; }

        FeatureType FeatureType { get; }

        IList<IFeature> Features { get; }

        DataTable DataTable { get; }

        Envelope Extent { get; }

        IFeature AddFeature(Geometry geometry);

        void Clear();
    }

    public class Feature : IFeature
    {
        internal Feature(Geometry geometry, DataRow row, int fid, IFeatureSet parent)
        {
            Geometry = geometry;
            DataRow = row;
            Fid = fid;
            ParentFeatureSet = parent;
        }

        public Geometry Geometry { get; set; }

        public DataRow DataRow { get; set; }

        public int Fid { get; }

        public IFeatureSet ParentFeatureSet { get; }
    }

    public class FeatureSet : IFeatureSet
    {
        private readonly List<IFeature> features = new List<IFeature>();

        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
            DataTable = new DataTable();
        }

        public string Name { get; set; }

        public FeatureType FeatureType { get; }

        public IList<IFeature> Features => features;

        public DataTable DataTable { get; }

        /// <summary>
        /// Bounds of all feature geometries; empty when there are none.
        /// </summary>
        public Envelope Extent
        {
            get
            {
                var env = new Envelope();
                foreach (IFeature f in features)
                {
                    if (f.Geometry != null && !f.Geometry.IsEmpty)
                        env.ExpandToInclude(f.Geometry.EnvelopeInternal);
                }
                return env;
            }
        }

        /// <summary>
        /// Adds the geometry with a new row of the attribute table.
        /// </summary>
        public IFeature AddFeature(Geometry geometry)
        {
            DataRow row = DataTable.NewRow();
            DataTable.Rows.Add(row);
            var feature = new Feature(geometry, row, features.Count, this);
            features.Add(feature);
            return feature;
        }

        public void Clear()
        {
            features.Clear();
            DataTable.Rows.Clear();
        }
    }
}
