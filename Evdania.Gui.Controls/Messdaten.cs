using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Art der Quelle von Messdaten
    /// </summary>
    public enum EMessdatenQuellTyp
    {
        DateiCSV,
    }

    /// <summary>
    /// Die Formatbeschreibungen für den Import von Messdaten, gespeichert als MessdatenFormate.xml im Benutzerverzeichnis
    /// </summary>
    [Serializable]
    [XmlRoot("MessdatenFormatbeschreibung")]
    public class MessdatenFormatbeschreibung
    {
        [XmlElement("Messdatenformat")]
        public List<TypMessdatenFormatbeschreibung> Messdatenformat { get; set; } = new List<TypMessdatenFormatbeschreibung>();

        public static string Dateiname
        {
            get { return Path.Combine(HelperClassGeneral.GetLocalApplicationPath(), "MessdatenFormate.xml"); }
        }

        /// <summary>
        /// Liest die Formate; ohne Datei eine leere Beschreibung, bei einem Lesefehler null und der Fehler.
        /// </summary>
        public static void Load(out MessdatenFormatbeschreibung beschreibung, out Exception fehler)
        {
            fehler = null;
            beschreibung = new MessdatenFormatbeschreibung();
            if (!File.Exists(Dateiname))
                return;
            try
            {
                using (FileStream stream = File.OpenRead(Dateiname))
                {
                    beschreibung = (MessdatenFormatbeschreibung)new XmlSerializer(typeof(MessdatenFormatbeschreibung)).Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                beschreibung = null;
                fehler = ex;
            }
        }

        public void Save()
        {
            using (FileStream stream = File.Create(Dateiname))
            {
                new XmlSerializer(typeof(MessdatenFormatbeschreibung)).Serialize(stream, this);
            }
        }
    }

    /// <summary>
    /// Ein Format: Name, Kommentar und die Beschreibung der Quelle (Item, eine CSV-Datei)
    /// </summary>
    [Serializable]
    public class TypMessdatenFormatbeschreibung
    {
        public TypMessdatenFormatbeschreibung()
        {
        }

        public TypMessdatenFormatbeschreibung(EMessdatenQuellTyp quelle)
        {
            if (quelle == EMessdatenQuellTyp.DateiCSV)
                Item = new TypMessdatenCSV();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Kommentar { get; set; }

        [XmlElement("CSV", typeof(TypMessdatenCSV))]
        public object Item { get; set; }

        /// <summary>
        /// Ergebnis der letzten Prüfung durch den Formatdialog
        /// </summary>
        [XmlIgnore]
        public bool IsValid { get; set; } = true;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Eine CSV-Datei: Trennzeichen, Kopfzeile und die Zieltabelle mit ihren Spalten
    /// </summary>
    [Serializable]
    public class TypMessdatenCSV
    {
        [XmlAttribute]
        public string Feldtrennzeichen { get; set; }

        /// <summary>
        /// Mehrere Feldtrennzeichen hintereinander zählen als eines.
        /// </summary>
        [XmlAttribute]
        public bool FeldtrennzeichenZusammen { get; set; }

        [XmlAttribute]
        public string Dezimaltrennzeichen { get; set; }

        /// <summary>
        /// Datum und Uhrzeit stehen in zwei Spalten.
        /// </summary>
        [XmlAttribute]
        public bool DatumZeitGetrennt { get; set; }

        [XmlAttribute]
        public bool IgnoreFirstRow { get; set; }

        public TypMessdatenCSVTabelle Tabelle { get; set; }
    }

    /// <summary>
    /// Zieltabelle der Messdaten und die Zuordnung der Quellspalten
    /// </summary>
    [Serializable]
    public class TypMessdatenCSVTabelle
    {
        [XmlAttribute]
        public string TabellennameZiel { get; set; }

        [XmlAttribute]
        public string TabelleDisplayName { get; set; }

        [XmlElement("MessdatenSpalte")]
        public List<TypMessdatenCSVTabelleMessdatenSpalte> MessdatenSpalte { get; set; } = new List<TypMessdatenCSVTabelleMessdatenSpalte>();
    }

    /// <summary>
    /// Eine Quellspalte (Index ab 1) und die Zielspalte, in die sie geht; sortiert nach dem Quellindex
    /// </summary>
    [Serializable]
    public class TypMessdatenCSVTabelleMessdatenSpalte : IComparable<TypMessdatenCSVTabelleMessdatenSpalte>
    {
        [XmlAttribute]
        public int IndexQuellSpalte { get; set; }

        [XmlAttribute]
        public string SpaltennameZiel { get; set; }

        [XmlAttribute]
        public string SpalteDisplayName { get; set; }

        [XmlAttribute]
        public string Einheit { get; set; }

        /// <summary>
        /// Wert, der in der Quelle einen Ausfall kennzeichnet
        /// </summary>
        [XmlAttribute]
        public string Ausfallkennung { get; set; }

        /// <summary>
        /// Die Quellspalte wird nicht übernommen.
        /// </summary>
        [XmlAttribute]
        public bool Ueberlesen { get; set; }

        public TypMessdatenCSVTabelleMessdatenSpalte Clone()
        {
            return (TypMessdatenCSVTabelleMessdatenSpalte)MemberwiseClone();
        }

        public int CompareTo(TypMessdatenCSVTabelleMessdatenSpalte other)
        {
            return other == null ? 1 : IndexQuellSpalte.CompareTo(other.IndexQuellSpalte);
        }
    }
}
