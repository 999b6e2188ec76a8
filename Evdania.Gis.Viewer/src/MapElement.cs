using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// An element of the model shown on the map (node, link, area …); its colour is in MapElement.EvdaniaColor.cs.
    /// </summary>
    public partial class MapElement : IGeometrieObjekt, IMapObjekt
    {
        /// <summary>
        /// Id of the element (IDENT), unique on the map.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Kind of the element as the database names it (e.g. "SCHACHT").
        /// </summary>
        public string Objektart { get; set; }

        /// <summary>
        /// Type number of the element within its kind.
        /// </summary>
        public int ElementTypNummer { get; set; }

        public string Kommentar { get; set; }

        /// <summary>
        /// Passes the group filter.
        /// </summary>
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Gives the items of the element's context menu (set when the menu is made for the element).
        /// </summary>
        public Func<List<MenuItem>> ContextMenuProvider { get; set; }

        /// <summary>
        /// The geometry to draw; null when the element has none.
        /// </summary>
        public virtual IGeometry GetGeometry()
        {
            return null;
        }

        /// <summary>
        /// A coordinate, or null when x or y is not a finite number.
        /// </summary>
        public static Coordinate CreateCoordinate(double x, double y)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y))
            {
                return null;
            }
            return new Coordinate(x, y);
        }

        /// <summary>
        /// Items of the element's context menu on the map; null when it has none.
        /// </summary>
        public List<MenuItem> GetContextMenuItems()
        {
            return ContextMenuProvider?.Invoke();
        }
    }
}
