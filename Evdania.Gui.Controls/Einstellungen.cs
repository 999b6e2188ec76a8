/*
 * Reads the drawing settings of the network view, with a built-in fallback for each value.
 * SettingsReader.Get takes a value from an application settings object.
 * FesteProduktabhaengeEinstellung reads its fixed colours and sizes this way once, in its
 * constructor, and getKnotenFarbe picks a node colour from them by element type.
 * ProduktabhaengigeEinstellung holds the values a user may change. GetDefaults fills them from the
 * application settings, and CreateFromConfig loads them from the first per-product XML file it
 * finds, or else hands back the given defaults.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Liest Werte aus den Anwendungseinstellungen eines Programms; fehlt eine, gilt der Vorgabewert.
    /// </summary>
    internal static class SettingsReader
    {
        /// <summary>
        /// Returns vorgabe when settings is null, when the name is no defined setting, or when the
        /// stored value is not exactly a T. For example, a "KnotenSize" stored as a boxed double
        /// yields the float fallback 6f.
        /// </summary>
        public static T Get<T>(ApplicationSettingsBase settings, string name, T vorgabe)
        {
            if (settings == null)
                return vorgabe;
            try
            {
                // The indexer throws SettingsPropertyNotFoundException for an unknown name, and
                // the catch below handles it.
                object value = settings[name];
                // A null value fails the type test as well, so it also gives vorgabe.
                return value is T typed ? typed : vorgabe;
            }
            catch (SettingsPropertyNotFoundException)
            {
                return vorgabe;
            }
        }
    }

    /// <summary>
    /// Farben und Größen der Netzelemente, wie das Programm sie in seinen Einstellungen festlegt
    /// </summary>
    public class FesteProduktabhaengeEinstellung
    {
        public FesteProduktabhaengeEinstellung(ApplicationSettingsBase settings)
        {
            // Each value is read only once, here. The properties have no setters, so later changes
            // to the settings do not reach this instance.
            KnotenSize = SettingsReader.Get(settings, "KnotenSize", 6f);
            KnotenSizeEingefaerbt = SettingsReader.Get(settings, "KnotenSizeEingefaerbt", 10f);
            KanteWidth = SettingsReader.Get(settings, "KanteWidth", 1f);
            KanteWidthEingefaerbt = SettingsReader.Get(settings, "KanteWidthEingefaerbt", 3f);
            KanteFarbe0 = SettingsReader.Get(settings, "KanteFarbe0", Color.Blue);
            KanteFarbeRest = SettingsReader.Get(settings, "KanteFarbeRest", Color.DarkGreen);
            KnotenFarbeAuslass = SettingsReader.Get(settings, "KnotenFarbeAuslass", Color.Red);
            KnotenFarbeVersickerungselement = SettingsReader.Get(settings, "KnotenFarbeVersickerungselement", Color.SaddleBrown);
            KnotenFarbeSpeicherschacht = SettingsReader.Get(settings, "KnotenFarbeSpeicherschacht", Color.DarkViolet);
            KnotenFarbeRest = SettingsReader.Get(settings, "KnotenFarbeRest", Color.Black);
        }

        public float KnotenSize { get; }

        public float KnotenSizeEingefaerbt { get; }

        public float KanteWidth { get; }

        public float KanteWidthEingefaerbt { get; }

        /// <summary>
        /// Farbe der Haltungen
        /// </summary>
        public Color KanteFarbe0 { get; }

        /// <summary>
        /// Farbe der übrigen Kanten (Wehre, Pumpen, Regler …)
        /// </summary>
        public Color KanteFarbeRest { get; }

        public Color KnotenFarbeAuslass { get; }

        public Color KnotenFarbeVersickerungselement { get; }

        public Color KnotenFarbeSpeicherschacht { get; }

        public Color KnotenFarbeRest { get; }

        /// <summary>
        /// Farbe eines Knotens nach seinem Elementtyp (Nummer wie <see cref="ElementType"/>)
        /// </summary>
        public Color getKnotenFarbe(int elementtypNummer)
        {
            // The cast accepts any int, even one with no ElementType member; such numbers, like
            // every unlisted type, fall to KnotenFarbeRest.
            switch ((ElementType)elementtypNummer)
            {
                case ElementType.Outlet:
                    return KnotenFarbeAuslass;
                case ElementType.Soakaway:
                    return KnotenFarbeVersickerungselement;
                case ElementType.Basin:
                    return KnotenFarbeSpeicherschacht;
                default:
                    return KnotenFarbeRest;
            }
        }
    }

    /// <summary>
    /// Darstellung der Netzansicht, die der Benutzer je Produkt ändern kann; gespeichert als
    /// "&lt;Produkt&gt;.Netzansicht.xml".
    /// </summary>
    [Serializable]
    public class ProduktabhaengigeEinstellung
    {
        /// <summary>
        /// XmlSerializer builds the object through the parameterless constructor, so an element
        /// missing from the XML file keeps this initial value.
        /// </summary>
        public float KnotenSize { get; set; } = 6f;

        public float KnotenSizeEingefaerbt { get; set; } = 10f;

        public float KanteWidth { get; set; } = 1f;

        public float KanteWidthEingefaerbt { get; set; } = 3f;

        public float TextHeight { get; set; } = 8f;

        /// <summary>
        /// Die Vorgaben aus den Anwendungseinstellungen des Programms
        /// </summary>
        public static ProduktabhaengigeEinstellung GetDefaults(ApplicationSettingsBase settings)
        {
            // Starting from a fresh instance makes each fallback the property's own initial value
            // (6, 10, 1, 3 and 8).
            ProduktabhaengigeEinstellung result = new ProduktabhaengigeEinstellung();
            result.KnotenSize = SettingsReader.Get(settings, "KnotenSize", result.KnotenSize);
            result.KnotenSizeEingefaerbt = SettingsReader.Get(settings, "KnotenSizeEingefaerbt", result.KnotenSizeEingefaerbt);
            result.KanteWidth = SettingsReader.Get(settings, "KanteWidth", result.KanteWidth);
            result.KanteWidthEingefaerbt = SettingsReader.Get(settings, "KanteWidthEingefaerbt", result.KanteWidthEingefaerbt);
            result.TextHeight = SettingsReader.Get(settings, "TextHeight", result.TextHeight);
            return result;
        }

        /// <summary>
        /// Die Einstellung des Produkts aus dem ersten der Verzeichnisse (Benutzer, alle Benutzer, Programm), das eine hat;
        /// ohne eine die Vorgaben.
        /// </summary>
        public static ProduktabhaengigeEinstellung CreateFromConfig(string localPath, string commonPath, string productName,
            string configPath, ProduktabhaengigeEinstellung defaults)
        {
            // The order sets precedence: the per-user folder beats the all-users folder, which
            // beats the program's config folder, and the first existing file wins.
            foreach (string folder in new[] { localPath, commonPath, configPath })
            {
                // A null or empty folder is skipped instead of being combined into a relative
                // path.
                if (string.IsNullOrEmpty(folder))
                    continue;
                string file = Path.Combine(folder, productName + ".Netzansicht.xml");
                if (!File.Exists(file))
                    continue;
                using (FileStream stream = File.OpenRead(file))
                {
                    // Errors from reading or deserializing are not caught here; they reach the
                    // caller instead of moving on to the next folder.
                    return (ProduktabhaengigeEinstellung)new XmlSerializer(typeof(ProduktabhaengigeEinstellung)).Deserialize(stream);
                }
            }
            // This is the same instance the caller passed in, so changes to the result also change
            // defaults.
            return defaults;
        }
    }
}
