/*
 * Carries the metadata of one attribute: its table and column with their display names, a filter
 * and a node level, and optionally a type, enum, reference, reference filter, reference name and
 * format. All values are set by one of the two public constructors and exposed through internal
 * properties, so only code in the same assembly can read or change them afterwards.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Klasse für Infomationen eines Attributs (je Attribut ein Tag)
    /// </summary>
    public class Tag
    {
        #region Felder
            private string tabelle; // Datenbank.Tabelle
            private string tabelleDisplay;
            private string filter; // Filter_DatenbankTabelle
            private string spalte; // Datenbank.Tabelle.Spalte
            private string spalteDisplay;
            private int nodeEbene;
            private string typ;
            private string strEnum;
            private string referenz;
            private string referenzFilter;
            private string format;
        #endregion

        #region Methoden

        internal string Tabelle
        {
            get { return tabelle; }
            set { tabelle = value; }
        }
        internal string TabelleDisplay
        {
            get { return tabelleDisplay; }
            set { tabelleDisplay = value; }
        }
        internal string Filter
        {
            get { return filter; }
            set { filter = value; }
        }
        internal string Spalte
        {
            get { return spalte; }
            set { spalte = value; }
        }

        /// <summary>
        /// Unlike the other members, this is an auto-property with no named backing field, and it
        /// stays null after the six-argument constructor.
        /// </summary>
        internal string ReferenzName { get; set; }

        internal string SpalteDisplay
        {
            get { return spalteDisplay; }
            set { spalteDisplay = value; }
        }
        internal string Typ
        {
            get { return typ; }
            set { typ = value; }
        }
        internal string Referenz
        {
            get { return referenz; }
            set { referenz = value; }
        }
        internal string ReferenzFilter
        {
            get { return referenzFilter; }
            set { referenzFilter = value; }
        }
        internal string Enum
        {
            get { return strEnum; }
            set { strEnum = value; }
        }
        internal int NodeEbene
        {
            get { return nodeEbene; }
            set { nodeEbene = value; }
        }
        internal string Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Sets only the location fields and the node level; typ, referenz, referenzFilter, strEnum
        /// and format remain null until their properties are assigned.
        /// </summary>
        public Tag(string tabelle,
                   string tabelleDisplay,
                   string filter,
                   string spalte,
                   string spalteDisplay,
                   int nodeEbene)
        {
            this.tabelle = tabelle;
            this.tabelleDisplay = tabelleDisplay;
            this.filter = filter;
            this.spalte = spalte;
            this.spalteDisplay = spalteDisplay;
            this.nodeEbene = nodeEbene;
        }

        /// <summary>
        /// The parameters are positional strings in an order that differs from the field
        /// declarations, with strEnum following referenzFilter and nodeEbene sitting between
        /// strEnum and format, so a caller that swaps two string arguments still compiles and
        /// stores values in the wrong properties.
        /// </summary>
        public Tag(string tabelle,
                   string tabelleDisplay,
                   string filter,
                   string spalte,
                   string spalteDisplay,
                   string typ,
                   string referenz,
                   string referenzFilter,
                   string strEnum,
                   int nodeEbene,
                   string format,
                   string refname = "")
        {
            this.tabelle = tabelle;
            this.tabelleDisplay = tabelleDisplay;
            this.filter = filter;
            this.spalte = spalte;
            this.spalteDisplay = spalteDisplay;
            this.typ = typ;
            this.referenz = referenz;
            this.strEnum = strEnum;
            this.nodeEbene = nodeEbene;
            this.format = format;
            this.referenzFilter = referenzFilter;
            // With refname omitted this stores an empty string, so ReferenzName is empty here but
            // null after the shorter constructor.
            this.ReferenzName = refname;
        }

        #endregion
    }
}
