using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Art der Netzelemente, die eine Einfärbung der Animation färbt (Spalte Kategorie)
    /// </summary>
    public enum Objecttype
    {
        Objekt_Knoten,
        Objekt_Kante,
    }

    /// <summary>
    /// Wie die Bedingungen einer Einfärbung gelten: Wertebereiche (Grenzwerte) oder Differenzen (TypBedingung)
    /// </summary>
    public enum SpecifiedParameter
    {
        Grenzwerte,
        Diff,
    }

    /// <summary>
    /// Eine Einfärbung: die Abfrage, die zu einem Wertebereich (@1 bis @2) die Namen der Elemente liefert, die
    /// Bedingungen (Farbe, von, bis bzw. Farbe, Gruppe) und was sie färbt.
    /// </summary>
    public interface IEinfaerbung
    {
        string InternerName { get; }

        string Name { get; }

        ESubKategorie SubKategorie { get; }

        /// <summary>
        /// SQL mit @1 (von) und @2 (bis); die erste Spalte ist der Name des Elements.
        /// </summary>
        string Abfrage { get; }

        /// <summary>
        /// SQL, dessen erste Zahlenspalte die Werte für Statistik und Klassenvorschlag liefert; leer ohne
        /// </summary>
        string Statistik { get; }

        /// <summary>
        /// Spalten: Farbe, von, bis, Anzahl gefunden (eine Gruppeneinfärbung: Farbe, Gruppe, Anzahl gefunden)
        /// </summary>
        DataTable Bedingungen { get; }
    }

    /// <summary>
    /// Eine Einfärbung, wie die Ansichtsdefinition sie beschreibt und die Datenbank ihre Bedingungen speichert
    /// </summary>
    public class Einfaerbung : IEinfaerbung
    {
        public Einfaerbung(string internerName, string name, ESubKategorie subKategorie, string abfrage, string statistik)
        {
            InternerName = internerName;
            Name = name;
            SubKategorie = subKategorie;
            Abfrage = abfrage;
            Statistik = statistik;
            Bedingungen = CreateTable(subKategorie == ESubKategorie.Gruppe);
        }

        public string InternerName { get; }

        public string Name { get; }

        public ESubKategorie SubKategorie { get; }

        public string Abfrage { get; }

        public string Statistik { get; }

        public DataTable Bedingungen { get; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Die Bedingungstabelle: Farbe, von, bis (bzw. Gruppe), Anzahl gefunden
        /// </summary>
        public static DataTable CreateTable(bool isGruppe)
        {
            DataTable table = new DataTable("Bedingungen");
            table.Columns.Add("Farbe", typeof(Color));
            if (isGruppe)
            {
                table.Columns.Add("Gruppe", typeof(string));
            }
            else
            {
                table.Columns.Add("Von", typeof(double));
                table.Columns.Add("Bis", typeof(double));
            }
            table.Columns.Add("Anzahl", typeof(int));
            return table;
        }
    }

    /// <summary>
    /// Wendet Einfärbungen auf die Netzelemente einer Ergebnisdatenbank an; wie die Farben in die Ansichten kommen,
    /// bestimmt die abgeleitete Klasse (EinfaerbenAusfuehren, Aufheben).
    /// </summary>
    public abstract class EinfaerbungenSetzenErgebnis
    {
        protected EinfaerbungenSetzenErgebnis(DirectDatabase database)
        {
            Database = database;
        }

        protected DirectDatabase Database { get; }

        /// <summary>
        /// Färbt nach den Bedingungen: je Bedingung die Elemente der Abfrage im Bereich (bzw. der Gruppe). Bei sich
        /// überschneidenden Bedingungen behält ein Element die Farbe der ersten. Die Anzahl je Bedingung steht danach
        /// in ihrer letzten Spalte.
        /// </summary>
        public virtual void Einfaerben(IEinfaerbung einfaerbung)
        {
            var knoten = new Dictionary<string, EvdaniaColor>();
            var kanten = new Dictionary<string, EvdaniaColor>();
            var einzelflaechen = new Dictionary<string, EvdaniaColor>();
            var einzugsflaechen = new Dictionary<string, EvdaniaColor>();
            var strassenablaeufe = new Dictionary<string, EvdaniaColor>();
            DataTable bedingungen = einfaerbung.Bedingungen;
            int anzahlSpalte = bedingungen.Columns.Count - 1;

            foreach (DataRow bedingung in bedingungen.Rows)
            {
                if (bedingung.RowState == DataRowState.Deleted || bedingung[0] == DBNull.Value)
                    continue;
                EvdaniaColor farbe = new EvdaniaColor((Color)bedingung[0]);
                int anzahl = 0;
                if (einfaerbung.SubKategorie == ESubKategorie.Gruppe)
                {
                    foreach (Gruppenzuordnung element in Database.Gruppen.GetGruppe(Convert.ToString(bedingung[1])))
                    {
                        Dictionary<string, EvdaniaColor> ziel = element.IsKante ? kanten
                            : element.IsEinzelflaeche ? einzelflaechen
                            : element.IsEinzugsflaeche ? einzugsflaechen
                            : knoten;
                        if (Zuordnen(ziel, element.ElementName, farbe))
                            anzahl++;
                    }
                }
                else
                {
                    Dictionary<string, EvdaniaColor> ziel = einfaerbung.SubKategorie == ESubKategorie.Kante ? kanten : knoten;
                    foreach (string name in Namen(einfaerbung.Abfrage, bedingung[1], bedingung[2]))
                    {
                        if (Zuordnen(ziel, name, farbe))
                            anzahl++;
                    }
                }
                bedingung[anzahlSpalte] = anzahl;
            }
            EinfaerbenAusfuehren(knoten, kanten, einzelflaechen, einzugsflaechen, strassenablaeufe);
        }

        /// <summary>
        /// Färbt die genannten Knoten und Kanten in einer Farbe.
        /// </summary>
        public void Einfaerben(IEnumerable<string> knotenNamen, IEnumerable<string> kantenNamen, EvdaniaColor farbe)
        {
            var knoten = new Dictionary<string, EvdaniaColor>();
            var kanten = new Dictionary<string, EvdaniaColor>();
            foreach (string name in knotenNamen)
                Zuordnen(knoten, name, farbe);
            foreach (string name in kantenNamen)
                Zuordnen(kanten, name, farbe);
            EinfaerbenAusfuehren(knoten, kanten, new Dictionary<string, EvdaniaColor>(), new Dictionary<string, EvdaniaColor>(),
                new Dictionary<string, EvdaniaColor>());
        }

        private static bool Zuordnen(Dictionary<string, EvdaniaColor> ziel, string name, EvdaniaColor farbe)
        {
            if (string.IsNullOrEmpty(name) || ziel.ContainsKey(name))
                return false;
            ziel.Add(name, farbe);
            return true;
        }

        /// <summary>
        /// Namen der Elemente, deren Wert im Bereich liegt (@1 von, @2 bis)
        /// </summary>
        protected List<string> Namen(string abfrage, object von, object bis)
        {
            List<string> result = new List<string>();
            using (var command = Database.NewCommand(abfrage))
            {
                if (abfrage.Contains("@1"))
                    AddParameter(command, "@1", von);
                if (abfrage.Contains("@2"))
                    AddParameter(command, "@2", bis);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        result.Add(Convert.ToString(reader.GetValue(0)));
                }
            }
            return result;
        }

        private static void AddParameter(System.Data.Common.DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = DbType.Double;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Nimmt den Elementen der Gruppen einer Gruppeneinfärbung ihre Farbe; das übrige Netz bleibt.
        /// </summary>
        protected void ResetGruppe(IEinfaerbung einfaerbung)
        {
            var knoten = new Dictionary<string, EvdaniaColor>();
            var kanten = new Dictionary<string, EvdaniaColor>();
            var einzelflaechen = new Dictionary<string, EvdaniaColor>();
            var einzugsflaechen = new Dictionary<string, EvdaniaColor>();
            foreach (DataRow bedingung in einfaerbung.Bedingungen.Rows)
            {
                if (bedingung.RowState == DataRowState.Deleted)
                    continue;
                foreach (Gruppenzuordnung element in Database.Gruppen.GetGruppe(Convert.ToString(bedingung[1])))
                {
                    Dictionary<string, EvdaniaColor> ziel = element.IsKante ? kanten
                        : element.IsEinzelflaeche ? einzelflaechen
                        : element.IsEinzugsflaeche ? einzugsflaechen
                        : knoten;
                    if (!string.IsNullOrEmpty(element.ElementName))
                        ziel[element.ElementName] = new EvdaniaColor(Color.Empty) { Color = null };
                }
            }
            EinfaerbenAusfuehren(knoten, kanten, einzelflaechen, einzugsflaechen, new Dictionary<string, EvdaniaColor>());
        }

        /// <summary>
        /// Nimmt der Elementart der Einfärbung alle Farben.
        /// </summary>
        public abstract void Aufheben(IEinfaerbung einfaerbung);

        /// <summary>
        /// Nimmt allen Elementen ihre Farbe.
        /// </summary>
        public abstract void Aufheben();

        /// <summary>
        /// Gibt die Farben je Elementart an die Ansichten.
        /// </summary>
        protected abstract void EinfaerbenAusfuehren(Dictionary<string, EvdaniaColor> zuordnungKnoten,
            Dictionary<string, EvdaniaColor> zuordnungKanten, Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen,
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen, Dictionary<string, EvdaniaColor> zuordnungStrassenablaeufe);
    }
}
