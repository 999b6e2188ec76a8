/*
 * Applies and removes result colorings on the network diagram and the GIS layers. A coloring is a
 * map from element name to colour. StandardEinfaerbung and Einfaerben derive these maps from
 * configured SQL commands and range tables built by CreateTable and AddEinfaerbung;
 * GruppeEinfaerben derives them from group membership. All of them end in the central
 * EinfaerbenAusfuehren, which colours layers and diagram objects and records the colours in the
 * database manager's dictionaries. The Reset methods clear diagram colours and those dictionaries,
 * either fully or per subcategory. The central EinfaerbenAusfuehren and both public Reset methods
 * stop with a message when the given database is not the active one.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Res = Evdania.Viewer.Core.Properties.Resources;

namespace Evdania.Viewer.Core.Coloring
{
    public class NetzEinfaerben
    {
        public static void StandardEinfaerbung()
        {
            // Without an active database, mode or configuration there is nothing to read, so the
            // method returns silently.
            if(ViewerManager.Manager == null || ViewerManager.Manager.AktuelleDatenbank == null || ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
                return;

            // Coloring entries bound to one of these invisible classes are skipped below.
            List<string> invisibleModi = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen;
            // Kanten
            XmlNode nodeStandard = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
            // The attribute holds the InternerNameEinfaerben value of the coloring to apply; when
            // it is absent or empty, links get no standard coloring.
            if (nodeStandard != null && !string.IsNullOrEmpty(nodeStandard.Value))
            {
                // Liste alle Einfärbungen für Kanten
                XmlNodeList nodes = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes(@"/Viewdefinition/Einfaerbung[@Objekttyp=""Kante""]");
                foreach (XmlNode node in nodes)
                {
                    // Each remaining entry whose InternerNameEinfaerben matches gets a fresh range
                    // table and is run with istKnoten false, so its results colour links.
                    if (node.SelectSingleNode(@"@InvisibleKlasse") != null && invisibleModi.Contains(node.SelectSingleNode(@"@InvisibleKlasse").Value))
                        continue;

                    // Die Zuordnung in der .xml- Datei ist nach dem internen Namen.
                    if (node.SelectSingleNode(@"@InternerNameEinfaerben").Value == nodeStandard.Value)
                    {
                        // Alle Bedingungen holen
                        XmlNode nodeEinfarben = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
                            string.Format(@"/Viewdefinition/Netzansicht/Kanten/Einfaerben[@InternerName=""{0}""]", node.SelectSingleNode(@"@InternerName").Value));

                        // Tabelle neu anlegen
                        DataTable table = CreateTable(false);
                        // Einfärbungen eintragen
                        AddEinfaerbung(node, table);
                        // Einfärben starten
                        Einfaerben(nodeEinfarben, table, false);
                    }
                }
            }
            // Knoten
            nodeStandard = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
            if (nodeStandard != null && !string.IsNullOrEmpty(nodeStandard.Value))
            {
                // Liste alle Einfärbungen für Knoten
                XmlNodeList nodes = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes(@"/Viewdefinition/Einfaerbung[@Objekttyp=""Knoten""]");
                // Same procedure for nodes; here Einfaerben is called with istKnoten true, so the
                // names found become node colours.
                foreach (XmlNode node in nodes)
                {
                    if (node.SelectSingleNode(@"@InvisibleKlasse") != null && invisibleModi.Contains(node.SelectSingleNode(@"@InvisibleKlasse").Value))
                        continue;

                    // Die Zuordnung in der .xml- Datei ist nach dem internen Namen.
                    if (node.SelectSingleNode(@"@InternerNameEinfaerben").Value == nodeStandard.Value)
                    {
                        // Alle Bedingungen holen
                        XmlNode nodeEinfarben = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
                            string.Format(@"/Viewdefinition/Netzansicht/Knoten/Einfaerben[@InternerName=""{0}""]", node.SelectSingleNode(@"@InternerName").Value));

                        // Tabelle neu anlegen
                        DataTable table = CreateTable(false);
                        // Einfärbungen eintragen
                        AddEinfaerbung(node, table);
                        // Einfärben starten
                        Einfaerben(nodeEinfarben, table, true);
                    }
                }
            }

            if (ViewerManager.Manager.IsHeViewerStarted)
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
        }

        internal static void GruppeEinfaerben(DataTable table)
        {
            // One map per element kind; street inlets get no map, so EinfaerbenAusfuehren receives
            // null for them.
            Dictionary<string, EvdaniaColor> zuordnungKnoten = new Dictionary<string, EvdaniaColor>();
            Dictionary<string, EvdaniaColor> zuordnungKanten = new Dictionary<string, EvdaniaColor>();
            Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen = new Dictionary<string, EvdaniaColor>();
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen = new Dictionary<string, EvdaniaColor>();

            // Gehe die Tabelle der Einfärbungen durch
            foreach(DataRow row in table.Rows)
            {
                int anzahlGefunden = 0;

                // row[1] holds the group name and row[0] its colour, as in a table from
                // CreateTable(true). An element already assigned keeps the colour of the earlier
                // row and is not counted again. Example: a node in group A (red, first row) and
                // group B (blue) stays red and counts only for A.
                foreach (Gruppenzuordnung aktuelleGruppe in ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetGruppe(row[1].ToString()))
                {
                    // Knoten
                    if (aktuelleGruppe.IsKnoten)
                    {
                        // z.B. Wenn Gruppen sich überschneiden könnten.
                        if (zuordnungKnoten.ContainsKey(aktuelleGruppe.ElementName))
                            continue;

                        zuordnungKnoten.Add(aktuelleGruppe.ElementName, new EvdaniaColor((Color)row[0]));
                        anzahlGefunden++;
                    }
                    else if (aktuelleGruppe.IsKante)
                    { 
                        // z.B. Wenn Gruppen sich überschneiden könnten.
                        if (zuordnungKanten.ContainsKey(aktuelleGruppe.ElementName))
                            continue;

                        zuordnungKanten.Add(aktuelleGruppe.ElementName, new EvdaniaColor((Color)row[0]));
                        anzahlGefunden++;
                    }
                    else if (aktuelleGruppe.IsEinzelflaeche)
                    {
                        // z.B. Wenn Gruppen sich überschneiden könnten.
                        if (zuordnungEinzelflaechen.ContainsKey(aktuelleGruppe.ElementName))
                            continue;

                        zuordnungEinzelflaechen.Add(aktuelleGruppe.ElementName, new EvdaniaColor((Color)row[0]));
                        anzahlGefunden++;
                    }
                    else if (aktuelleGruppe.IsEinzugsflaeche)
                    {
                        // z.B. Wenn Gruppen sich überschneiden könnten.
                        if (zuordnungEinzugsflaechen.ContainsKey(aktuelleGruppe.ElementName))
                            continue;

                        zuordnungEinzugsflaechen.Add(aktuelleGruppe.ElementName, new EvdaniaColor((Color)row[0]));
                        anzahlGefunden++;
                    }
                }
                // Column 2 of a group table is the found count; it only counts elements newly
                // assigned by this row.
                row[2] = anzahlGefunden;
            }

            // reset false leaves diagram elements outside all groups with their current colour.
            EinfaerbenAusfuehren(
                ViewerManager.Manager.AktuelleDatenbank,
                zuordnungKnoten,
                zuordnungKanten,
                zuordnungEinzelflaechen,
                zuordnungEinzugsflaechen,
                zuordnungStrassenablaeufe: null,
                reset:false);

            if (ViewerManager.Manager.IsHeViewerStarted)
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);
        }

        internal static void Einfaerben(XmlNode nodeEinfaerben, DataTable table, bool istKnoten)
        {
            // Wegen der neuen Interposolation liegen bereits die Befehle zum einfärben in der XML-Datei vor.
            // Hier muss nur noch der SQL Befehl geändert werden.
            string sqlCommand = nodeEinfaerben.FirstChild.InnerText;

            DbCommand cmd = ViewerManager.Manager.AktuelleDatenbank.DB.NewCommand(sqlCommand);
            DbParameter p;
            // @1 and @2 are added only when the SQL mentions them, both typed as double for the
            // lower and upper range bound.
            if (sqlCommand.Contains(@"@1"))
            {
                p = cmd.CreateParameter();
                p.ParameterName = @"@1";
                p.DbType = System.Data.DbType.Double;
                cmd.Parameters.Add(p);
            }
            if (sqlCommand.Contains(@"@2"))
            {
                p = cmd.CreateParameter();
                p.ParameterName = @"@2";
                p.DbType = System.Data.DbType.Double;
                cmd.Parameters.Add(p);
            }
            // Durchlaufen alle Bedingungen
            Dictionary<string, EvdaniaColor> zuordnung = new Dictionary<string, EvdaniaColor>();
            // Each range row runs the same command. @1 takes the Von value from column 1 and @2
            // the Bis value from column 2, both set by position in the parameter list.
            foreach (DataRow einfaerbung in table.Rows)
            {
                if (sqlCommand.Contains(@"@1") == true)
                {
                    cmd.Parameters[0].Value = einfaerbung[1];
                }
                if (sqlCommand.Contains(@"@2") == true)
                {
                    cmd.Parameters[1].Value = einfaerbung[2];
                }

                DbDataReader reader = null;
                try
                {
                    // A failing query shows the error with the row's bounds and leaves reader
                    // null, so that row is skipped and its count stays unset.
                    reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(cmd);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Res.FehlerEinfaerben, einfaerbung[1], einfaerbung[2], ex.Message));
                }

                if (reader != null)
                {
                    int anzahlGefunden = 0;

                    while (reader.Read())
                    {
                        // Errors on single result rows are ignored, so the remaining rows are
                        // still coloured.
                        try
                        {
                            string name = reader.GetValue(0).ToString();
                            // Names coloured by an earlier row keep that colour. Example: with
                            // rows 0–10 red and 5–20 blue, an element with value 7 is returned by
                            // both, stays red and counts only in the red row.
                            if (zuordnung.ContainsKey(name))
                                continue;

                            zuordnung.Add(name, new EvdaniaColor((Color)einfaerbung[0]));
                            anzahlGefunden++;
                        }
                        catch (Exception) { }
                    }

                    // Column 3 of a range table holds the found count.
                    einfaerbung[3] = anzahlGefunden;
                    reader.Close();
                }
            }
            // Only one map is passed: istKnoten decides whether the names are treated as nodes or
            // as links; the area maps stay null.
            if(istKnoten)
                EinfaerbenAusfuehren(zuordnung, null, null, null, reset: false);
            else
                EinfaerbenAusfuehren(null, zuordnung, null, null, reset: false);

        }
        internal static void EinfaerbenAusfuehren(
            Dictionary<string, EvdaniaColor> zuordnungKnoten, 
            Dictionary<string, EvdaniaColor> zuordnungKanten, 
            Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen,
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen, 
            bool reset)
        {
            // Shortcut for the active database without a street-inlet map.
            EinfaerbenAusfuehren(ViewerManager.Manager.AktuelleDatenbank, zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, null, reset);
        }

        internal static void EinfaerbenAusfuehren(  DatenbankManager dbMan, 
                                                    Dictionary<string, EvdaniaColor> zuordnungKnoten, 
                                                    Dictionary<string, EvdaniaColor> zuordnungKanten, 
                                                    Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen, 
                                                    Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen, 
                                                    Dictionary<string, EvdaniaColor> zuordnungStrassenablaeufe, 
                                                    bool reset)
        {
            // Colours are applied only when dbMan is the active database, compared by file name;
            // otherwise the user is informed and nothing changes.
            if (!dbMan.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(
                    string.Format(Res.Abbruch + "\n" + Res.DbIstNichtAktiv, dbMan.Basename),
                    Res.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // If the coloring display is off, it is switched on before any colours are set.
            if (!ViewerManager.Manager.MainForm.IsShowEinfaerbungenOn)
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);

            (ViewerManager.Manager.ViewManager.LayerManager as Gis.Viewer.ViewerLayerManager)?.Einfaerben(zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, zuordnungStrassenablaeufe, reset);

            // The layer call above is skipped when the layer manager is not a ViewerLayerManager.
            // Links are matched against the link map and nodes against the node map. A null map
            // leaves that kind untouched, even when reset is true.
            foreach (Northwoods.Go.GoObject go in ViewerManager.Manager.Netzansicht.Document.GetEnumerator())
            {
                /* Leider muss hier unterschieden werden, weil bei den Gruppen
                 * sowohl nach Kanten als auch nach Knoten geprüft wird.
                 */
                if (zuordnungKanten != null && go is DiagramLink)
                {
                    EinfaerbenAusfuehren(
                        go as DiagramLink,
                        dbMan,
                        zuordnungKanten,
                        reset);
                }
                else if (zuordnungKnoten != null && go is IViewerNode)
                {
                    EinfaerbenAusfuehren(
                        (go as IViewerNode).NodeDaten,
                        dbMan,
                        zuordnungKnoten,
                        reset);
                }
            }
            ViewerManager.Manager.ViewManager.Einfaerben();

            // Farbe für Einfärben speichern. Wird beim Öffnen als reset verwendet.
            SetDictFarbe(zuordnungKanten, dbMan.DictKantenFarbe);
            // The whole maps are merged into the stored dictionaries, including names with no
            // object in the diagram; null maps are ignored by SetDictFarbe.
            SetDictFarbe(zuordnungKnoten, dbMan.DictKnotenFarbe);
            if (zuordnungEinzelflaechen != null)
                SetDictFarbe(zuordnungEinzelflaechen, dbMan.DictEinzelflaechenFarbe);
            if (zuordnungEinzugsflaechen != null)
                SetDictFarbe(zuordnungEinzugsflaechen, dbMan.DictEinzugsflaechenFarbe);
            if (zuordnungStrassenablaeufe != null)
                SetDictFarbe(zuordnungStrassenablaeufe, dbMan.DictStrassenablaeufeFarbe);

            if(ViewerManager.Manager.IsHeViewerStarted)
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);
        }

        internal static void EinfaerbenAusfuehren(
            IEvdaniaNetzElementEinfaerbbar objekt,
            DatenbankManager dbMan,
            Dictionary<string, EvdaniaColor> zuordnung,
            bool reset)
        {
            // An entry with a colour sets it and records it in the link or node dictionary. A null
            // entry resets the object. An entry without a colour value changes nothing. An object
            // missing from the map is reset only when reset is true.
            if (zuordnung.TryGetValue(objekt.Name, out EvdaniaColor wert))
            {
                if (wert != null)
                {
                    if (wert.Color.HasValue)
                    {
                        EvdaniaColor temp = wert;
                        objekt.SetColor(temp.Color.Value);
                        // The dictionary is chosen by object type: anything that is not a
                        // DiagramLink is recorded as a node colour.
                        Dictionary<string, EvdaniaColor> zuordnungFarbe = objekt is DiagramLink ? dbMan.DictKantenFarbe : dbMan.DictKnotenFarbe;
                        // Speichere die Farbe für das anschließende öffnen.
                        if (zuordnungFarbe.ContainsKey(objekt.Name))
                            zuordnungFarbe[objekt.Name] = temp;
                        else
                            zuordnungFarbe.Add(objekt.Name, temp);
                    }
                }
                else  // Keine neue Einfärbung
                    objekt.ResetColor();
            }
            else if (reset)
                objekt.ResetColor();
        }

        internal static void SetDictFarbe(Dictionary<string, EvdaniaColor> zuordnung, Dictionary<string, EvdaniaColor> dictFarbe)
        {
            if (zuordnung != null)
            {
                // Speichern der Farbe.
                foreach(var pair in zuordnung)
                {
                    // Entries without a colour are not stored, so they never overwrite a colour
                    // recorded earlier; existing keys are overwritten and new ones added.
                    if (pair.Value == null || !pair.Value.Color.HasValue)
                        continue;

                    if (dictFarbe.ContainsKey(pair.Key))
                        dictFarbe[pair.Key] = pair.Value;
                    else
                        dictFarbe.Add(pair.Key, pair.Value);
                }
            }
        }
        internal static DataTable CreateTable(bool isGruppe)
        {
            DataTable table = new DataTable();

            table.Columns.Add(Res.Farbe, typeof(Color));
            // Group tables have the columns colour, group name and found count. Range tables have
            // colour, from, to and found count. The other methods address these columns by index,
            // so the order must not change.
            if (isGruppe)
            {
                table.Columns.Add(Res.Gruppe, typeof(string));
                table.Columns[1].AllowDBNull = false;
            }
            else
            {
                table.Columns.Add(Res.EinfaerbenVon, typeof(double));
                table.Columns.Add(Res.EinfaerbenBis, typeof(double));
                table.Columns[1].AllowDBNull = false;
                table.Columns[2].AllowDBNull = false;
            }
            table.Columns.Add(Res.AnzahlGefunden, typeof(int));

            return table;
        }
        internal static void AddEinfaerbung(XmlNode xmlEinfaerbung, DataTable table)
        {
            // Alle Zeilen löschen
            table.Rows.Clear();

            const string VON = "Von";
            const string BIS = "Bis";
            short r, g, b;
            double von, bis;
            // The invariant culture makes a value such as "0.5" parse as 0.5 whatever the user's
            // locale.
            NumberFormatInfo numInfo = CultureInfo.InvariantCulture.NumberFormat;
            foreach (XmlNode node in xmlEinfaerbung.SelectNodes("Bedingung"))
            {
                DataRow einfaerbung = table.NewRow();

                // Each Bedingung must carry R, G, B, Von and Bis attributes. R, G and B become an
                // opaque colour with alpha 255; values outside 0–255 make Color.FromArgb throw.
                r = Int16.Parse(node.SelectSingleNode("@R").Value);
                g = Int16.Parse((node.SelectSingleNode("@G").Value));
                b = Int16.Parse(node.SelectSingleNode("@B").Value);

                von = Double.Parse(node.SelectSingleNode("@" + VON).Value, numInfo);
                bis = Double.Parse(node.SelectSingleNode("@" + BIS).Value, numInfo);

                einfaerbung[0] = Color.FromArgb(255, r, g, b);
                einfaerbung[1] = von;
                einfaerbung[2] = bis;

                table.Rows.Add(einfaerbung);
            }
        }

        internal static List<XmlNode> GetListeKnotendefinition()
        {
            List<XmlNode> knotenDefinition = new List<XmlNode>();

            // Durchlaufen alle Knoteneinfärbungen
            foreach (XmlNode einfaerbung in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben"))
            {
                // Nur Knoteneinfaerbungen mit entsprechender invisibleKlasse zulassen, sonst alle zulassen
                if (einfaerbung.SelectSingleNode("@InvisibleKlasse") == null ||
                    (!ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains(einfaerbung.SelectSingleNode("@InvisibleKlasse").Value)))
                {
                    knotenDefinition.Add(einfaerbung);
                }
            }

            return knotenDefinition;
        }

        /// <summary>
        /// Applies the same invisible-class filter as GetListeKnotendefinition, here to the link
        /// coloring definitions.
        /// </summary>
        internal static List<XmlNode> GetListeKantendefinition()
        {
            List<XmlNode> kantenDefinition = new List<XmlNode>();

            foreach (XmlNode einfaerbung in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben"))
            {
                // Nur Kanteneinfaerbungen mit entsprechender invisibleKlasse zulassen, sonst alle zulassen
                if (einfaerbung.SelectSingleNode("@InvisibleKlasse") == null ||
                    (!ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains(einfaerbung.SelectSingleNode("@InvisibleKlasse").Value)))
                {
                    kantenDefinition.Add(einfaerbung);
                }
            }
            return kantenDefinition;
        }

        internal static bool KnotenHatStandardeinfaerbung()
        {
            // Uses the same test as StandardEinfaerbung: the attribute must exist and be
            // non-empty.
            XmlNode nodeStandard = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
            if (nodeStandard != null && !string.IsNullOrEmpty(nodeStandard.Value))
                return true;

            return false;
        }
        internal static bool KanteHatStandardeinfaerbung()
        {
            XmlNode nodeStandard = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
            if (nodeStandard != null && !string.IsNullOrEmpty(nodeStandard.Value))
                return true;

            return false;
        }

        public static void Reset(DatenbankManager dbManager)
        {
            if (!dbManager.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(
                    string.Format(Res.Abbruch + "\n" + Res.DbIstNichtAktiv, dbManager.Basename),
                    Res.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // Alle bisherigen Färbungen löschen
            foreach (Northwoods.Go.GoObject o in ViewerManager.Manager.Netzansicht.Document.GetEnumerator())
            {
                // Clears the colours of every link and node in the diagram; the GIS layers are not
                // reset here, EinfaerbungenSetzen.Aufheben resets them separately.
                if(o is DiagramLink)
                    (o as DiagramLink).ResetColor();

                if (o is IViewerNode)
                    (o as IViewerNode).NodeDaten.ResetColor();
            }

            // Only the node and link dictionaries are emptied; the area and street-inlet
            // dictionaries keep their entries.
            dbManager.DictKnotenFarbe.Clear();
            dbManager.DictKantenFarbe.Clear();

            if(ViewerManager.Manager.IsHeViewerStarted)
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
        }

        internal static void Reset(DatenbankManager dbManager, ESubKategorie subKategorie)
        {
            if(!dbManager.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(
                    string.Format(Res.Abbruch + "\n" + Res.DbIstNichtAktiv, dbManager.Basename),
                    Res.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // Links, and the three node-like subcategories, reset only their own objects and
            // dictionary. Any other subcategory resets every colourable object and both
            // dictionaries, and calls ToggleShowEinfaerbungen with false when IsHeViewerStarted is
            // set.
            switch(subKategorie)
            {
                case ESubKategorie.Kante:
                    Reset<DiagramLink>();
                    dbManager.DictKantenFarbe.Clear();
                    break;
                case ESubKategorie.Knoten:
                case ESubKategorie.Druckleitungsknoten:
                case ESubKategorie.Direkteinleiter:
                    // Node colours sit on NodeDaten, not on the diagram node itself, so nodes go
                    // through ResetNode.
                    ResetNode<IViewerNode>();
                    dbManager.DictKnotenFarbe.Clear();
                    break;
                default:
                    Reset<IEvdaniaNetzElementEinfaerbbar>();
                    dbManager.DictKantenFarbe.Clear(); dbManager.DictKnotenFarbe.Clear();
                    if(ViewerManager.Manager.IsHeViewerStarted)
                        ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
                    break;
            }
        }

        private static void Reset<T>() where T : IEvdaniaNetzElementEinfaerbbar
        {
            // Alle bisherigen Färbungen löschen
            foreach(Northwoods.Go.GoObject o in ViewerManager.Manager.Netzansicht.Document.GetEnumerator())
            {
                // With T = IEvdaniaNetzElementEinfaerbbar, every colourable diagram object is
                // reset, including nodes that implement the interface directly.
                if(o is T)
                    (o as IEvdaniaNetzElementEinfaerbbar).ResetColor();
            }
        }

        private static void ResetNode<T>() where T : IViewerNode
        {
            // Alle bisherigen Färbungen löschen
            foreach (Northwoods.Go.GoObject o in ViewerManager.Manager.Netzansicht.Document.GetEnumerator())
            {
                // Resets the data object behind each diagram node of type T.
                if (o is T)
                    (o as IViewerNode).NodeDaten.ResetColor();
            }
        }
    }
}
