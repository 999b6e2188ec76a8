using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Hilfsfunktionen des Viewers: Geometrie der Netzansicht, Pfade relativ zur Datenbank, Zuordnung von
    /// Diagrammen und Elementtypen, Werte aus Tabellenzeilen und der Vergleich zweier Werte.
    /// </summary>
    public static class HelperClass
    {
        /// <summary>
        /// Punkt im Abstand dDistanz senkrecht zum Mittelpunkt der Strecke A-E, rechts (im Uhrzeigersinn) oder
        /// links davon in Fließrichtung; der Mittelpunkt bei einer Strecke der Länge 0.
        /// </summary>
        public static PointF CalcKoordinateSenkrechtAufHaltungsMittelpunkt(double dDistanz, bool bRight, double dAx, double dEx, double dAy, double dEy)
        {
            double mx = (dAx + dEx) / 2;
            double my = (dAy + dEy) / 2;
            double dx = dEx - dAx;
            double dy = dEy - dAy;
            double laenge = Math.Sqrt(dx * dx + dy * dy);
            if (laenge == 0)
            {
                return new PointF((float)mx, (float)my);
            }
            // the y axis of the view points down: (-dy, dx) turns the direction clockwise
            double richtung = bRight ? 1 : -1;
            return new PointF((float)(mx - richtung * dDistanz * dy / laenge), (float)(my + richtung * dDistanz * dx / laenge));
        }

        /// <summary>
        /// Passt die Ganglinie zum Elementtyp? Mit @ElementtypNummer nur zu diesem, mit @ElementtypNummerAusnahme
        /// zu allen außer diesem, sonst zu jedem; eine ausgeblendete Klasse (@InvisibleKlasse) nie.
        /// </summary>
        public static bool CheckDiagramPassend(XmlNode diagramm, int elementtypNummer, ViewModus modus)
        {
            XmlNode klasse = diagramm.SelectSingleNode("@InvisibleKlasse");
            if (klasse != null && modus != null && modus.IsInVisible(klasse.Value))
            {
                return false;
            }
            XmlNode nummer = diagramm.SelectSingleNode("@ElementtypNummer");
            if (nummer != null)
            {
                return nummer.Value == elementtypNummer.ToString(CultureInfo.InvariantCulture);
            }
            nummer = diagramm.SelectSingleNode("@ElementtypNummerAusnahme");
            if (nummer != null)
            {
                return nummer.Value != elementtypNummer.ToString(CultureInfo.InvariantCulture);
            }
            return true;
        }

        /// <summary>Der Pfad, relativ zum Ordner der Datenbank angegeben, absolut (ein absoluter bleibt).</summary>
        public static string GetAbsolutenDateipfad(string datenbankOrdner, string pfad)
        {
            if (string.IsNullOrEmpty(pfad) || Path.IsPathRooted(pfad))
            {
                return pfad;
            }
            return Path.GetFullPath(Path.Combine(datenbankOrdner, pfad));
        }

        /// <summary>
        /// Der Ordner der Datei relativ zum Ordner der Datenbank ("" für denselben Ordner); absolut, wenn es
        /// keinen relativen Weg gibt (anderes Laufwerk).
        /// </summary>
        public static string GetRelativpfad(string datenbankOrdner, string datei)
        {
            string ordner = Path.GetDirectoryName(Path.GetFullPath(datei));
            Uri basis = new Uri(AppendSeparator(Path.GetFullPath(datenbankOrdner)));
            Uri ziel = new Uri(AppendSeparator(ordner));
            if (basis.Scheme != ziel.Scheme || !string.Equals(Path.GetPathRoot(basis.LocalPath), Path.GetPathRoot(ziel.LocalPath), StringComparison.OrdinalIgnoreCase))
            {
                return ordner;
            }
            string relativ = Uri.UnescapeDataString(basis.MakeRelativeUri(ziel).ToString());
            return relativ.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
        }

        static string AppendSeparator(string ordner)
        {
            return ordner.EndsWith(Path.DirectorySeparatorChar.ToString()) ? ordner : ordner + Path.DirectorySeparatorChar;
        }

        /// <summary>Wert der Spalte als Zahl, 0 für einen leeren.</summary>
        public static double GetRowValueDouble(DataRow row, int spalte)
        {
            object wert = row[spalte];
            return wert == null || wert == DBNull.Value ? 0.0 : Convert.ToDouble(wert, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Summe nach dem Zeitschritt von lastRow zu row: die Zeilen halten den Wert (Spalte 0, je Sekunde oder je
        /// Minute) und den Zeitpunkt (Spalte 1); trapez mittelt den Wert des letzten (letzterWert) und des neuen
        /// Zeitpunkts, sonst gilt der letzte über den Schritt.
        /// </summary>
        public static double KumuliereZeitschrittwerte(bool jeSekunde, double summe, DataRow lastRow, double letzterWert, DataRow row, bool trapez)
        {
            if (row[0] == DBNull.Value || row[1] == DBNull.Value || lastRow[1] == DBNull.Value)
            {
                return summe;
            }
            TimeSpan schritt = (DateTime)row[1] - (DateTime)lastRow[1];
            double dauer = jeSekunde ? schritt.TotalSeconds : schritt.TotalMinutes;
            double wert = trapez ? (letzterWert + Convert.ToDouble(row[0], CultureInfo.CurrentCulture)) / 2 : letzterWert;
            return summe + wert * dauer;
        }

        /// <summary>
        /// Elementtypnummer des Knotens (sonst der Kante) mit diesem Namen aus der Netzansicht der Datenbank;
        /// -1, wenn sie ihn nicht hat.
        /// </summary>
        public static int TryGetElementtypNrForTable(string elementName, bool istKnoten, DatenbankManager datenbank)
        {
            if (datenbank == null || string.IsNullOrEmpty(elementName))
            {
                return -1;
            }
            foreach (KeyValuePair<string, int> element in datenbank.GetElemente(istKnoten ? "Knoten" : "Kanten"))
            {
                if (element.Key == elementName)
                {
                    return element.Value;
                }
            }
            return -1;
        }

        /// <summary>
        /// Elementtypnummer eines Elements für eine Ganglinie: die, auf die sie beschränkt ist
        /// (@ElementtypNummer), sonst die des Knotens oder der Kante dieses Namens in der aktiven Datenbank,
        /// wenn sie die Ergebnisse des Programms zeigt; false, wenn keine gefunden wird (nummer -1).
        /// </summary>
        public static bool TryGetElementtypNummer(string elementName, string produkt, XmlNode ganglinie, out int nummer)
        {
            nummer = -1;
            XmlNode attribut = ganglinie?.SelectSingleNode("@ElementtypNummer");
            if (attribut != null && int.TryParse(attribut.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out nummer))
            {
                return true;
            }
            nummer = -1;
            DatenbankManager datenbank = ViewerManager.Manager?.AktuelleDatenbank;
            if (datenbank == null || datenbank.ActiveResultType != produkt)
            {
                return false;
            }
            nummer = TryGetElementtypNrForTable(elementName, true, datenbank);
            if (nummer == -1)
            {
                nummer = TryGetElementtypNrForTable(elementName, false, datenbank);
            }
            return nummer != -1;
        }

        /// <summary>
        /// Sind Wert und Vergleichswert gleich? Leere nur untereinander; Aufzählungen und Texte als Text; Zahlen,
        /// wenn sie im Zahlenformat gleich aussehen oder höchstens um die Toleranz abweichen.
        /// </summary>
        public static bool WertEqualsWertVergleich(object wert, object wertVergleich, bool istEnum, string zahlenformat, double toleranz)
        {
            bool leer = wert == null || wert == DBNull.Value;
            bool leerVergleich = wertVergleich == null || wertVergleich == DBNull.Value;
            if (leer || leerVergleich)
            {
                return leer && leerVergleich;
            }
            if (!istEnum && IstZahl(wert, out double zahl) && IstZahl(wertVergleich, out double zahlVergleich))
            {
                if (zahl == zahlVergleich || Math.Abs(zahl - zahlVergleich) <= toleranz)
                {
                    return true;
                }
                return !string.IsNullOrEmpty(zahlenformat) && zahl.ToString(zahlenformat) == zahlVergleich.ToString(zahlenformat);
            }
            return wert.ToString() == wertVergleich.ToString();
        }

        static bool IstZahl(object wert, out double zahl)
        {
            if (wert is string || wert is DateTime || wert is bool)
            {
                zahl = 0;
                return false;
            }
            try
            {
                zahl = Convert.ToDouble(wert, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException)
            {
                zahl = 0;
                return false;
            }
        }
    }
}
