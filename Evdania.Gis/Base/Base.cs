using System;
using System.Globalization;

namespace Evdania.Gis.Base
{
    /// <summary>
    /// A file shown in the map.
    /// </summary>
    public interface IEvdaniaShapeFile
    {
        string Name { get; set; }

        string AbsPath { get; set; }

        /// <summary>
        /// Shown in the map.
        /// </summary>
        bool Active { get; set; }
    }

    /// <summary>
    /// An additional file with an id.
    /// </summary>
    public interface IEvdaniaAuxFile
    {
        int Id { get; set; }
    }

    /// <summary>
    /// Kinds of online base maps.
    /// </summary>
    public enum EEvdaniaBasemapType
    {
        WMS,
        WFS,
        OSM,
        Bing,
        TopPlusOpen
    }

    /// <summary>
    /// A grid of values (e.g. rain totals) read from an ESRI ASCII grid text: optional header lines (ncols, nrows,
    /// xllcorner, yllcorner, cellsize, nodata_value), then the values row by row from the north.
    /// </summary>
    public class EvdaniaRaster
    {
        public EvdaniaRaster(string text, int spalten, int zeilen)
        {
            Spalten = spalten;
            Zeilen = zeilen;
            Werte = new double[zeilen, spalten];
            string[] tokens = (text ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            while (i + 1 < tokens.Length && !IsNumber(tokens[i]))
            {
                double v = Parse(tokens[i + 1]);
                switch (tokens[i].ToLowerInvariant())
                {
                    case "xllcorner": case "xllcenter": XLinks = v; break;
                    case "yllcorner": case "yllcenter": YUnten = v; break;
                    case "cellsize": Zellgroesse = v; break;
                    case "nodata_value": NoData = v; break;
                }
                i += 2;
            }
            for (int z = 0; z < zeilen; z++)
                for (int s = 0; s < spalten; s++)
                    Werte[z, s] = i < tokens.Length ? Parse(tokens[i++]) : NoData;
        }

        public int Spalten { get; }

        public int Zeilen { get; }

        /// <summary>
        /// Values by row (0 = north) and column.
        /// </summary>
        public double[,] Werte { get; }

        public double XLinks { get; private set; }

        public double YUnten { get; private set; }

        public double Zellgroesse { get; private set; } = 1;

        public double NoData { get; private set; } = -9999;

        private static bool IsNumber(string s)
        {
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        private static double Parse(string s)
        {
            return double.Parse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
