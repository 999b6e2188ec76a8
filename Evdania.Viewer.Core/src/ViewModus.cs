/*
 * Holds per-view settings for the viewer: the XML configuration, lists of hidden classes and
 * archive inputs and outputs, named unit references loaded from a database, and a tooltip source.
 * Lookups return false or null when nothing matches or nothing was loaded. The coloring flag is
 * computed once from Config and then cached.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;

namespace Evdania.Viewer.Core
{
    public class ViewModus : IViewModus
    {
        public string Programmname { get; set; }
        public string Programmversion { get; set; }
        public XmlDocument Config { get; set; }

        public List<string> InvisibleKlassen { get; private set; }
        public List<string> ArchivInput { get; private set; }
        public List<string> ArchivOutput { get; private set; }

        private TooltipMaster tooltipMaster; 
        /// <summary>
        /// Null until HatEinfaerben is first read; after that it holds the cached answer.
        /// </summary>
        private bool? hatEinfaerben;
        public XmlNodeList XmlGanglinien { get; set; }

        public Dictionary<string, UnitReference> UnitList { get; private set; }

        public bool IsInVisible(string klasse)
        {
            // Returns false if the list was set to null; otherwise List.Contains does an exact,
            // case-sensitive match.
            if (InvisibleKlassen == null)
            {
                return false;
            }

            return InvisibleKlassen.Contains(klasse);
        }

        public ViewModus()
        {
            ArchivInput = new List<string>();
            ArchivOutput = new List<string>();
            InvisibleKlassen = new List<string>();
            UnitList = new Dictionary<string, UnitReference>();
        }

        public UnitReference GetUnitReference(string name)
        {
            UnitReference unitReference;
            // A missing name yields null, but a null name makes TryGetValue throw.
            if (UnitList.TryGetValue(name, out unitReference))
            {
                return unitReference;
            }
            return null;
        }

        public void AddUnitReference(XmlNode node, DirectDatabase db)
        {
            UnitReference unitReference = new UnitReference(node);
            // Add throws on a duplicate Name, so each unit name can be registered only once; the
            // entry is stored before its text is loaded, so a failing GetTextFromSQL still leaves
            // it in the list.
            UnitList.Add(unitReference.Name, unitReference);

            unitReference.GetTextFromSQL(db);
        }

        public void AddTooltips(XmlDocument xmlDoc, DirectDatabase db)
        {
            // Replaces any earlier tooltip source, and this instance is passed to TooltipMaster.
            this.tooltipMaster = new TooltipMaster(xmlDoc, db, this);
        }

        public Tooltip GetTooltip(TooltipElementArt art, int elementtypNr)
        {
            // Until AddTooltips has run, both GetTooltip overloads return null.
            return tooltipMaster?.GetTooltip(art, elementtypNr);
        }

        public string GetTooltip(int id)
        {
            return tooltipMaster?.GetTooltip(id);
        }

        public bool HatEinfaerben
        {
            get
            {
                if (!hatEinfaerben.HasValue)
                {
                    // Config must be set before the first read or this throws. The result is
                    // cached, so later changes to Config are not seen. For example, a config with
                    // only /Viewdefinition/Netzansicht/Knoten/Einfaerben yields true.
                    if (this.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben").Count > 0 || this.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben").Count > 0)
                    {
                        hatEinfaerben = true;
                    }
                    else
                    {
                        hatEinfaerben = false;
                    }
                }
                return hatEinfaerben.Value;
            }
        }

    }
}
