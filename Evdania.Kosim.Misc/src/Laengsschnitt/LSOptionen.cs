/*
 * Holds the switches that pick which per-object values a longitudinal section lists, plus an
 * object count and a navigation panel position, each as a field behind a plain get/set property.
 * No member reads another, so the properties can be set in any order. Setters store the given
 * value as is, with no checks.
 */
using System;
using Evdania.Kosim.Misc;


namespace Evdania.Kosim.Misc.Laengsschnitt
{
    /// <summary>
    /// Klasse zur Ablage der Optionen, welche die auzugebenden Laengsschnittinformationen bestimmen,
    /// z.B. KanalObjekt.Bezeichnung, KanalObjekt.Sohlhoehe etc.
    /// </summary>
    public class LSOptionen
    {
        #region private Attribute

        /// <summary>
        /// A new instance starts with the first four switches on, so Bezeichnung, Sohlhoehe,
        /// Querschnittshoehe and Volumen are listed without any setup.
        /// </summary>
        private bool bezeichnung = true;
        private bool sohlhoehe = true;
        private bool querschnittshoehe = true;
        private bool volumen = true;
        /// <summary>
        /// The cumulative, length and flow-time values start off and only appear once a caller
        /// switches them on.
        /// </summary>
        private bool volumenKum = false;
        private bool laenge = false;
        private bool laengeKum = false;
        private bool fliesszeit = false;
        private bool fliesszeitKum = false;
        private int objektanzahl = 2;
        /// <summary>
        /// 0 = Besonderheitenpanel zuerst laden,
        /// 1 = Längsschnittpanel zuerst laden,
        /// 2 => Standard => Kommentararea
        /// </summary>
        private int navPanelPos = 2;

        #endregion private Attribute

        #region Eigenschaften


        #region Eigenschaften fuer Streckeninformationen

        public bool Bezeichnung
        {
            get
            {
                return bezeichnung;
            }

            set
            {
                bezeichnung = value;
            }
        }

        public bool Sohlhoehe
        {
            get
            {
                return sohlhoehe;
            }

            set
            {
                sohlhoehe = value;
            }
        }

        public bool Querschnittshoehe
        {
            get
            {
                return querschnittshoehe;
            }

            set
            {
                querschnittshoehe = value;
            }
        }

        public bool Volumen
        {
            get
            {
                return volumen;
            }

            set
            {
                volumen = value;
            }
        }

        /// <summary>
        /// Stands apart from Volumen: setting VolumenKum true leaves Volumen as it is, so the two
        /// can be on or off in any mix.
        /// </summary>
        public bool VolumenKum
        {
            get
            {
                return volumenKum;
            }

            set
            {
                volumenKum = value;
            }
        }

        public bool Laenge
        {
            get
            {
                return laenge;
            }

            set
            {
                laenge = value;
            }
        }

        /// <summary>
        /// Like VolumenKum, this does not switch on Laenge; each flag is read on its own.
        /// </summary>
        public bool LaengeKum
        {
            get
            {
                return laengeKum;
            }

            set
            {
                laengeKum = value;
            }
        }

        public bool Fliesszeit
        {
            get
            {
                return fliesszeit;
            }

            set
            {
                fliesszeit = value;
            }
        }

        /// <summary>
        /// Last of the nine route switches; like the others it only stores the flag.
        /// </summary>
        public bool FliesszeitKum
        {
            get
            {
                return fliesszeitKum;
            }

            set
            {
                fliesszeitKum = value;
            }
        }
        #endregion Eigenschaften fuer Streckeninformationen


        #region Eigenschaften fuer absolute Anzahl der anzugebenden Informationen
        /// <summary>
        /// Stores any int, zero or negative included; a fresh instance holds 2.
        /// </summary>
        public int Objektanzahl
        {
            get
            {
                return objektanzahl;
            }
            set
            {
                objektanzahl = value;
            }
        }

        #endregion Eigenschaften fuer absolute Anzahl der anzugebenden Informationen

        #region Eigenschaften fuer Navigationsspaltenposition
        /// <summary>
        /// 0 = Besonderheitenpanel zuerst laden,
        /// 1 = Längsschnittpanel zuerst laden,
        /// 2 => Standard => Kommentararea
        /// </summary>
        public int Navigationspanelposition
        {
            get
            {
                return navPanelPos;
            }
            // The setter takes any int, so a value such as 5 is stored unchanged and readers must
            // handle values outside 0 to 2.
            set
            {
                navPanelPos = value;
            }
        }
        #endregion Eigenschaften fuer Navigationsspaltenposition

        #endregion Eigenschaften

        
    }
}
