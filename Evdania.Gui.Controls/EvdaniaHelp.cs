using System.IO;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Die Hilfe des Viewers: HelpFile und SecretHelpParentWindow wie im Updater, dazu das Öffnen der Hilfedatei (Inhalt, Index, Suche, ein Thema).
    /// </summary>
    public class EvdaniaHelp : Evdania.Updater.EvdaniaHelp
    {
        /// <summary>
        /// Öffnet das Thema in der Hilfedatei; ohne Hilfedatei geschieht nichts.
        /// </summary>
        public static void ShowHelp(string topicId)
        {
            ShowHelp(HelpNavigator.TopicId, topicId);
        }

        /// <summary>
        /// Öffnet die Hilfedatei beim Inhalt, Index, der Suche oder einem Thema; ohne Hilfedatei geschieht nichts.
        /// </summary>
        public static void ShowHelp(HelpNavigator navigator, string topicId = null)
        {
            if (string.IsNullOrEmpty(HelpFile) || !File.Exists(HelpFile))
                return;
            Help.ShowHelp(SecretHelpParentWindow, HelpFile, navigator, topicId);
        }
    }

    /// <summary>
    /// Hilfethemen der gemeinsamen Dialoge
    /// </summary>
    public class EvdaniaHelpTopicId : Evdania.Updater.EvdaniaHelpTopicId
    {
        public static string Einfaerben = "Einfaerben";
    }

    /// <summary>
    /// Hilfethemen des Viewers
    /// </summary>
    public static class EvdaniaHelpTopicId_HEViewer
    {
        public static string Animation = "Animation";
        public static string ArbeitTabellenfenster = "ArbeitTabellenfenster";
        public static string Berichtsassistent = "Berichtsassistent";
        public static string BerichtsganglinienDef = "BerichtsganglinienDef";
        public static string GanglinienDefinieren = "GanglinienDefinieren";
        public static string GanglinienWeiterverwenden = "GanglinienWeiterverwenden";
        public static string MassenauswertungErgebnis = "MassenauswertungErgebnis";
        public static string MassenauswertungVorgaben = "MassenauswertungVorgaben";
        public static string MessdatenFormatbeschreibung = "MessdatenFormatbeschreibung";
        public static string Modelvergleich = "Modelvergleich";
        public static string ProjEinstellLaden = "ProjEinstellLaden";
        public static string ProjEinstellSpeichern = "ProjEinstellSpeichern";
        public static string StatistischeAuswertung = "StatistischeAuswertung";
        public static string Vergleichstabelle = "Vergleichstabelle";
    }
}
