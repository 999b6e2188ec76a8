using System;
using Evdania.Gis.Base;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// spiegelt in den gefundenen Shapefiles das EvdaniaShapeFile (IEvdaniaFile) im DataAccess.
    /// </summary>
    public class MapShapefile: IEvdaniaShapeFile, IEvdaniaAuxFile
    {
        #region IEvdaniaFile Member

        /// <summary>
        /// Type name
        /// </summary>
        public string Name
        {
            get ;
            set ;
        }

        /// <summary>
        /// Absoluter Path
        /// </summary>
        public string AbsPath
        {
            get;
            set;
        }

        /// <summary>
        /// Ist in den vorhandenen Layern aktiv
        /// </summary>
        public bool Active
        {
            get;
            set;
        }

        #endregion

        #region IEvdaniaAuxFile Member

        /// <summary>
        /// Id für Button-Listener, da alle Events vom selben Button sind ...
        /// </summary>
        public int Id
        {
            // Tells buttons apart, because they all share a single event handler.
            get;
            set;
        }

        #endregion
    }
}
