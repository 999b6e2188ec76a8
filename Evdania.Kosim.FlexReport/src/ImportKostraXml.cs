/*
 * Reads a KOSTRA rainfall XML file into a KostraDO. SetNames must run first, because it supplies
 * the file path that ReadKostraFile opens and the name returned by KostraName. ReadKostraFile
 * works out the data generation from the Datenbasis and Datenquelle elements and copies the
 * optional metadata. Then, for each duration in DauernX, it finds the T row for the requested year
 * and writes its hN value into the matching Regen…min property by reflection. Missing required
 * data ends in an exception rather than a false return.
 */
using System;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Evdania.Kosim.FlexReport
{
    public class ImportKostraXml
    {

        /// <summary>
        /// Clone gives a writable copy, so forcing "." as the decimal separator leaves the culture
        /// object itself unchanged; with it, an hN text such as "12.3" parses as 12.3 even where
        /// the culture uses a comma.
        /// </summary>
        public ImportKostraXml() 
        {
            CultureInfo ci = CultureInfo.InstalledUICulture;
            m_ni = (NumberFormatInfo)ci.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ".";
        }

        private bool useDialog = true;

        public System.Drawing.Icon Icon { get; set; }

        private string m_strName;
        /// <summary>
        /// Name des Kostra-Datenbestands
        /// </summary>
        public string KostraName { get { return m_strName; } }

        /// <summary>
        /// Path opened by ReadKostraFile; it stays null until SetNames runs, and XmlReader.Create
        /// throws for a null path.
        /// </summary>
        private string Dateiname;

        public void SetNames(string dateiname, string objektname)
        {
            useDialog = false;
            Dateiname = dateiname;
            m_strName = objektname;
        }

        protected NumberFormatInfo m_ni;

        /// <summary>
        /// Tests ordinal, case-sensitive substrings in this order and returns on the first match:
        /// "Oktober - April" contains neither "Januar" nor "Mai", so it yields Oktober_April, and
        /// text with none of the three words yields KeineAngabe.
        /// </summary>
        protected EJahresabschnitt  GetJahresabschnitt( string str)
        {
            if (str.Contains("Januar"))
                return EJahresabschnitt.Januar_Dezember;

            if (str.Contains("Mai"))
                return EJahresabschnitt.Mai_September;

            if (str.Contains("April"))
                return EJahresabschnitt.Oktober_April;

            return EJahresabschnitt.KeineAngabe;
        } 

        /// <summary>
        /// Lesen des Kostradatenbestands aus einer Xml-Datei
        /// </summary>
        public bool ReadKostraFile(ref KostraDO kostra, int Jahr, bool inkl5und10min)
        {
            // Only the root element is bound to the dwd prefix; in XPath the unprefixed steps
            // below match only elements in no namespace, so the child elements must not carry the
            // DWD namespace.
            string dwdNamespace = "http://www.dwd.de";
            string Xmlns = "dwd";
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.None;
            using (XmlReader reader = XmlReader.Create(Dateiname, settings))
            {
                XmlDocument xDoc = new XmlDocument();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                nsmgr.AddNamespace(Xmlns, dwdNamespace);

                xDoc.Load(reader);

                XmlNode datenbasisNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/KOSTRA-Datenbasis", nsmgr);
                XmlNode datenquelleNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/KOSTRA-Datenquelle", nsmgr);

                // Datenbasis decides the generation: 1951-2000 is recorded as KOS2000 and then
                // rejected, 1951-2010 becomes KOS2010R or KOS2010 depending on Datenquelle, any
                // other period passes only when Datenquelle reads exactly "KOSTRA-DWD 2020", and a
                // missing Datenbasis is rejected.
                if( datenbasisNode != null )
                {
                    if (datenbasisNode.InnerText =="1951-2000" )
                    {
                        kostra.Typ = EKostraTyp.KOS2000;
                        throw new Exception("Format von KOSTRA-DWD 2000 (3.1) kann nicht verarbeitet werden.");
                    }
                    else if (datenbasisNode.InnerText == "1951-2010" )
                    {
                        if (datenquelleNode.InnerText == "KOSTRA-DWD 2010R")
                        {
                            kostra.Typ = EKostraTyp.KOS2010R;
                        }
                        else
                        {
                            kostra.Typ = EKostraTyp.KOS2010;
                        }
                    }
                    else if (datenquelleNode.InnerText == "KOSTRA-DWD 2020")
                    {
                        kostra.Typ = EKostraTyp.KOS2020;
                    }
                    else
                        throw new Exception(Properties.Resources.NoKostraDatenbasis);
                }
                else
                    throw new Exception(Properties.Resources.NoKostraDatenbasis);

                // The metadata elements below are optional; an absent one leaves kostra's existing
                // value untouched, while a grid column or row text that is not an integer makes
                // int.Parse throw.
                XmlNode programmnameNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/Programm/Programmname", nsmgr);
                if (programmnameNode != null)
                    kostra.ProgrammName = programmnameNode.InnerText;

                XmlNode programmversionNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/Programm/Programmversion", nsmgr);
                if (programmversionNode != null)
                    kostra.ProgrammVersion = programmversionNode.InnerText;

                XmlNode kommentarNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Bemerkung", nsmgr);
                if (kommentarNode != null)
                    kostra.Kommentar = kommentarNode.InnerText;

                XmlNode jahresabschnittNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Zeitspanne", nsmgr);
                if (jahresabschnittNode != null)
                    kostra.Jahresabschnitt = GetJahresabschnitt(jahresabschnittNode.InnerText);

                XmlNode ortsnameNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Ortsname", nsmgr);
                if (ortsnameNode != null)
                    kostra.Ort = ortsnameNode.InnerText;

                XmlNode rasterfeldspalteNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Rasterfeldspalte", nsmgr);
                if (rasterfeldspalteNode != null)
                    kostra.Spalte = int.Parse(rasterfeldspalteNode.InnerText);

                XmlNode rasterfeldzeileNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Rasterfeldzeile", nsmgr);
                if (rasterfeldzeileNode != null)
                    kostra.Zeile = int.Parse(rasterfeldzeileNode.InnerText);

                XmlNode klassenfaktorNode = xDoc.SelectSingleNode(@"/" + Xmlns + ":dwd/KOSTRA/Klassenfaktor", nsmgr);
                if (klassenfaktorNode != null)
                    kostra.Klassenfaktor = klassenfaktorNode.InnerText;

                // Each duration needs a Regen{n}min property on KostraDO, for example 60 resolves
                // to Regen60min; a missing property is logged and skipped rather than failing the
                // import.
                foreach (int dauer in DauernX)
                {
                    PropertyInfo pi = kostra.GetType().GetProperty(string.Format("Regen{0}min", dauer));
                    if (pi == null)
                    {
                        Evdania.IO.Logger.Log.Message(string.Format("DatenX enthält kein Property Regen{0}min", dauer));
                        continue;
                    }

                    XmlNode dauerNode = xDoc.SelectSingleNode(@"/" + Xmlns + string.Format(":dwd/Daten/D[@dauer={0}]", dauer), nsmgr);
                    // A missing duration or year aborts the import, but values already written for
                    // earlier durations stay on kostra.
                    if (dauerNode == null)
                    {
                        throw new Exception(Properties.Resources.ErforderlicheDatenFehlen);
                    }

                    // For Jahr = 100 the path is ./T[@a=100.0]/hN; XPath compares @a as a number,
                    // so an attribute of "100" or "100.0" matches.
                    XmlNode jahrNode = dauerNode.SelectSingleNode(@"./T[@a=" + Jahr + ".0]/hN");
                    if (jahrNode == null)
                    {
                        throw new Exception(Properties.Resources.ErforderlicheDatenFehlen);
                    }

                    pi.SetValue(kostra, double.Parse(jahrNode.InnerText, m_ni), null);
                } // for
            }
            // Reaching this line means every duration was found; failures leave by exception, so
            // false is never returned.
            return true;
        }

        /// <summary>
        /// Durations in minutes, from 5 up to 4320 (72 hours), visited in this order; each entry
        /// must match both a Regen…min property name and a dauer attribute in the file.
        /// </summary>
        public static int[] DauernX =
        {
            5,
            10,
            15,
            30,
            60,
            90,
            120,
            180,
            240,
            360,
            540,
            720,
            1080,
            1440,
            2880,
            4320
        };
    }
}
