using System.Collections.Generic;
using Evdania.Basestructures;
using GeoAPI.Geometries;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.Base.UI;
using NetTopologySuite.Geometries;
using Evdania.IO;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Karteninformation zu einer Point Geometrie zur Nutzung im GIS.
    /// </summary>
    public class MapNode:MapPoint, Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode
    {
        /// <summary>
        /// Liste der Objekte, die an diesem Node angeschlossen sind.
        /// </summary>
        private HashSet<MapLink> listLinks = new HashSet<MapLink>();


        #region create

        /// <summary>
        /// Factory-Methode für neue Knoten.
        /// </summary>
        /// <param name="elementtyp">Elementtyp.</param>
        /// <returns>Erzeugtes Objekt.</returns>
        public static MapNode Create(int elementtyp)
        {
            // Element types other than 0 to 3 return null, so callers must handle a null node.
            MapNode node = null;

            switch (elementtyp)
            {
                case 0:
                    node = new MapSchacht();
                    break;
                case 1:
                    node = new MapSpeicherschacht();
                    break;
                case 2:
                    node = new MapAuslass();
                    break;
                case 3:
                    node = new MapVersickerungselement();
                    break;
            }
            return node;
        }


        #endregion create

        /// <summary>
        /// Initialisierung.
        /// </summary>
        public MapNode()
        {

        }

        /// <summary>
        /// Fügt eine Verknüpfung zu diesem Knoten hinzu.
        /// </summary>
        /// <param name="link">Die Verknüpfung (Haltung/Wehr/Pumpe)</param>
        /// <summary>
        /// The links at this node, for the long section through the map.
        /// </summary>
        public List<Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get { return new List<Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink>(listLinks); }
        }

        public bool IsNodeEqual(Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode otherNode)
        {
            return otherNode != null && otherNode.Name == Name;
        }

        public void AddLink(MapLink link)
        {
            // Links are held in a HashSet, so adding the same link again has no effect.
            listLinks.Add(link);
        }

        /// <summary>
        /// Gibt die angeschlossenen Verknüpfungen zurück.
        /// </summary>
        /// <returns>Enumerierbare Collection der angeschlossenen Verknüpfungen.</returns>
        public IEnumerable<MapLink> GetLinks()
        {
            // Returns the internal set itself rather than a copy, and iteration order is not
            // guaranteed.
            return listLinks;
        }

        /// <summary>
        /// Zusatztext, der an den bezeichner angehängt wird, z.B. für die Höhe der Deckeloberkante im Labeling
        /// </summary>
        public string Zusatztext1
        {
            get;
            set;
        }

        /// <summary>
        /// Zusatztext, wird an einer anderen Stelle im Label angezeigt.
        /// </summary>
        public string Zusatztext2
        {
            get;
            set;
        }

        /// <summary>
        /// Planungsstatus.
        /// </summary>
        public int Planungsstatus
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Karteninformation zu einer Point Geometrie eines Schachts zur Nutzung im GIS.
    /// </summary>
    public class MapSchacht:MapNode
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MapSchacht()
        {
            // Shafts with missing coordinates are placed at 0 instead of being rejected; the other
            // node types below do the same.
            NullAs0 = true;
        }

        /// <summary>
        /// Kanalart
        /// </summary>
        public int Kanalart
        {
            get;
            set;
        }

        /// <summary>
        /// Druckdichter Deckel.
        /// </summary>
        public bool DruckdichterDeckel
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Karteninformation zu einer Point Geometrie eines Versickerungselements zur Nutzung im GIS
    /// </summary>
    public class MapVersickerungselement : MapNode
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MapVersickerungselement()
        {
            NullAs0 = true;
        }

        /// <summary>
        /// Typ des Versickerungselements
        /// </summary>
        public int Typ
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Karteninformation zu einer Point Geometrie eines Auslasses zur Nutzung im GIS
    /// </summary>
    public class MapAuslass : MapNode
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MapAuslass()
        {
            NullAs0 = true;
        }

        /// <summary>
        /// Typ des Auslasses
        /// </summary>
        public int Typ
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Karteninformation zu einer Point Geometrie eines Speicherschachtes zur Nutzung im GIS
    /// </summary>
    public class MapSpeicherschacht : MapNode
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MapSpeicherschacht()
        {
            NullAs0 = true;
        }

        /// <summary>
        /// Typ des Speicherschachtes
        /// </summary>
        public int Typ
        {
            get;
            set;
        }
    }
}
