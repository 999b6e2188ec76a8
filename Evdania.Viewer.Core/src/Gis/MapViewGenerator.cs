/*
 * Builds the GIS map view from the current database: Clear empties the layer manager, Generate
 * stores the display settings and creates the layers once the current mode's configuration holds a
 * /Viewdefinition/Netzansicht node, and FillWithModelElemens runs the SQL queries found under that
 * node and turns each result row into a map object for the layer manager. All three work on the
 * shared ViewerManager.Manager view and current database as well as on their arguments. Filling
 * happens between PrepareAdd and FinishedAdd in a fixed order, with nodes and special profiles
 * read before links. Background images go through ReadBitmap, which can fall back to the model
 * folder and, through WrongOrMissingFile, lets the user delete a broken image record.
 */
namespace Evdania.Viewer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Evdania.Basestructures;
    using Evdania.Extran.Database;
    using Evdania.Gis.Base;
    using Evdania.Gis.Interfaces;
    using Evdania.Gis.UI;
    using Evdania.Gis.Viewer;
    using Evdania.Gui.Controls;
    using NetTopologySuite.Geometries;

    /// <summary>
    /// Klasse zur Darstellung im GIS.
    /// </summary>
    public static class MapViewGenerator
    {
        /// <summary>
        /// Alles Löschen
        /// </summary>
        /// <returns>True, false.</returns>
        public static bool Clear()
        {
            // Returns false without touching anything when no view exists; otherwise it clears the
            // layer manager content, passing false, and reports true. The layers are not recreated
            // here.
            if (ViewerManager.Manager.ViewManager == null)
            {
                return false;
            }

            ViewerManager.Manager.ViewManager.LayerManager.ClearContent(false);
            return true;
        }

        /// <summary>
        /// Methode wird nach dem öffnen einer Model Datenbank oder einer Regendatenbank aufgerufen.
        /// erstellt die Layer in der Http-Gis-Komponente.
        /// </summary>
        /// <param name="einstellungen">Die einstellungen.</param>
        /// <param name="darstellungEinstellungen">Darstellungen.</param>
        /// <param name="festeEinstellungen">Variable, die die Einstellungen enthält.</param>
        /// <returns>Gibt false zurück wenn die XmlNodes nicht existieren.</returns>
        public static bool Generate(ProduktabhaengigeEinstellung einstellungen, DarstellungEinstellungen darstellungEinstellungen, FesteProduktabhaengeEinstellung festeEinstellungen)
        {
            // The settings are stored on the view and on the static layer fields before the
            // configuration is checked, so they stay set even when the method then returns false.
            EvdaniaViewerView evdaniaViewerView = ViewerManager.Manager.ViewManager;
            evdaniaViewerView.Einstellungen = einstellungen;

            // The static base-layer settings come from the view's own FesteEinstellungen, not from
            // the festeEinstellungen argument; the argument only supplies the node size and link
            // width for the colouring settings. Both targets are static, so the values apply to
            // every layer instance at once.
            EvdaniaBaseFeatureLayer.Einstellungen = evdaniaViewerView.FesteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen(festeEinstellungen.KnotenSizeEingefaerbt, festeEinstellungen.KanteWidthEingefaerbt);

            // Without a current mode or its configuration XML there is no view definition, so no
            // layers are created and false is returned.
            if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
            {
                return false;
            }

            // Only the presence of the Netzansicht node is checked here; its child queries are
            // read later by FillWithModelElemens.
            XmlNode node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
            if (node == null)
            {
                return false;
            }

            // Erstelle Layer
            evdaniaViewerView.LayerManager.CreateLayers();
            // True means CreateLayers has run; the layers hold no elements until
            // FillWithModelElemens adds them.
            return true;
        }

        /// <summary>
        /// Mehtode füllt die einzelnen Layer mit den zugehörigen Objekten.
        /// </summary>
        /// <param name="einstellungen">Die einstellungen.</param>
        /// <param name="darstellungEinstellungen">Einstellungen.</param>
        /// <param name="festeEinstellungen">Variable, die die Einstellungen enthält.</param>
        public static void FillWithModelElemens(
            ProduktabhaengigeEinstellung einstellungen,
            DarstellungEinstellungen darstellungEinstellungen,
            FesteProduktabhaengeEinstellung festeEinstellungen)
        {
            // Each section below reads one child query of the Netzansicht node, maps the columns
            // of every row by fixed position onto a map object and hands it to the layer manager.
            // A changed query must keep the column order each section expects.
            EvdaniaViewerView viewerView = ViewerManager.Manager.ViewManager;

            XmlNode node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config?.
                SelectSingleNode("/Viewdefinition/Netzansicht");

            // Without the Netzansicht node the method returns before PrepareAdd, so nothing is
            // added and the view is neither refreshed nor zoomed.
            if (node == null)
            {
                return;
            }

            // The diagram lists and general menu-info lists are passed to
            // MapMenuHandler.CreateMenu for every element of the matching kind; kinds with no
            // diagram list get null there instead.
            List<XmlNode> listeKnotenDiagramme = new List<XmlNode>();
            List<XmlNode> listeKantenDiagramme = new List<XmlNode>();
            List<XmlNode> listeRwbDiagramme = new List<XmlNode>();
            List<XmlNode> listeAgDiagramme = new List<XmlNode>();

            List<MenuInfoNode> allgemeinKnotenMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinKantenMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinEelMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinAgMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinRegenschreiberMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinStrablMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinRwbMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinBwMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinNotizMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinEMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinEzgMenueInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> allgemeinFlscMenueInfos = new List<MenuInfoNode>();

            // Each getter runs once per fill and replaces the empty list created above, so all
            // elements of one kind share the same list instances.
            listeKnotenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();
            allgemeinKnotenMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();
            listeKantenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();
            listeRwbDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRwbDiagramme();
            listeAgDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAgDiagramme();
            allgemeinKantenMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();
            allgemeinEelMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEELInfos();
            allgemeinAgMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAGebietInfos();
            allgemeinRegenschreiberMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRegenschreiberInfos();
            allgemeinStrablMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerStrassenablaufInfos();
            allgemeinRwbMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRwbInfos();
            allgemeinBwMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerBwInfos();
            allgemeinNotizMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerNotizInfos();
            allgemeinEMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEinzelflaechenInfos();
            allgemeinEzgMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEinzugsflaechenInfos();
            allgemeinFlscMenueInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerFlurstueckInfos();

            // PrepareAdd opens the add phase that FinishedAdd closes at the end; every AddElement
            // and AddRainRasterLayer call in this method lies between the two.
            viewerView.LayerManager.PrepareAdd();

            // Background images: column 0 is the name, 2 the storage path, 3 and 4 the
            // coordinates, 5 and 6 the extents, 7 the transparency, 8 the id and 9 the show flag;
            // column 1 is not read. A null column leaves the MapImage property at its default.
            var nodeHintergrundbild = node.SelectSingleNode("Hintergrundbild/SQL");

            if (nodeHintergrundbild != null)
            {
                DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeHintergrundbild.InnerText);
                List<MapImage> imageList = new List<MapImage>();
                while (reader.Read())
                {
                    MapImage mapImage = new MapImage();

                    if (!reader.IsDBNull(0))
                    {
                        mapImage.Name = reader.GetString(0);
                    }

                    if (!reader.IsDBNull(2))
                    {
                        mapImage.Speicherort = reader.GetString(2);
                    }

                    if (!reader.IsDBNull(3))
                    {
                        mapImage.XKoordinate = reader.GetDouble(3);
                    }

                    if (!reader.IsDBNull(4))
                    {
                        mapImage.YKoordinate = reader.GetDouble(4);
                    }

                    if (!reader.IsDBNull(5))
                    {
                        mapImage.AusdehnungX = reader.GetDouble(5);
                    }

                    if (!reader.IsDBNull(6))
                    {
                        mapImage.AusdehnungY = reader.GetDouble(6);
                    }

                    mapImage.Transparenz = reader.GetInt32(7);

                    if (!reader.IsDBNull(8))
                    {
                        mapImage.Id = reader.GetInt32(8);
                    }

                    if (!reader.IsDBNull(9))
                    {
                        mapImage.Anzeigen = reader.GetBoolean(9);
                    }

                    imageList.Add(mapImage);
                }

                // The reader is closed before any bitmap is loaded, so the queries ReadBitmap and
                // WrongOrMissingFile may issue run with no reader from this section open.
                reader.Close();
                foreach (MapImage image in imageList)
                {
                    // An empty storage path makes ReadBitmap return null at once, and a missing or
                    // unreadable file also gives null after the dialog; in both cases the image is
                    // still added to the image layer, just without a bitmap.
                    image.BildObjToShow = ReadBitmap(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, image.Speicherort);
                    viewerView.LayerManager.AddElement<EvdaniaImageLayer>(image);
                }
            }

            // Rain raster images use the background-image layout, except that column 2 holds the
            // image bytes instead of a path, column 8 is the show flag and there is no id column.
            var nodeRegenraster = node.SelectSingleNode("Regenraster/SQL");

            if (nodeRegenraster != null)
            {
                DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeRegenraster.InnerText);
                List<MapImage> imageList = new List<MapImage>();
                while (reader.Read())
                {
                    byte[] blob = null;
                    MapImage mapImage = new MapImage();

                    if (!reader.IsDBNull(0))
                    {
                        mapImage.Name = reader.GetString(0);
                    }

                    if (!reader.IsDBNull(2))
                    {
                        blob = (byte[])reader.GetValue(2);
                    }

                    if (!reader.IsDBNull(3))
                    {
                        mapImage.XKoordinate = reader.GetDouble(3);
                    }

                    if (!reader.IsDBNull(4))
                    {
                        mapImage.YKoordinate = reader.GetDouble(4);
                    }

                    if (!reader.IsDBNull(5))
                    {
                        mapImage.AusdehnungX = reader.GetDouble(5);
                    }

                    if (!reader.IsDBNull(6))
                    {
                        mapImage.AusdehnungY = reader.GetDouble(6);
                    }

                    if (!reader.IsDBNull(7))
                    {
                        mapImage.Transparenz = reader.GetInt32(7);
                    }

                    if (!reader.IsDBNull(8))
                    {
                        mapImage.Anzeigen = reader.GetBoolean(8);
                    }

                    // The coordinates and extents are taken through .Value, so columns 3 to 6 must
                    // be non-null for a row to pass this point; the last constructor argument is
                    // 0.
                    Regenrasterbild rrb = new Regenrasterbild(blob, mapImage.XKoordinate.Value, mapImage.YKoordinate.Value, mapImage.AusdehnungX.Value, mapImage.AusdehnungY.Value, 0);
                    rrb.Init();

                    // Rows whose blob is null or whose decoded image is null are dropped, so
                    // imageList holds only images that have a bitmap to show.
                    if (blob != null && rrb.Image != null)
                    {
                        mapImage.BildObjToShow = (Bitmap)rrb.Image;
                        imageList.Add(mapImage);
                    }
                }

                // Here the images are added while the reader is still open, and it is closed only
                // afterwards.
                foreach (MapImage image in imageList)
                {
                    viewerView.LayerManager.AddElement<EvdaniaImageLayer>(image);
                }

                reader.Close();
            }

            // Regenrastersumme
            var nodeRegenrastersumme = node.SelectSingleNode("Regenrastersumme/SQL");

            if (nodeRegenrastersumme != null)
            {
                DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeRegenrastersumme.InnerText);

                while (reader.Read())
                {
                    byte[] blob = null;
                    string layername = null;
                    int anzahlRiN = 0;
                    int anzahlSpalten = 0;

                    if (!reader.IsDBNull(0))
                    {
                        layername = reader.GetString(0);
                    }

                    anzahlRiN = reader.GetInt32(1);
                    anzahlSpalten = reader.GetInt32(2);

                    if (!reader.IsDBNull(3))
                    {
                        blob = (byte[])reader.GetValue(3);
                    }

                    if (blob != null)
                    {
                        // Column 1 is the number of rows and column 2 the number of columns. The
                        // constructor takes columns first, then rows, so the two swap places here.
                        // For example, 3 rows and 4 columns gives EvdaniaRaster(text, 4, 3).
                        EvdaniaRaster raster = new EvdaniaRaster(new string(BLOBConverter.Blob2CharArray(blob)), anzahlSpalten, anzahlRiN);
                        // Each row becomes its own rain raster layer; a null layer name is passed
                        // on as null, and 0.5f is passed as the last argument.
                        viewerView.LayerManager.AddRainRasterLayer(raster, layername, 0.5f);
                    }
                }

                reader.Close();
            }

            // 3D Basemap
            var nodeBasemap = node.SelectSingleNode("Basemap/SQL");

            if (nodeBasemap != null)
            {
                // Any exception from the query, the row mapping or AddElement ends this section
                // without a message; basemaps not yet added stay out, and the later sections still
                // run.
                try
                {
                    DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeBasemap.InnerText);

                    List<MapBasemap> basemaps = new List<MapBasemap>();

                    while (reader.Read())
                    {
                        MapBasemap basemap = new MapBasemap();

                        if (!reader.IsDBNull(2))
                        {
                            basemap.AuthPassword = reader.GetString(2);
                        }

                        if (!reader.IsDBNull(3))
                        {
                            basemap.AuthUsername = reader.GetString(3);
                        }

                        basemap.CrsEPSGId = reader.GetInt32(4);

                        if (!reader.IsDBNull(5))
                        {
                            basemap.GetMapURI = reader.GetString(5);
                        }

                        if (!reader.IsDBNull(6))
                        {
                            basemap.Layer = reader.GetString(6);
                        }

                        // The cast to EEvdaniaBasemapType accepts any integer, including one the
                        // enum does not define; the value is not checked here.
                        basemap.ProviderType = (EEvdaniaBasemapType)reader.GetInt32(7);

                        if (!reader.IsDBNull(8))
                        {
                            basemap.Style = reader.GetString(8);
                        }

                        if (!reader.IsDBNull(9))
                        {
                            basemap.WmsVersion = reader.GetString(9);
                        }

                        if (!reader.IsDBNull(10))
                        {
                            basemap.ServiceName = reader.GetString(10);
                        }

                        if (!reader.IsDBNull(11))
                        {
                            basemap.Active = reader.GetBoolean(11);
                        }

                        basemaps.Add(basemap);
                    }

                    reader.Close();

                    foreach (MapBasemap basemap in basemaps)
                    {
                        viewerView.LayerManager.AddElement(basemap);
                    }
                }
                catch (Exception)
                {
                }
            }

            // 3D Geo-Tiffs
            var nodeGeoTiff = node.SelectSingleNode("GeoImage/SQL");

            // GeoTIFF layers: column 0 is the file path, 1 the visibility, 2 the transparency and
            // 3 the id; columns 1 to 3 must be non-null.
            if (nodeGeoTiff != null)
            {
                try
                {
                    DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeGeoTiff.InnerText);

                    List<MapGeoImage> geoTiffLayers = new List<MapGeoImage>();

                    while (reader.Read())
                    {
                        MapGeoImage geoTiffLayer = new MapGeoImage();

                        if (!reader.IsDBNull(0))
                        {
                            geoTiffLayer.Speicherort = reader.GetString(0);
                        }

                        // A relative path is handed to the helper together with the database
                        // directory to get an absolute one, while a rooted path is kept as read.
                        // For example, tiles\a.tif under the directory D:\model is resolved
                        // against D:\model.
                        if (!Path.IsPathRooted(geoTiffLayer.Speicherort))
                        {
                            geoTiffLayer.Speicherort = HelperClass.GetAbsolutenDateipfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, geoTiffLayer.Speicherort);
                        }

                        geoTiffLayer.Visible = reader.GetBoolean(1);

                        geoTiffLayer.Transparenz = reader.GetInt32(2);
                        geoTiffLayer.Id = reader.GetInt32(3);

                        geoTiffLayers.Add(geoTiffLayer);
                    }

                    reader.Close();

                    // Each layer is added in its own try, so one GeoTIFF that fails is skipped
                    // silently while the rest are still added; the outer try covers the query and
                    // the row mapping.
                    foreach (MapGeoImage geoTiffLayer in geoTiffLayers)
                    {
                        try
                        {
                            viewerView.LayerManager.AddElement(geoTiffLayer);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Shapefile
            var nodeShapefile = node.SelectSingleNode("Shapefile/SQL");

            // Shapefiles: column 2 is combined with the folder of the database's Dateiname, not
            // with DatabaseDirectory, and column 3 is the active flag. A rooted stored path wins,
            // since Path.Combine returns its second argument when that is rooted; a null path
            // leaves AbsPath unset.
            if (nodeShapefile != null)
            {
                try
                {
                    DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeShapefile.InnerText);

                    List<MapShapefile> shapelayers = new List<MapShapefile>();

                    while (reader.Read())
                    {
                        MapShapefile shapefileLayer = new MapShapefile();

                        if (!reader.IsDBNull(2))
                        {
                            string modelDir = Path.GetDirectoryName(ViewerManager.Manager.AktuelleDatenbank.Dateiname);
                            shapefileLayer.AbsPath = Path.Combine(modelDir, reader.GetString(2));
                        }

                        if (!reader.IsDBNull(3))
                        {
                            shapefileLayer.Active = reader.GetBoolean(3);
                        }

                        shapelayers.Add(shapefileLayer);
                    }

                    reader.Close();

                    foreach (MapShapefile shapefileLayer in shapelayers)
                    {
                        // A shapefile that cannot be added shows a message naming the file and its
                        // folder, and the loop goes on with the next shapefile.
                        try
                        {
                            viewerView.LayerManager.AddElement(shapefileLayer);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(string.Format(global::Evdania.Viewer.Core.Properties.Resources.ShapefileCouldNotBeOpened, Path.GetFileName(shapefileLayer.AbsPath), Path.GetDirectoryName(shapefileLayer.AbsPath)));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Knoten
            XmlNode nodeK = node.SelectSingleNode("Knoten/SQL");
            // The Knoten query must be in the configuration, since its InnerText is read directly.
            // Columns: 0 type number, 1 object kind, 2 name, 3 and 4 coordinates, 5 id, 6 planning
            // status, 7 comment, 8 and 9 extra texts, 10 and 11 class-specific values.
            DbDataReader drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeK.InnerText);
            List<MapNode> mapNodes = new List<MapNode>();
            while (drK.Read())
            {
                int typ = drK.GetInt32(0);
                // MapNode.Create picks the node class from the type number; a null result skips
                // the whole row, so no element and no menu are made for it.
                MapNode knoten = MapNode.Create(typ);
                if (knoten != null)
                {
                    if (!drK.IsDBNull(2))
                    {
                        knoten.Name = drK.GetString(2);
                    }

                    // Column 1 is trimmed, so padding does not reach Objektart: 'ABC  ' becomes
                    // 'ABC'. It must be non-null.
                    knoten.Objektart = drK.GetString(1).Trim();
                    knoten.ElementTypNummer = typ;
                    if (!drK.IsDBNull(5))
                    {
                        knoten.Id = drK.GetInt32(5);
                    }

                    // SetCoordinates reads columns 3 and 4 of the current row; when it returns
                    // false the node is not added, gets no menu and its remaining columns are not
                    // read.
                    if (knoten.SetCoordinates(drK, 3, 4))
                    {
                        knoten.Planungsstatus = drK.GetInt32(6);

                        if (!drK.IsDBNull(7))
                        {
                            knoten.Kommentar = drK.GetString(7);
                        }

                        if (!drK.IsDBNull(8))
                        {
                            knoten.Zusatztext1 = drK.GetString(8);
                        }

                        if (!drK.IsDBNull(9))
                        {
                            knoten.Zusatztext2 = drK.GetString(9);
                        }

                        // Column 10 means different things per node class: Kanalart for MapSchacht
                        // and Typ for MapAuslass, MapSpeicherschacht and MapVersickerungselement.
                        // Column 11 is read only for MapSchacht, where any nonzero value such as 1
                        // or -1 sets DruckdichterDeckel and 0 clears it.
                        if (knoten is MapSchacht)
                        {
                            (knoten as MapSchacht).Kanalart = drK.GetInt32(10);
                            (knoten as MapSchacht).DruckdichterDeckel = drK.GetInt32(11) != 0;
                        }

                        if (knoten is MapAuslass)
                        {
                            (knoten as MapAuslass).Typ = drK.GetInt32(10);
                        }

                        if (knoten is MapSpeicherschacht)
                        {
                            (knoten as MapSpeicherschacht).Typ = drK.GetInt32(10);
                        }

                        if (knoten is MapVersickerungselement)
                        {
                            (knoten as MapVersickerungselement).Typ = drK.GetInt32(10);
                        }

                        // The node goes to the layer manager before its menu is built, and every
                        // node that reaches this point is also collected in mapNodes.
                        viewerView.LayerManager.AddElement(knoten);
                        mapNodes.Add(knoten);
                        MapMenuHandler.CreateMenu(knoten, listeKnotenDiagramme, allgemeinKnotenMenueInfos);
                    }
                }
            }

            drK.Close();

            // Einzeleinleiter
            XmlNode nodeE = node.SelectSingleNode("Einzeleinleiter/SQL");
            // Single feeders: column 0 object kind, 1 name, 2 and 3 coordinates, 4 Abwasserart, 5
            // id, 6 comment, 7 Herkunft, 8 planning status; columns 4, 7 and 8 must be non-null.
            if (nodeE != null)
            {
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeE.InnerText);
                while (drK.Read())
                {
                    MapEinzeleinleiter eeinl = new MapEinzeleinleiter();
                    eeinl.Objektart = drK.GetString(0).Trim();
                    if (!drK.IsDBNull(1))
                    {
                        eeinl.Name = drK.GetString(1);
                    }

                    // Abwasserart is read before the coordinate check, so it is set even on rows
                    // that are then dropped.
                    eeinl.Abwasserart = drK.GetInt32(4);

                    if (eeinl.SetCoordinates(drK, 2, 3))
                    {
                        if (!drK.IsDBNull(5))
                        {
                            eeinl.Id = drK.GetInt32(5);
                        }

                        if (!drK.IsDBNull(6))
                        {
                            eeinl.Kommentar = drK.GetString(6);
                        }

                        eeinl.Herkunft = drK.GetInt32(7);
                        eeinl.Planungsstatus = drK.GetInt32(8);

                        viewerView.LayerManager.AddElement(eeinl);
                        // There is no diagram list for single feeders, so null is passed for it.
                        MapMenuHandler.CreateMenu(eeinl, null, allgemeinEelMenueInfos);
                    }
                }

                drK.Close();
            }

            // Aussengebiet
            XmlNode nodeAg = node.SelectSingleNode("Aussengebiet/SQL");
            if (nodeAg != null)
            {
                // Outer areas: column 0 object kind, 1 name, 2 and 3 coordinates, 5 id, 6 comment;
                // column 4 is not read. Their menus use listeAgDiagramme.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeAg.InnerText);
                while (drK.Read())
                {
                    MapAussengebiet aGebiet = new MapAussengebiet();
                    aGebiet.Objektart = drK.GetString(0).Trim();
                    if (!drK.IsDBNull(1))
                    {
                        aGebiet.Name = drK.GetString(1);
                    }

                    if (aGebiet.SetCoordinates(drK, 2, 3))
                    {
                        if (!drK.IsDBNull(5))
                        {
                            aGebiet.Id = drK.GetInt32(5);
                        }

                        if (!drK.IsDBNull(6))
                        {
                            aGebiet.Kommentar = drK.GetString(6);
                        }

                        viewerView.LayerManager.AddElement(aGebiet);
                        MapMenuHandler.CreateMenu(aGebiet, listeAgDiagramme, allgemeinAgMenueInfos);
                    }
                }

                drK.Close();
            }

            // Regenschreiber
            XmlNode nodeRns = node.SelectSingleNode("Regenschreiber/SQL");
            if (nodeRns != null)
            {
                // For rain gauges the id sits in column 4 and must be non-null, and the comment is
                // in column 5.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeRns.InnerText);
                while (drK.Read())
                {
                    MapRegenschreiber regenschreiber = new MapRegenschreiber();
                    regenschreiber.Objektart = drK.GetString(0).Trim();
                    if (!drK.IsDBNull(1))
                    {
                        regenschreiber.Name = drK.GetString(1);
                    }

                    if (regenschreiber.SetCoordinates(drK, 2, 3))
                    {
                        regenschreiber.Id = drK.GetInt32(4);
                        if (!drK.IsDBNull(5))
                        {
                            regenschreiber.Kommentar = drK.GetString(5);
                        }

                        viewerView.LayerManager.AddElement(regenschreiber);
                        MapMenuHandler.CreateMenu(regenschreiber, null, allgemeinRegenschreiberMenueInfos);
                    }
                }

                drK.Close();
            }

            // Regenwasserbehandlung
            XmlNode nodeRwb = node.SelectSingleNode("Regenwasserbehandlung/SQL");
            if (nodeRwb != null)
            {
                // Rain water treatment: column 4 is Typ and must be non-null, read only for rows
                // with valid coordinates; 5 is the id and 6 the comment.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeRwb.InnerText);
                while (drK.Read())
                {
                    MapRegenwasserbehandlung rwb = new MapRegenwasserbehandlung();
                    rwb.Objektart = drK.GetString(0).Trim();
                    if (!drK.IsDBNull(1))
                    {
                        rwb.Name = drK.GetString(1);
                    }

                    if (rwb.SetCoordinates(drK, 2, 3))
                    {
                        rwb.Typ = drK.GetInt32(4);
                        if (!drK.IsDBNull(5))
                        {
                            rwb.Id = drK.GetInt32(5);
                        }

                        if (!drK.IsDBNull(6))
                        {
                            rwb.Kommentar = drK.GetString(6);
                        }

                        viewerView.LayerManager.AddElement(rwb);
                        MapMenuHandler.CreateMenu(rwb, listeRwbDiagramme, allgemeinRwbMenueInfos);
                    }
                }

                drK.Close();
            }

            // Special profiles are collected before the links, because each MapHaltung row looks
            // up its profile in this collection by name. Without a Sonderprofil query the
            // collection stays empty and no link gets a special profile.
            var sonderprofile = new Sonderprofile();

            var nodeSonderProf = node.SelectSingleNode("Sonderprofil/SQL");

            if (nodeSonderProf != null)
            {
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSonderProf.InnerText);

                while (drK.Read())
                {
                    string name = string.Empty;
                    if (!drK.IsDBNull(0))
                    {
                        name = drK.GetString(0);
                    }

                    // Rows with a null or empty name are skipped, since profiles are found only by
                    // name later; duplicate names are passed to Add unchanged.
                    if (!string.IsNullOrEmpty(name))
                    {
                        Sonderprofil sp = new Sonderprofil();
                        sp.Name = name;

                        if (!drK.IsDBNull(1))
                        {
                            sp.Normiert = drK.GetBoolean(1);
                        }

                        if (!drK.IsDBNull(2))
                        {
                            sp.Profilbreite = drK.GetDouble(2);
                        }

                        sonderprofile.Add(sp);
                    }
                }
                drK.Close();
            }

            // Kanten
            XmlNode nodeKa = node.SelectSingleNode("Kanten/SQL");
            // The Kanten query must be in the configuration. Columns: 0 link number, 1 object
            // kind, 2 name, 3 and 4 the sNr and zNr node references, 5 id, 6 planning status, 7
            // comment, 8 and 9 extra texts, 10 a class-specific value, 11 the line geometry, 12 to
            // 15 MapHaltung profile data.
            drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeKa.InnerText);
            List<MapLink> mapLinks = new List<MapLink>();
            while (drK.Read())
            {
                int id = drK.GetInt32(0);

                string sNr = string.Empty;
                if (!drK.IsDBNull(3))
                {
                    sNr = drK.GetString(3);
                }

                string zNr = string.Empty;
                if (!drK.IsDBNull(4))
                {
                    zNr = drK.GetString(4);
                }

                LineString geometry = null;
                if (!drK.IsDBNull(11))
                {
                    // GetBytes with a null buffer returns the field length, so the first call
                    // sizes the array and the second copies all of it; for a 96-byte geometry the
                    // array gets 96 bytes, filled from offset 0 in one call.
                    byte[] tmp = new byte[drK.GetBytes(11, 0, null, 0, 0)];
                    drK.GetBytes(11, 0, tmp, 0, tmp.Length);
                    geometry = BLOBConverter.BLOB2LineString(tmp);
                }

                // The layer manager is cast to ViewerLayerManager. CreateLinkFromNodes gets the
                // link number, the two node references and the geometry, which is null when column
                // 11 is null, and a null result skips the row. This section runs after all Knoten
                // have been added.
                MapLink kante = (viewerView.LayerManager as ViewerLayerManager).CreateLinkFromNodes(id, sNr, zNr, geometry);

                if (kante != null)
                {
                    if (!drK.IsDBNull(2))
                    {
                        kante.Name = drK.GetString(2);
                    }

                    kante.Objektart = drK.GetString(1).Trim();

                    if (!drK.IsDBNull(5))
                    {
                        kante.Id = drK.GetInt32(5);
                    }

                    kante.Planungsstatus = drK.GetInt32(6);
                    if (!drK.IsDBNull(7))
                    {
                        kante.Kommentar = drK.GetString(7);
                    }

                    if (!drK.IsDBNull(8))
                    {
                        kante.Zusatztext1 = drK.GetString(8);
                    }

                    if (!drK.IsDBNull(9))
                    {
                        kante.Zusatztext2 = drK.GetString(9);
                    }

                    // Column 10 is read by link class: Kanalart for MapHaltung, Typ for MapPumpe,
                    // MapWehr, MapGSAuslass and MapDrossel, and Profiltyp for MapSchieber. A link
                    // of none of these classes ignores it.
                    MapHaltung halt = kante as MapHaltung;

                    if (halt != null)
                    {
                        halt.Kanalart = drK.GetInt32(10);
                    }

                    MapPumpe pump = kante as MapPumpe;

                    if (pump != null)
                    {
                        pump.Typ = drK.GetInt32(10);
                    }

                    MapWehr wehr = kante as MapWehr;

                    if (wehr != null)
                    {
                        wehr.Typ = drK.GetInt32(10);
                    }

                    MapGSAuslass gs = kante as MapGSAuslass;

                    if (gs != null)
                    {
                        gs.Typ = drK.GetInt32(10);
                    }

                    MapDrossel dr = kante as MapDrossel;
                    if (dr != null)
                    {
                        dr.Typ = drK.GetInt32(10);
                    }

                    MapSchieber sch = kante as MapSchieber;

                    if (sch != null)
                    {
                        sch.Profiltyp = drK.GetInt32(10);
                    }

                    // Columns 12 to 15 are read only for MapHaltung; columns 12 and 14 must be
                    // non-null, while a null column 13 leaves Geometrie2 at its default.
                    MapHaltung raume = kante as MapHaltung;

                    if (raume != null)
                    {
                        raume.Geometrie1 = drK.GetDouble(12);

                        if (!drK.IsDBNull(13))
                        {
                            raume.Geometrie2 = drK.GetDouble(13);
                        }

                        raume.Profiltyp = (Evdania.Extran.Simulation.EProfiltyp)drK.GetInt32(14);

                        // GetValue returns DBNull for a null column, which the as-cast turns into
                        // null, so no lookup happens; a name missing from sonderprofile also
                        // leaves Sonderprofil unset.
                        var profName = drK.GetValue(15) as string;

                        if (profName != null && sonderprofile.Exists(profName))
                        {
                            raume.Sonderprofil = sonderprofile.Get(profName);
                        }
                    }

                    viewerView.LayerManager.AddElement(kante);
                    mapLinks.Add(kante);
                    MapMenuHandler.CreateMenu(kante, listeKantenDiagramme, allgemeinKantenMenueInfos);
                }
            }

            drK.Close();

            XmlNode bwNode = node.SelectSingleNode("Bauwerk/SQL");
            XmlNode bwkNode = node.SelectSingleNode("BauwerkKante/SQL");
            XmlNode bwknotenNode = node.SelectSingleNode("BauwerkKnoten/SQL");

            // The section runs only if the Bauwerk, BauwerkKante and BauwerkKnoten queries are all
            // configured, yet only the Bauwerk query is run here. Columns: 0 object kind, 1 name,
            // 2 id, 3 comment, 4 and 5 coordinates, 7 outline; column 6 is not read.
            if (bwNode != null && bwkNode != null && bwknotenNode != null)
            {
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(bwNode.InnerText);

                while (drK.Read())
                {
                    MapBauwerk vm = new MapBauwerk()
                    {
                        Objektart = drK.GetString(0).Trim(), // "BAUW"
                        Id = drK.GetInt32(2)
                    };
                    if (!drK.IsDBNull(1))
                    {
                        vm.Name = drK.GetString(1);
                    }

                    if (!drK.IsDBNull(3))
                    {
                        vm.Kommentar = drK.GetString(3);
                    }

                    // The result of SetCoordinates is ignored, so a structure is added even when
                    // its point coordinates are not set.
                    vm.SetCoordinates(drK, 4, 5);

                    if (!drK.IsDBNull(7))
                    {
                        var tmp = new byte[drK.GetBytes(7, 0, null, 0, 0)];
                        drK.GetBytes(7, 0, tmp, 0, tmp.Length);
                        // The outline is read in the same two GetBytes steps as link geometry and
                        // converted to a multipolygon.
                        vm.Geometry2 = BLOBConverter.BLOB2MultiPolygon(tmp);
                    }

                    viewerView.LayerManager.AddElement(vm);

                    MapMenuHandler.CreateMenu(vm, null, allgemeinBwMenueInfos);
                }

                drK.Close();
            }

            // Einzelfläche
            XmlNode eFlaecheNode = node.SelectSingleNode("Einzelflaeche/SQL");
            // Single areas follow the column list in the comment below; column 3, Typ, must be
            // non-null.
            if (eFlaecheNode != null)
            {
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(eFlaecheNode.InnerText);
                while (drK.Read())
                {
                    MapEinzelflaeche eFlaeche = new MapEinzelflaeche();

                    if (eFlaeche != null)
                    {
                        // { 0 = ObjektArt, 1 = Name, 2 = Geometry, 3 = Typ, 4 = MIXID, 5 = IDENT, 6 = KOMMENTAR,7 = Flaechentyp, 8 = regenschreiber  }
                        var resultSet = drK;
                        eFlaeche.Objektart = drK.GetString(0).Trim();

                        if (!resultSet.IsDBNull(1))
                        {
                            eFlaeche.Name = resultSet.GetString(1);
                        }

                        if (!resultSet.IsDBNull(2))
                        {
                            var tmp = new byte[resultSet.GetBytes(2, 0, null, 0, 0)];
                            resultSet.GetBytes(2, 0, tmp, 0, tmp.Length);
                            eFlaeche.Geometrie = BLOBConverter.BLOB2MultiPolygon(tmp);
                        }

                        eFlaeche.Typ = resultSet.GetInt32(3);
                        // HaltungZugeordnet is true only when column 4 holds non-whitespace text:
                        // 'H1' gives true, '  ' gives false, and null leaves the default.
                        if (!resultSet.IsDBNull(4))
                        {
                            string mik = resultSet.GetString(4);
                            eFlaeche.HaltungZugeordnet = !string.IsNullOrWhiteSpace(mik);
                        }

                        if (!resultSet.IsDBNull(5))
                        {
                            eFlaeche.Id = drK.GetInt32(5);
                        }

                        if (!resultSet.IsDBNull(6))
                        {
                            eFlaeche.Kommentar = drK.GetString(6);
                        }

                        if (!resultSet.IsDBNull(7))
                        {
                            eFlaeche.Flaechentyp = resultSet.GetInt32(7);
                        }

                        if (!resultSet.IsDBNull(8))
                        {
                            eFlaeche.Regenschreiber = resultSet.GetString(8);
                        }

                        // Column 9 sets RWBZugeordnet by the same rule; it is missing from the
                        // column list above.
                        if (!resultSet.IsDBNull(9))
                        {
                            string mik = resultSet.GetString(9);
                            eFlaeche.RWBZugeordnet = !string.IsNullOrWhiteSpace(mik);
                        }

                        viewerView.LayerManager.AddElement(eFlaeche);
                        MapMenuHandler.CreateMenu(eFlaeche, null, allgemeinEMenueInfos);
                    }
                }

                drK.Close();
            }

            // Einzugsfläche
            XmlNode ezgFlaecheNode = node.SelectSingleNode("Einzugsflaeche/SQL");
            if (ezgFlaecheNode != null)
            {
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(ezgFlaecheNode.InnerText);
                while (drK.Read())
                {
                    MapEinzugsflaeche ezgFlaeche = new MapEinzugsflaeche();

                    if (ezgFlaeche != null)
                    {
                        // { 0 = ObjektArt, 1 = Name, 2 = Geometry, 3 = IsEinzugsflaeche, 4 = IsHaltungsflaeche, 5 = IsTWEinzugsflaeche, 6 = Layername, 7 = IDENT, 8 = KOMMENTAR }
                        var resultSet = drK;
                        ezgFlaeche.Objektart = drK.GetString(0).Trim();

                        if (!resultSet.IsDBNull(1))
                        {
                            ezgFlaeche.Name = resultSet.GetString(1);
                        }

                        if (!resultSet.IsDBNull(2))
                        {
                            var tmp = new byte[resultSet.GetBytes(2, 0, null, 0, 0)];
                            resultSet.GetBytes(2, 0, tmp, 0, tmp.Length);
                            ezgFlaeche.Geometrie = BLOBConverter.BLOB2MultiPolygon(tmp);
                        }

                        // The three flags are read as 16-bit values and compared with 1, so only
                        // exactly 1 counts: 0 and 2 both give false. Columns 3 to 5 must be
                        // non-null.
                        ezgFlaeche.IsEinzugsflaeche = resultSet.GetInt16(3) == 1;
                        ezgFlaeche.IsHaltungsflaeche = resultSet.GetInt16(4) == 1;
                        ezgFlaeche.IsTWEinzugsflaeche = resultSet.GetInt16(5) == 1;

                        if (!resultSet.IsDBNull(6))
                        {
                            ezgFlaeche.Layername = resultSet.GetString(6);
                        }

                        if (!resultSet.IsDBNull(7))
                        {
                            ezgFlaeche.Id = drK.GetInt32(7);
                        }

                        if (!resultSet.IsDBNull(8))
                        {
                            ezgFlaeche.Kommentar = drK.GetString(8);
                        }

                        viewerView.LayerManager.AddElement(ezgFlaeche);
                        MapMenuHandler.CreateMenu(ezgFlaeche, null, allgemeinEzgMenueInfos);
                    }
                }

                drK.Close();
            }

            // Flurstueck
            XmlNode flurstueckNode = node.SelectSingleNode("Flurstueck/SQL");
            if (flurstueckNode != null)
            {
                // Parcels follow the column list in the comment below; FSZ in column 1 becomes the
                // name.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(flurstueckNode.InnerText);
                while (drK.Read())
                {
                    MapFlurstueck fs = new MapFlurstueck();

                    if (fs != null)
                    {
                        // { 0 = OBJEKTART, 1 = FSZ, 2 = GEOMETRY, 3 = FSTYP, 4 = IDENT, 5 = KOMMENTAR }
                        var resultSet = drK;
                        fs.Objektart = drK.GetString(0).Trim();

                        if (!resultSet.IsDBNull(1))
                        {
                            fs.Name = resultSet.GetString(1);
                        }

                        if (!resultSet.IsDBNull(2))
                        {
                            var tmp = new byte[resultSet.GetBytes(2, 0, null, 0, 0)];
                            resultSet.GetBytes(2, 0, tmp, 0, tmp.Length);
                            fs.Geometrie = BLOBConverter.BLOB2MultiPolygon(tmp);
                        }

                        if (!resultSet.IsDBNull(3))
                        {
                            // Column 3 is read as a 16-bit value and widened to int for Typ.
                            fs.Typ = (int)resultSet.GetInt16(3);
                        }

                        if (!resultSet.IsDBNull(4))
                        {
                            fs.Id = drK.GetInt32(4);
                        }

                        if (!resultSet.IsDBNull(5))
                        {
                            fs.Kommentar = drK.GetString(5);
                        }

                        viewerView.LayerManager.AddElement(fs);
                        MapMenuHandler.CreateMenu(fs, null, allgemeinFlscMenueInfos);
                    }
                }

                drK.Close();
            }

            XmlNode setSchluckbNode = node.SelectSingleNode("Strassenablauf/SQL");
            if (setSchluckbNode != null)
            {
                // Street inlets: column 0 object kind, 1 name, 2 and 3 coordinates, 4 id, 5
                // comment, 6 Oberflaeche, 7 Schluckvermoegen, 8 Anschlussschacht; only rows with
                // valid coordinates are added.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(setSchluckbNode.InnerText);
                while (drK.Read())
                {
                    MapStrassenablauf setSchluckb = new MapStrassenablauf();
                    setSchluckb.Objektart = drK.GetString(0).Trim();
                    if (!drK.IsDBNull(1))
                    {
                        setSchluckb.Name = drK.GetString(1);
                    }

                    if (setSchluckb.SetCoordinates(drK, 2, 3))
                    {
                        if (!drK.IsDBNull(4))
                        {
                            setSchluckb.Id = drK.GetInt32(4);
                        }

                        if (!drK.IsDBNull(5))
                        {
                            setSchluckb.Kommentar = drK.GetString(5);
                        }

                        if (!drK.IsDBNull(6))
                        {
                            setSchluckb.Oberflaeche = drK.GetDouble(6);
                        }

                        if (!drK.IsDBNull(7))
                        {
                            setSchluckb.Schluckvermoegen = drK.GetDouble(7);
                        }

                        if (!drK.IsDBNull(8))
                        {
                            // Anschlussschacht is kept as text only; no reference to a MapNode is
                            // resolved here.
                            setSchluckb.Anschlussschacht = drK.GetString(8);
                        }

                        viewerView.LayerManager.AddElement(setSchluckb);
                        MapMenuHandler.CreateMenu(setSchluckb, null, allgemeinStrablMenueInfos);
                    }
                }

                drK.Close();
            }

            // Notiz
            XmlNode notizNode = node.SelectSingleNode("Notiz/SQL");
            if (notizNode != null)
            {
                // Notes: column 0 object kind, 1 name, 2 and 3 coordinates, 4 id, 5 Elementtyp, 6
                // Element, 7 Typ, 8 Erledigt, 9 and 10 the two comments.
                drK = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(notizNode.InnerText);
                while (drK.Read())
                {
                    string objekt = drK.GetString(0).Trim();
                    string name = string.Empty;
                    if (!drK.IsDBNull(1))
                    {
                        name = drK.GetString(1);
                    }

                    MapNotiz notiz = new MapNotiz();
                    // A null name arrives here as an empty string, not as null.
                    notiz.Name = name;
                    notiz.Objektart = objekt;

                    // Notes are added whatever SetCoordinates returns.
                    notiz.SetCoordinates(drK, 2, 3);

                    if (!drK.IsDBNull(4))
                    {
                        notiz.Id = drK.GetInt32(4);
                    }

                    if (!drK.IsDBNull(5))
                    {
                        notiz.Elementtyp = drK.GetString(5);
                    }

                    if (!drK.IsDBNull(6))
                    {
                        notiz.Element = drK.GetString(6);
                    }

                    if (!drK.IsDBNull(7))
                    {
                        notiz.Typ = drK.GetInt32(7);
                    }

                    if (!drK.IsDBNull(8))
                    {
                        notiz.Erledigt = drK.GetBoolean(8);
                    }

                    if (!drK.IsDBNull(9))
                    {
                        notiz.Kommentar_1 = drK.GetString(9);
                    }

                    if (!drK.IsDBNull(10))
                    {
                        notiz.Kommentar_2 = drK.GetString(10);
                    }

                    viewerView.LayerManager.AddElement(notiz);
                    MapMenuHandler.CreateMenu(notiz, null, allgemeinNotizMenueInfos);
                }

                drK.Close();
            }

            // FinishedAdd closes the add phase opened by PrepareAdd before the view is refreshed.
            viewerView.LayerManager.FinishedAdd();
            viewerView.Refresh();
            // The tooltip provider is bound to the current mode's GetTooltip after every element
            // has been added.
            viewerView.LayerManager.TooltipProvider = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip;
            viewerView.LayerManager.SetAllLayerVisbility(false);

            // Without a saved view the map zooms to fit its groups; with one, the stored position,
            // scale and height from darstellungEinstellungen restore the earlier viewpoint.
            if (!darstellungEinstellungen.isViewSaved)
            {
                viewerView.LayerManager.ZoomFitMapGroups();
            }
            else
            {
                viewerView.SetViewpoint(
                    darstellungEinstellungen.docPosX,
                    darstellungEinstellungen.docPosY,
                    darstellungEinstellungen.docScale,
                    darstellungEinstellungen.docHeight);
            }
        }

        /// <summary>
        /// Lese die angegebene BMP-Datei.
        /// </summary>
        /// <param name="directoryDB">Das aktuelle Model-Verzeichnis.</param>
        /// <param name="speicherort">Der Dateipfad.</param>
        /// <returns>Die geladene Datei.</returns>
        private static Bitmap ReadBitmap(string directoryDB, string speicherort)
        {
            // Resolution order: first speicherort resolved against the database directory, then
            // speicherort combined with the folder of the model database name stored in
            // EVDANIA$VARIABLEN. An empty storage path returns null without any message.
            if (string.IsNullOrEmpty(speicherort))
            {
                return null;
            }

            Bitmap result = null;

            string path = HelperClass.GetAbsolutenDateipfad(directoryDB, speicherort);

            if (!File.Exists(path))
            {
                // Rückfall: Hintergrundbild im Model Verzeichnis, nicht in den Übergeordneten Verzeichnissen:
                bool foundInModelDirectory = false;


                string modelDbName;
                try
                {
                    // The value is cast with as, so a null or non-string result gives null and the
                    // fallback is skipped; an exception from the query is swallowed and has the
                    // same effect.
                    modelDbName = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'ModelDatabaseName'") as string;

                    if (!string.IsNullOrEmpty(modelDbName))
                    {
                        // Example: a stored name C:\data\model.db and speicherort img\plan.bmp
                        // give C:\data\img\plan.bmp.
                        path = Path.Combine(Path.GetDirectoryName(modelDbName), speicherort);
                        foundInModelDirectory = File.Exists(path);
                    }
                }
                catch (Exception)
                {
                }


                // When the fallback was not found or not tried, the user is told and may delete
                // the record. The message then shows the fallback path if one was built, otherwise
                // the first resolved path.
                if (!foundInModelDirectory)
                {
                    WrongOrMissingFile(speicherort, path);

                    return null;
                }
            }

            try
            {
                // The bitmap loaded from the file is copied into a new Bitmap and disposed, so the
                // returned image does not keep the file open.
                using (Image q = new Bitmap(path))
                {
                    result = new Bitmap(q);
                }
            }
            catch (Exception e)
            {
                // A file that exists but cannot be loaded goes through the same dialog, with the
                // exception message in place of the not-found text.
                WrongOrMissingFile(speicherort, path, e);

                result = null;
            }

            return result;
        }

        /// <summary>
        /// Builds the dialog text from resources: heading, blank line, either the exception message
        /// or the not-found text with the path, blank line, then the delete question. Only a Yes
        /// answer deletes anything.
        /// </summary>
        private static void WrongOrMissingFile(string speicherort, string path, Exception ex = null)
        {
            StringBuilder msg = new StringBuilder();
            msg.AppendLine(global::Evdania.Viewer.Core.Properties.Resources.ProblemMitHintergrundbild);
            msg.AppendLine();

            if (ex != null)
            {
                msg.AppendLine(ex.Message);
            }
            else
            {
                msg.AppendLine(string.Format(global::Evdania.Viewer.Core.Properties.Resources.FileNotFoundName, path));
            }

            msg.AppendLine();
            msg.Append(global::Evdania.Viewer.Core.Properties.Resources.HintergrundbildLoeschen);

            if (MessageBox.Show(msg.ToString(), global::Evdania.Viewer.Core.Properties.Resources.Hintergrundbild, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // Single quotes are doubled so the value fits the SQL string literal: a'b.bmp
                // becomes 'a''b.bmp'. The delete matches the stored speicherort, not the resolved
                // path, and removes every row with that value.
                string cDeleteSql = string.Format("DELETE FROM HINTERGRUNDBILD WHERE SPEICHERORT = '{0}'", speicherort?.Replace("'", "''"));
                try
                {
                    ViewerManager.Manager.AktuelleDatenbank.DB.ExecuteDirectNonQuery(cDeleteSql);
                    // The delete is committed at once; if either step throws, the message is shown
                    // in a box and the row stays.
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, global::Evdania.Viewer.Core.Properties.Resources.Hintergrundbild);
                }
            }
        }
    }
}
