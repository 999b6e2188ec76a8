using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Projekteinstellungsdatei (.prjcfg): je Produkt die offenen Ganglinien-, Längsschnitt- und Tabellenfenster und die
    /// Berichtseinstellungen, gelesen und geschrieben mit dem XmlSerializer.
    /// </summary>
    [Serializable]
    [XmlRoot("Projekteinstellung")]
    public class Projekteinstellung
    {
        [XmlAttribute]
        public string Dateiname { get; set; }

        [XmlAttribute]
        public string Projektbezeichnung { get; set; }

        [XmlAttribute]
        public string Kommentar { get; set; }

        [XmlAttribute]
        public bool IgnoreKoordinate0 { get; set; }

        [XmlElement("ProduktbezogeneEinstellungen")]
        public List<ProjekteinstellungProduktbezogeneEinstellungen> ProduktbezogeneEinstellungen { get; set; } =
            new List<ProjekteinstellungProduktbezogeneEinstellungen>();

        /// <summary>
        /// Liest die Datei; bei einem Fehler false, der Fehler in exception.
        /// </summary>
        public static bool LoadFromFile(string fileName, out Projekteinstellung projekteinstellung, out Exception exception)
        {
            projekteinstellung = null;
            exception = null;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    projekteinstellung = (Projekteinstellung)new XmlSerializer(typeof(Projekteinstellung)).Deserialize(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public void SaveToFile(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(Projekteinstellung)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// Hat der Name die Endung (ohne Rücksicht auf Groß- und Kleinschreibung)?
        /// </summary>
        public static bool ValidateDateiname(string dateiname, string extension)
        {
            return !string.IsNullOrWhiteSpace(dateiname)
                && string.Equals(Path.GetExtension(dateiname), extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Speichert unter dem Namen (mit der Endung); ist er nicht gültig, fragt der Dialog nach einem. Liefert den Namen,
        /// unter dem gespeichert wurde, oder den alten, wenn nicht gespeichert wurde.
        /// </summary>
        public static string SaveProjekteinstellungsdatei(Projekteinstellung projekteinstellung, string extension, string dateiname,
            SaveFileDialog dialog)
        {
            string ziel = dateiname;
            if (!string.IsNullOrWhiteSpace(ziel) && !ValidateDateiname(ziel, extension))
                ziel = Path.ChangeExtension(ziel, extension);
            if (string.IsNullOrWhiteSpace(ziel) || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(ziel))))
            {
                dialog.FileName = dateiname;
                dialog.DefaultExt = extension;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return dateiname;
                ziel = dialog.FileName;
            }
            projekteinstellung.Dateiname = ziel;
            projekteinstellung.SaveToFile(ziel);
            return ziel;
        }
    }

    /// <summary>
    /// Die Fenster eines Produkts
    /// </summary>
    [Serializable]
    public class ProjekteinstellungProduktbezogeneEinstellungen
    {
        [XmlAttribute]
        public string Produkt { get; set; }

        [XmlElement("GanglinienFenster")]
        public List<TypDiagramm> GanglinienFenster { get; set; } = new List<TypDiagramm>();

        [XmlElement("LaengsschnittFenster")]
        public List<TypLaengsschnitt> LaengsschnittFenster { get; set; } = new List<TypLaengsschnitt>();

        [XmlElement("TabellenFenster")]
        public List<TypTabelle> TabellenFenster { get; set; } = new List<TypTabelle>();

        public TypBerichtseinstellungen Berichtseinstellungen { get; set; }
    }

    /// <summary>
    /// Ganglinien, die ein Bericht zusätzlich zeigt
    /// </summary>
    [Serializable]
    public class TypBerichtseinstellungen
    {
        [XmlAttribute]
        public bool mitNachtraeglichDefiniertenGLs { get; set; }

        [XmlElement("GanglinienBericht")]
        public List<TypDiagramm> GanglinienBericht { get; set; } = new List<TypDiagramm>();
    }

    /// <summary>
    /// Ein Ganglinienfenster: Ganglinientyp (DisplayName der Definition), Element, Zusatzfeld (Konstante)
    /// </summary>
    [Serializable]
    public class TypDiagramm
    {
        [XmlAttribute]
        public string Ganglinientyp { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Zusatzfeld { get; set; }

        [XmlAttribute]
        public string Abschnittsname { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", Ganglinientyp, Name).Trim();
        }
    }

    /// <summary>
    /// Ein Tabellenfenster
    /// </summary>
    [Serializable]
    public class TypTabelle
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Tabellentitel { get; set; }

        /// <summary>
        /// "Tabelle" oder "Ansicht"
        /// </summary>
        [XmlAttribute]
        public string Art { get; set; }

        public override string ToString()
        {
            return Tabellentitel ?? Name;
        }
    }

    /// <summary>
    /// Ein Längsschnitt: die Knoten in Fließrichtung und die Kanten zwischen ihnen
    /// </summary>
    [Serializable]
    public class TypLaengsschnitt
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArrayItem("Knoten")]
        public List<string> Knotenliste { get; set; } = new List<string>();

        [XmlArrayItem("Kante")]
        public List<string> Kantenliste { get; set; } = new List<string>();

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Regeln der Längsschnittdefinitionen
    /// </summary>
    public static class HelperClassLaengsschnitt
    {
        /// <summary>
        /// Endung der Längsschnittdateien
        /// </summary>
        public static string FileExtension = ".prjcfg";

        /// <summary>
        /// Namen interner Tabellen dürfen 20 Zeichen lang sein: der Name wird dort abgeschnitten.
        /// </summary>
        public static string GetTableNameIntern(string name)
        {
            if (name == null)
                return string.Empty;
            return name.Length > 20 ? name.Substring(0, 20) : name;
        }

        /// <summary>
        /// Verläuft die Kante in der Netzansicht vom Knoten vor ihr zum Knoten nach ihr im Längsschnitt? Eine Kante, die
        /// dort fehlt oder nicht zu ihren Nachbarknoten passt, gilt als nicht in Fließrichtung.
        /// </summary>
        public static bool TryGetIsKanteMitFliessrichtung(string kante, List<string> knotenliste, List<string> kantenliste,
            IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            int index = kantenliste.IndexOf(kante);
            if (index < 0 || index + 1 >= knotenliste.Count || netzansicht == null)
                return false;
            IEvdaniaNetzansichtLSLink link = netzansicht.GetNetzansichtLink(kante);
            if (link?.FromEvdaniaNode == null)
                return false;
            return link.FromEvdaniaNode.Name == knotenliste[index];
        }

        /// <summary>
        /// Meldung über Knoten und Kanten einer Definition, die es nicht gibt; leer, wenn alle da sind.
        /// </summary>
        public static string CreateMessage_InvalidLaengsschnittDef(List<string> knoten, List<string> kanten, string ueberschrift)
        {
            if ((knoten == null || knoten.Count == 0) && (kanten == null || kanten.Count == 0))
                return string.Empty;
            IEnumerable<string> zeilen = new[] { ueberschrift }
                .Concat((knoten ?? new List<string>()).Select(k => "  " + k))
                .Concat((kanten ?? new List<string>()).Select(k => "  " + k));
            return string.Join(Environment.NewLine, zeilen);
        }
    }
}
