using System;
using System.Collections.Generic;
using GeoAPI.Geometries;
using Evdania.Basestructures;
using System.Data.Common;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Punkt einer Karte.
    /// </summary>
    public class MapPoint:MapElement
    {
        /// <summary>
        /// X-Koordinate
        /// </summary>
        public double XKoordinate
        {
            get;
            private set;
        }

        /// <summary>
        /// Y-Koordinate
        /// </summary>
        public double YKoordinate
        {
            get;
            private set;
        }

        /// <summary>
        /// Setzt die Koordinaten im Fall, dass einer der Parameter null ist auf 0, wenn NullAs0 true ist.
        /// </summary>
        public bool NullAs0
        {
            get;
            set;
        }

        /// <summary>
        /// Erstellt eine Punkt-Geometrie mit den vorhandenen Koordinaten.
        /// Gibt null zurück, wenn keine Koordinate erzeugt werden kann.
        /// </summary>
        /// <returns>Punkt-Geometrie.</returns>
        public override IGeometry GetGeometry()
        {
            // When NullAs0 is off and SetCoordinates has failed, the coordinates keep their
            // default of 0.
            Coordinate coord = CreateCoordinate(XKoordinate, YKoordinate);

            if (null == coord)
            {
                return null;
            }

            return new Point(coord);
        }

        /// <summary>
        /// Setzt die Koordinaten.
        /// </summary>
        /// <param name="x">Koordinate x</param>
        /// <param name="y">Koordinate y</param>
        /// <returns>True, wenn Koordinaten erfolgreich gesetzt wurden.</returns>
        public virtual bool SetCoordinates(double? x, double? y)
        {
            // With NullAs0, a null x or y becomes 0 and the method always succeeds, even when both
            // are null.
            if (NullAs0)
            {
                XKoordinate = x.GetValueOrDefault();
                YKoordinate = y.GetValueOrDefault();
                return true;
            }
            // Coordinates are set only as a pair; if either is null, both previous values stay
            // unchanged and false is returned.
            if (x.HasValue && y.HasValue)
            {
                XKoordinate = x.Value;
                YKoordinate = y.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setzt die Koordinaten.
        /// </summary>
        /// <param name="reader">Der DB-Reader.</param>
        /// <param name="idxX">Index für x im Reader.</param>
        /// <param name="idxY">Index für y im Reader.</param>
        /// <returns>True, wenn Koordinaten erfolgreich gesetzt wurden.</returns>
        public bool SetCoordinates(DbDataReader reader, int idxX, int idxY)
        {
            try
            {
                // DB nulls are mapped to null and then go through the NullAs0 rule; GetDouble
                // expects the column to be stored as a double.
                double? x = reader.IsDBNull(idxX) ? null : (double?)reader.GetDouble(idxX);
                double? y = reader.IsDBNull(idxY) ? null : (double?)reader.GetDouble(idxY);
                return SetCoordinates(x, y);
            }
            catch (System.Exception)
            {
                // Rethrows the exception unchanged, so reader errors reach the caller with their
                // original stack trace.
                throw;
            }            
        }

    }

    /// <summary>
    /// Karteninformation für Regenschreiber in Viewer.
    /// </summary>
    public class MapRegenschreiber: MapPoint
    {
        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public MapRegenschreiber()
        {
        }
    }

    /// <summary>
    /// Karteninformation für Regenwasserbehandlung in Viewer.
    /// </summary>
    public class MapRegenwasserbehandlung : MapPoint
    {
        /// <summary>
        /// Typ der Behandlungsanlage.
        /// </summary>
        public int Typ
        {
            get;
            set;
        }

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public MapRegenwasserbehandlung()
        {
        }
    }
}
