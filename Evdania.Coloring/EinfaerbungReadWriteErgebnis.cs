/*
 * Supplies the colorings of a result database and keeps their conditions in it under the mode
 * "ERGEBNIS". Node and edge colorings come from the view definitions of each result configuration.
 * Group coloring is one fixed entry whose conditions are neither read nor saved here. Read, Save
 * and Delete all go through one EinfaerbungAbfrage on the result database and always use
 * Grenzwerte as the condition type.
 */
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.Coloring
{
    /// <summary>
    /// Liest und schreibt die Einfärbungen einer Ergebnisdatenbank
    /// </summary>
    public interface IEinfaerbungReadWrite
    {
        /// <summary>
        /// Die Einfärbungen, die die Ansichten für die Elementart anbieten
        /// </summary>
        List<IEinfaerbung> GetEinfaerbungen(ESubKategorie subKategorie);

        /// <summary>
        /// Liest die gespeicherten Bedingungen in die Einfärbung.
        /// </summary>
        void Read(IEinfaerbung einfaerbung);

        void Save(IEinfaerbung einfaerbung);

        void Delete(IEinfaerbung einfaerbung);
    }

    /// <summary>
    /// Die Einfärbungen der Ansichten einer Ergebnisdatenbank (Netzansicht/Knoten bzw. Kanten/Einfaerben der
    /// Ansichtsdefinitionen, Anzeigenamen übersetzt) mit ihren in der Datenbank gespeicherten Bedingungen;
    /// Gruppeneinfärbungen nach den Gruppen der Datenbank.
    /// </summary>
    public class EinfaerbungReadWriteErgebnis : IEinfaerbungReadWrite
    {
        /// <summary>
        /// Written to, and matched against, the Modus column, which keeps these conditions apart
        /// from headers with other modes.
        /// </summary>
        private const string Modus = "ERGEBNIS";

        private readonly ResultDatabase resultDatabase;
        private readonly ResourceManager resourceManager;
        private readonly EinfaerbungAbfrage abfrage;

        public EinfaerbungReadWriteErgebnis(ResultDatabase resultDatabase, ResourceManager resourceManager)
        {
            this.resultDatabase = resultDatabase;
            this.resourceManager = resourceManager;
            abfrage = new EinfaerbungAbfrage(resultDatabase.DataBase);
        }

        /// <summary>
        /// Bringt die Datenbank auf die Tabellen, in denen diese Fassung Einfärbungen speichert.
        /// </summary>
        public void Convert()
        {
            abfrage.CreateTables();
        }

        public List<IEinfaerbung> GetEinfaerbungen(ESubKategorie subKategorie)
        {
            List<IEinfaerbung> result = new List<IEinfaerbung>();
            if (subKategorie == ESubKategorie.Gruppe)
            {
                // The group entry has no query and no statistics; its conditions name groups of
                // the database.
                result.Add(new Einfaerbung("Gruppe", "Gruppe", ESubKategorie.Gruppe, null, null));
                return result;
            }
            string pfad = subKategorie == ESubKategorie.Kante ? "/Viewdefinition/Netzansicht/Kanten/Einfaerben" : "/Viewdefinition/Netzansicht/Knoten/Einfaerben";
            foreach (ResultConfig config in resultDatabase.ResultConfigs)
            {
                if (config.Config == null)
                    continue;
                foreach (XmlNode node in config.Config.SelectNodes(pfad))
                {
                    // The InternerName attribute is used if present, otherwise DisplayName. Nodes
                    // without either, or without any child node, are skipped.
                    string internerName = node.SelectSingleNode("@InternerName")?.Value ?? node.SelectSingleNode("@DisplayName")?.Value;
                    if (string.IsNullOrEmpty(internerName) || node.FirstChild == null)
                        continue;
                    string name = HelperClassGeneral.ReplaceDisplayTexts(node.SelectSingleNode("@DisplayName")?.Value ?? internerName, resourceManager);
                    // The query is the inner text of the node's first child; the Statistik child
                    // is optional and gives a null statistics query when missing.
                    result.Add(new Einfaerbung(internerName, name, subKategorie, node.FirstChild.InnerText, node.SelectSingleNode("Statistik")?.InnerText));
                }
            }
            return result;
        }

        private static Objecttype Objekttyp(IEinfaerbung einfaerbung)
        {
            // Everything that is not an edge maps to nodes; group colorings never reach this,
            // because Read and Save skip them.
            return einfaerbung.SubKategorie == ESubKategorie.Kante ? Objecttype.Objekt_Kante : Objecttype.Objekt_Knoten;
        }

        public void Read(IEinfaerbung einfaerbung)
        {
            if (einfaerbung.SubKategorie != ESubKategorie.Gruppe)
                abfrage.ReadEinfaerbeBedingungen(Modus, Objekttyp(einfaerbung), einfaerbung.InternerName, SpecifiedParameter.Grenzwerte, einfaerbung.Bedingungen);
        }

        public void Save(IEinfaerbung einfaerbung)
        {
            if (einfaerbung.SubKategorie != ESubKategorie.Gruppe)
                abfrage.UpdateEinfaerbung(Modus, Objekttyp(einfaerbung), einfaerbung.InternerName, SpecifiedParameter.Grenzwerte, einfaerbung.Bedingungen);
        }

        public void Delete(IEinfaerbung einfaerbung)
        {
            // Rows.Clear removes the rows outright instead of marking them deleted, so Save
            // inserts nothing. The header row stays, and its condition rows are deleted. For a
            // group coloring, only the table in memory is cleared.
            einfaerbung.Bedingungen.Rows.Clear();
            Save(einfaerbung);
        }
    }
}
