/*
 * Holds a rain station's name, data path and time step, plus Von and Bis strings. The name, path
 * and step are read-only properties that change only through SetStation, SetPfad and
 * SetIntervallbreite. RegenschreiberInfo fills name and path from its inventory row and writes
 * them back.
 */
using System.ComponentModel;
using System.IO;
using C1.Win.C1TrueDBGrid;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
    [TypeConverterAttribute( typeof( RegenstationConverter ) ) ]
    public class RegenstationInfo : BaseInfo
    {
        private string stationsname;
        private string pfad;
        private int intervallbreite=0;

        [Browsable( false )]
        private string von;
        [Browsable( false )]
        private string bis;


        public RegenstationInfo() { }

        /// <summary>
        /// Copies only name and path; the time step stays zero and Von and Bis stay null until set
        /// separately.
        /// </summary>
        public RegenstationInfo( RegenstationInfo ri )
        {
            this.stationsname = ri.Stationsname;
            this.pfad = ri.Pfad;
        }

        /// <summary>
        /// Stationsname der Regenstation (optionaler Parameter)
        /// </summary>
        public string Stationsname
        {
            get { return stationsname; }
        }

        public void SetStation( string s )
        {
            this.stationsname = s;
        }

        /// <summary>
        /// Datenpfad des Regenschreibers
        /// </summary>
        public string Pfad
        {
            get { return pfad; }
        }

        public void SetPfad( string s )
        {
            this.pfad = s;
        }

        /// <summary>
        /// Intervalllaenge des Regenschreibers (entspricht Schrittweite im File)
        /// </summary>
        public int Intervallbreite
        {
            get { return intervallbreite; }
        }

        /// <summary>
        /// When a station is assigned, RegenschreiberInfo writes this step to its row and keeps it
        /// only if the property grid check passes.
        /// </summary>
        public void SetIntervallbreite( int i )
        {
            this.intervallbreite = i;
        }

        public string Von
        {
            get { return von; }
            set { von = value; }
        }

        public string Bis
        {
            get { return bis; }
            set { bis = value; }
        }
    }
}
