/*
 * Carries the choices for one animation run into the Animation constructor: node and link
 * definitions with their color range tables, graph and profile flags, the graph half-span and the
 * selected bar names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace Evdania.Viewer.Core
{
    public class AnimationEinstellungen
    {
        public XmlNode KnotenDefinition { get; set; }
        public XmlNode KantenDefinition { get; set; }

        public DataTable TableKnoten { get; set; }
        public DataTable TableKanten { get; set; }
        public bool AnimateGanglinien { get; set; }
        public bool AnimateLaengsschnitt { get; set; }
        public TimeSpan GanglinieDauer { get; set; }

        public List<string> Balken { get; set; }
    }
}
