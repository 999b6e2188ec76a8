/*
 * Builds, from an XML view definition, one lookup table of Tooltip objects per network element
 * kind and answers tooltip requests from those tables. The constructor walks eight XPath sections
 * under /Viewdefinition/Netzansicht and turns each Tooltip node into a Tooltip keyed by its
 * element type number, silently dropping nodes that fail. GetTooltip(int) resolves an element id
 * to a kind and a type number through the global ViewerManager, then renders an HTML header
 * followed by the tooltip text. GetDataDictionary lazily loads whole database views into per-view
 * caches keyed by NAME, and a cached view is never reloaded for the lifetime of the instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    public class TooltipMaster
    {

        /// <summary>
        /// Each of the eight dictionaries maps an element type number to its Tooltip for one
        /// element kind; they are filled only in the constructor and read only through
        /// GetTooltip(TooltipElementArt, int).
        /// </summary>
        private Dictionary<int, Tooltip> netzansichtKnoten = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtKante = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtEinzeleinleiter = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtAussengebiet = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtRegenschreiber = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtEinzelflaeche = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtEinzugsflaeche = new Dictionary<int, Tooltip>();
        private Dictionary<int, Tooltip> netzansichtRegenwasserbehandlung = new Dictionary<int, Tooltip>();

        /// <summary>
        /// GetDataDictionary runs its queries through this database.
        /// </summary>
        internal DirectDatabase DB;
        /// <summary>
        /// Cache mapping a view name to that view's rows keyed by their NAME column, filled on the
        /// first GetDataDictionary call for that view.
        /// </summary>
        private Dictionary<string, Dictionary<string, DataRow>> dictData = new Dictionary<string, Dictionary<string, DataRow>>();
        /// <summary>
        /// Holds the DataTable behind each dictData entry, under the same view name.
        /// </summary>
        private Dictionary<string, DataTable> dictTables = new Dictionary<string, DataTable>();

        public TooltipMaster(XmlDocument xmlDoc, DirectDatabase db,ViewModus modus)
        {
            // Assigned before any Tooltip is constructed, since each Tooltip is handed this
            // instance.
            DB = db;

            //Netzansicht Knoten
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Tooltip"))
            {
                // The XPath is absolute, so Viewdefinition has to be the root element; a missing
                // section yields an empty node list and leaves that dictionary empty.
                TryAddTooltip(node, xmlDoc, modus, netzansichtKnoten);
            }

            //Netzansicht Kante
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtKante);
            }

            // Netzansicht Einzeleinleiter
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzeleinleiter/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtEinzeleinleiter);
            }


            // Netzansicht Aussengebiet
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Aussengebiet/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtAussengebiet);
            }

            // Netzansicht Regenschreiber
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Regenschreiber/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtRegenschreiber);
            }

            // Netzansicht Einzelflaeche
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzelflaeche/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtEinzelflaeche);
            }

            // Netzansicht Einzugsflaeche
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzugsflaeche/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtEinzugsflaeche);
            }

            // Netzansicht Regenwasserbehandlung
            foreach (XmlNode node in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Regenwasserbehandlung/Tooltip"))
            {
                TryAddTooltip(node, xmlDoc, modus, netzansichtRegenwasserbehandlung);
            }
        }

        /// <summary>
        /// Builds a Tooltip from one XML node and stores it under its ElementtypNr. Any exception,
        /// whether from the Tooltip constructor or from Add on a repeated type number, is
        /// swallowed. A broken node is therefore skipped, and for duplicate type numbers the first
        /// definition in document order wins.
        /// </summary>
        private void TryAddTooltip(XmlNode xml, XmlDocument xmlDoc, ViewModus modus, Dictionary<int, Tooltip> tooltipDictionary)
        {
            try
            {
                Tooltip tooltip = new Tooltip(xml, xmlDoc, modus, this);
                tooltipDictionary.Add(tooltip.ElementtypNr, tooltip);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses the dictionary for the given kind and returns the tooltip for the type number,
        /// or null when the number is not registered or the kind matches none of the eight cases.
        /// </summary>
        public Tooltip GetTooltip(TooltipElementArt art, int elementtypNr)
        {
            Tooltip result = null;
            switch (art)
            {
                case TooltipElementArt.Knoten:
                    if (netzansichtKnoten.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Kante:
                    if (netzansichtKante.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Einzeleinleiter:
                    if (netzansichtEinzeleinleiter.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Aussengebiet:
                    if (netzansichtAussengebiet.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Regenschreiber:
                    if (netzansichtRegenschreiber.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Einzelflaeche:
                    if (netzansichtEinzelflaeche.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Einzugsflaeche:
                    if (netzansichtEinzugsflaeche.TryGetValue(elementtypNr, out result))
                        return result;
                    break;

                case TooltipElementArt.Regenwasserbehandlung:
                    if (netzansichtRegenwasserbehandlung.TryGetValue(elementtypNr, out result))
                        return result;
                    break;
            }
            return null;
        }

        /// <summary>
        /// Liefert den (HTML-kompatiblen) Tooltip-String aus Objektart und Name
        /// des Elements, ergänzt um den Text des zugehörigen Tooltips.
        /// </summary>
        public string GetTooltip(int id)
        {
            int typNr;
            int artId;
            // Resolves the element id to two numbers: typNr selects the element kind, and artId is
            // the type number used as the dictionary key.
            ViewerManager.Manager.ViewManager.GetArtById(id, out typNr, out artId);

            // The cast relies on the enum values matching the kind numbers from GetArtById; a
            // number with no matching case makes GetTooltip return null, so only the header is
            // produced.
            TooltipElementArt tooltipElementArt = (TooltipElementArt)typNr;
            Tooltip tip = GetTooltip(tooltipElementArt, artId);

            var hes = ViewerManager.Manager.ViewManager.GetElementById(id);

            // Example: Objektart "Schacht" and Name "S1" give "Schacht: <b>S1</b>"; with the body
            // "Tiefe 2.5" the result becomes "Schacht: <b>S1</b><br>Tiefe 2.5".
            string header = hes.Objektart + ": <b>" + hes.Name + "</b>";
            if (tip != null)
            {
                // The body is built from the element name; an empty or null body adds no line
                // break, so the text never ends in a dangling <br>.
                string body = tip.String(hes.Name, true);
                if (!String.IsNullOrEmpty(body))
                    header += "<br>" + body;
            }
            return header;
        }

        /// <summary>
        /// Returns the rows of a database view indexed by NAME. The view is queried only on the
        /// first request for that name, and the cached dictionary is served afterwards.
        /// </summary>
        internal Dictionary<string, DataRow> GetDataDictionary(string ansicht)
        {
            Dictionary<string, DataRow> result = null;
            if (!dictData.TryGetValue(ansicht, out result))
            {
                // The view name is inserted into the SQL text as is, so it must be a valid table
                // or view identifier.
                string sql = string.Format("SELECT * FROM {0}", ansicht);
                DataTable table;
                table = DB.GetTableBySQL(sql);
                Dictionary<string, DataRow> dict = new Dictionary<string, DataRow>();
                foreach (DataRow row in table.Rows)
                {
                    // A DBNull NAME becomes an empty string and, like null, is skipped; for
                    // repeated names only the first row read is kept.
                    string key = row["NAME"]?.ToString();
                    if (!String.IsNullOrEmpty(key) && !dict.ContainsKey(key))
                        dict.Add(key, row);
                }
                
                // Both caches are written together only after the table has been read, so a
                // failing query stores nothing and the next call tries again.
                dictTables.Add(ansicht, table);
                dictData.Add(ansicht, dict);
                result = dict;
            }
            return result;
        }

    }

}
