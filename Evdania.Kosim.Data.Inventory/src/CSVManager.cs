/*
 * Loads and saves the inventory data of an InventoryManager as a delimited text file in
 * ISO-8859-1. Each element type sits in its own section, and the first field of a line marks where
 * a section starts. Write outputs an identifier line and a version line, then calls the static
 * Write of every element type in a fixed order, passing the WithHeader setting to each. Read
 * checks the identifier and then makes two passes over the file. The first pass hands only
 * Stoffgroessen sections to their reader and then runs Stoffgroessen.Count; the second pass sends
 * every other known marker to its element reader.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Format-Manager für Dateien im CSV Format
    /// </summary>
    internal class CSVManager : FormatManager
    {
        /// <summary>
        /// Holds the identifier taken from the first field of the file during Read. It starts as an
        /// empty string and is overwritten on each pass. It is handed to the Regenrueckhaltebecken
        /// and Simulationsgrunddaten readers, so those readers receive which of the two accepted
        /// identifiers the file carries.
        /// </summary>
        private String Dateikennung = "";
        /// <summary>
        /// Defaults to true. Only Write uses it, passing it unchanged to every element writer; Read
        /// never looks at it.
        /// </summary>
        private Boolean withHeader = true;

        #region Konstruktor

        /// <summary>
        /// The manager is taken by ref, but only the object it refers to is stored in the inherited
        /// field. A later assignment to the caller's variable therefore does not reach this
        /// instance.
        /// </summary>
        internal CSVManager(ref InventoryManager manager)
        {
            // The extension is fixed to kdtc and set before CreateExtension is called.
            this.extension = "kdtc";
            this.manager = manager;
            this.CreateExtension();
        }

        #endregion Konstruktor

        #region Eigenschaften

        /// <summary>
        /// Ruft ab bzw. legt fest, ob ein Dateikopf für jeden Elementtyp geschrieben/erwartet wird.
        /// </summary>
        public bool WithHeader
        {
            get { return withHeader; }
            // A change affects only later Write calls; it has no effect on how Read treats a file.
            set { withHeader = value; }
        }

        #endregion Eigenschaften

        #region interne Methoden

        /// <summary>
        /// Liest ein InventoryDaten-Objekt aus einer CSV-Datei
        /// </summary>
        internal bool Read()
        {
            CSVReader csv = null;
            String strRecord;
            // Reading uses ISO-8859-1, the same encoding Write uses, so umlauts and other Latin-1
            // characters in names and comments come back as they were written.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            csv = new CSVReader(fiFile.FullName, encoding);
            // The first field of the first line is the file identifier. Write puts KENNUNG_CSV
            // there; KENNUNG_CSV_71 is accepted when reading, but no code here writes it.
            Dateikennung = csv.ReadString();
            // String.CompareTo compares using the current culture and returns 0 for equal text.
            // The condition is therefore true only when the identifier matches neither constant,
            // so an empty or foreign first field leads to the error path.
            if (Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV) != 0 && Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV_71) != 0)
            {
                // The error is reported through InventoryManager.ReaderException with a null
                // argument. The reader is then closed and false is returned before any section has
                // reached the manager.
                InventoryManager.ReaderException(ref manager, null);
                csv.Close();
                csv = null;
                return false;
            }

            // First pass: the loop runs while NextLine returns true. Only lines whose first field
            // equals the Stoffgroessen marker are handed on; every other line is passed over here.
            while (csv.NextLine())
            {
                strRecord = csv.ReadString();

                //Stoffgrößen
                if (strRecord == manager.rm.GetString("CSVKennungStoffgroessen"))
                    Stoffgroessen.Read(ref manager, ref csv);
            }

            // The reader is closed and the file is opened again from the start, so the second pass
            // sees the whole file wherever the Stoffgroessen section stands in it. Write places
            // Stoffgroessen after most other element types, so a single pass would meet it late.
            csv.Close();
            csv = null;
            // Count runs after every Stoffgroessen section has been read and before any other
            // section reader is called. Keeping the two passes in this order preserves that
            // sequence.
            Stoffgroessen.Count(ref manager);

            //Systemdaten
            encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            // The new reader starts at the first line again, so the identifier is re-read and
            // checked once more. The value stored in Dateikennung for the readers below comes from
            // this second reader.
            csv = new CSVReader(fiFile.FullName, encoding);
            Dateikennung = csv.ReadString();
            if (Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV) != 0 && Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV_71) != 0)
            {
                // Unlike the first check, this path returns without calling csv.Close(). The
                // reader opened just above is left open when the method returns false.
                InventoryManager.ReaderException(ref manager, null);
                // If this check fails, the Stoffgroessen data from the first pass and its Count
                // have already been applied to the manager when false is returned.
                return false;
            }

            // Second pass: each line's first field is compared with == (exact, case-sensitive)
            // against manager.rm.GetString for each key in turn. The first equal key wins, so if
            // two keys gave the same text only the earlier branch would run. Lines matching no
            // key, including the Stoffgroessen sections already handled, fall through without
            // effect.
            while (csv.NextLine())
            {
                // The matched section reader gets this same csv instance, so whatever it reads
                // moves the position this loop continues from when it next calls NextLine.
                strRecord = csv.ReadString();

                //Kosim-System
                if (strRecord == manager.rm.GetString("CSVKennungKosimSystem"))
                    KosimSystem.Read(ref manager, ref csv);
                //Kosim-System-Bildschirm
                else if (strRecord == manager.rm.GetString("CSVKennungKosimSystemScreen"))
                    KosimSystemScreen.Read(ref manager, ref csv);
                //Kommentar
                else if (strRecord == manager.rm.GetString("CSVKennungComment"))
                    Comment.Read(ref manager, ref csv);
                //Parametersatz für befestigte Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussBefestigt"))
                    ParametersatzAbflussBefestigt.Read(ref manager, ref csv);
                //Parametersatz für unbefestigte Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussUnbefestigt"))
                    ParametersatzAbflussUnbefestigt.Read(ref manager, ref csv);
                //Parametersatz für natürliche Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussNatuerlich"))
                    ParametersatzAbflussNatuerlich.Read(ref manager, ref csv);
                //Flaeche
                else if (strRecord == manager.rm.GetString("CSVKennungFlaeche"))
                    Flaeche.Read(ref manager, ref csv);
                //Periode
                else if (strRecord == manager.rm.GetString("CSVKennungPeriode"))
                    Periode.Read(ref manager, ref csv);
                //P-Ganglinie
                else if (strRecord == manager.rm.GetString("CSVKennungPGanglinie"))
                    PGanglinie.Read(ref manager, ref csv);
                //KE-Kennlinie
                else if (strRecord == manager.rm.GetString("CSVKennungKennlinie"))
                    Kennlinie.Read(ref manager, ref csv);
                //Steuerungstabelle
                else if (strRecord == manager.rm.GetString("CSVKennungBauwerkSteuerung"))
                    BauwerkSteuerung.Read(ref manager, ref csv);
                //Steuerungsmatrix
                else if (strRecord == manager.rm.GetString("CSVKennungBauwerkSteuerungMatrix"))
                    BauwerkSteuerungMatrix.Read(ref manager, ref csv);
                //Zeitreihe
                else if (strRecord == manager.rm.GetString("CSVKennungZeitreihe"))
                    Zeitreihe.Read(ref manager, ref csv);
                else if (strRecord == manager.rm.GetString("CSVKennungZeitreiheElement"))
                    ZeitreiheElement.Read(ref manager, ref csv);
                //Schacht
                else if (strRecord == manager.rm.GetString("CSVKennungSchacht"))
                    Schacht.Read(ref manager, ref csv);
                //Knoten
                else if (strRecord == manager.rm.GetString("CSVKennungKnoten"))
                    Knoten.Read(ref manager, ref csv);
                //Einleitstelle
                else if (strRecord == manager.rm.GetString("CSVKennungEinleitstelle"))
                    Einleitstelle.Read(ref manager, ref csv);
                //Einzeleinleiter
                else if (strRecord == manager.rm.GetString("CSVKennungEinzeleinleiter"))
                    Einzeleinleiter.Read(ref manager, ref csv);
                //Mulde
                else if (strRecord == manager.rm.GetString("CSVKennungMulde"))
                    Mulde.Read(ref manager, ref csv);
                //Rigole
                else if (strRecord == manager.rm.GetString("CSVKennungRigole"))
                    Rigole.Read(ref manager, ref csv);
                //Mischwasserbauwerk
                else if (strRecord == manager.rm.GetString("CSVKennungMischwasserbauwerk"))
                    Mischwasserbauwerk.Read(manager, csv);
                //Regenrückhaltebecken
                else if (strRecord == manager.rm.GetString("CSVKennungRegenrueckhaltebecken"))
                    Regenrueckhaltebecken.Read(ref manager, ref csv, Dateikennung);
                //Regenwassernutzung
                else if (strRecord == manager.rm.GetString("CSVKennungRegenwassernutzung"))
                    Regenwassernutzung.Read(ref manager, ref csv);
                //Regenwasserbehandlung
                else if (strRecord == manager.rm.GetString("CSVKennungRegenwasserbehandlung"))
                    Regenwasserbehandlung.Read(ref manager, ref csv);
                //Transport
                else if (strRecord == manager.rm.GetString("CSVKennungTransport"))
                    Transport.Read(ref manager, ref csv);
                //Transportelement
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelement"))
                    Transportelement.Read(ref manager, ref csv);
                //Transportelement (Gerinne)
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelementGerinne"))
                    TransportelementGerinne.Read(ref manager, ref csv);
                //Transportelement (Kennlinie)
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelementKennlinie"))
                    TransportelementKennlinie.Read(ref manager, ref csv);
                //Parametersatz Trockenwetterabflussspende
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzTWAbflussspende"))
                    ParametersatzTWAbflussspende.Read(ref manager, ref csv);
                //Klaeranlage
                else if (strRecord == manager.rm.GetString("CSVKennungKlaeranlage"))
                    Klaeranlage.Read(ref manager, ref csv);
                //Belebungsbecken
                else if (strRecord == manager.rm.GetString("CSVKennungBelebungsbecken"))
                    Belebungsbecken.Read(ref manager, ref csv);
                //Denitrifikation
                else if (strRecord == manager.rm.GetString("CSVKennungDenitrifikation"))
                    Denitrifikation.Read(ref manager, ref csv);
                //Nitrifikation
                else if (strRecord == manager.rm.GetString("CSVKennungNitrifikation"))
                    Nitrifikation.Read(ref manager, ref csv);
                //Phosphorfällung
                else if (strRecord == manager.rm.GetString("CSVKennungPhosphorfaellung"))
                    Phosphorfaellung.Read(ref manager, ref csv);
                //Vorklaerbecken
                else if (strRecord == manager.rm.GetString("CSVKennungVorklaerbecken"))
                    Vorklaerbecken.Read(ref manager, ref csv);
                //Verzweigung
                else if (strRecord == manager.rm.GetString("CSVKennungVerzweigung"))
                    Verzweigung.Read(ref manager, ref csv);
                //Gebiet
                else if (strRecord == manager.rm.GetString("CSVKennungGebiet"))
                    Gebiet.Read(ref manager, ref csv);
                //Außengebiet
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebiet"))
                    Aussengebiet.Read(ref manager, ref csv);
                //Basisabfluss
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebietBasisabfluss"))
                    AussengebietBasisabfluss.Read(ref manager, ref csv);
                //Teilfläche
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebietTeilflaeche"))
                    AussengebietTeilflaeche.Read(ref manager, ref csv);
                //Firmendaten
                else if (strRecord == manager.rm.GetString("CSVKennungFirmendaten"))
                    Firmendaten.Read(ref manager, ref csv);
                //Projektdaten
                else if (strRecord == manager.rm.GetString("CSVKennungProjektdaten"))
                    Projektdaten.Read(ref manager, ref csv);
                //Simulationsgrunddaten
                else if (strRecord == manager.rm.GetString("CSVKennungSimulationsgrunddaten"))
                    Simulationsgrunddaten.Read(ref manager, ref csv, Dateikennung);
                //Generierung Gebietsdaten
                else if (strRecord == manager.rm.GetString("CSVKennungGenerierungGebietsdaten"))
                    GenerierungGebietsdaten.Read(ref manager, ref csv);
                //Rechenlaufdaten
                else if (strRecord == manager.rm.GetString("CSVKennungRechenlaufdaten"))
                    Rechenlaufdaten.Read(ref manager, ref csv);
                //Schadstoffe im Regenwasser
                else if (strRecord == manager.rm.GetString("CSVKennungStoffRW"))
                    StoffRW.Read(ref manager, ref csv);
                //Schadstoffe im Trockenwasser
                else if (strRecord == manager.rm.GetString("CSVKennungStoffTW"))
                    StoffTW.Read(ref manager, ref csv);
                //Verdunstung
                else if (strRecord == manager.rm.GetString("CSVKennungVerdunstung"))
                    Verdunstung.Read(ref manager, ref csv);
                //Regenschreiber
                else if (strRecord == manager.rm.GetString("CSVKennungRegenschreiber"))
                    Regenschreiber.Read(ref manager, ref csv);
                //Pumpe
                else if (strRecord == manager.rm.GetString("CSVKennungPumpe"))
                    Pumpe.Read(ref manager, ref csv);
                //Leistungsstufe
                else if (strRecord == manager.rm.GetString("CSVKennungLeistungsstufe"))
                    Leistungsstufe.Read(ref manager, ref csv);
                //Schaltstufe
                else if (strRecord == manager.rm.GetString("CSVKennungSchaltstufe"))
                    Schaltstufe.Read(ref manager, ref csv);
                else if (strRecord == manager.rm.GetString("CSVKennungStoffparameterSonderbauwerk"))
                    StoffparameterSBW.Read(ref manager, ref csv);
                //A117-Becken
                else if (strRecord == manager.rm.GetString("CSVKennungA117"))
                    A117.Read(ref manager, ref csv);
                //A117-Parameter
                else if (strRecord == manager.rm.GetString("CSVKennungA117Parameter"))
                    A117Parameter.Read(ref manager, ref csv);
                //A128
                else if (strRecord == manager.rm.GetString("CSVKennungA128"))
                    A128.Read(ref manager, ref csv);
                //A128-Parameter
                else if (strRecord == manager.rm.GetString("CSVKennungA128Parameter"))
                    A128Parameter.Read(ref manager, ref csv);
                //Layer
                else if (strRecord == manager.rm.GetString("CSVKennungLayer"))
                    Layer.Read(ref manager, ref csv);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungSet"))
                    OptimierungSet.Read(ref manager, ref csv);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungKriterium"))
                    OptimierungKriterium.Read(ref manager, ref csv);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungParameter"))
                    OptimierungParameter.Read(ref manager, ref csv);
                //Regel
                else if (strRecord == manager.rm.GetString("CSVKennungRegel"))
                    Regel.Read(ref manager, ref csv);
            }

            // Reached only when both identifier checks passed. Markers that match no key were
            // ignored along the way.
            csv.Close();
            csv = null;
            return true;
        }

        /// <summary>
        /// Schreibt ein InventoryDaten-Objekt in eine CSV-Datei
        /// </summary>
        internal void Write()
        {
            CSVWriter csv = null;

            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            // The writer targets the full path of the inherited fiFile with the same ISO-8859-1
            // encoding that Read expects. Characters outside that code page cannot be stored as
            // they are.
            csv = new CSVWriter(fiFile.FullName, encoding);
            // Only KENNUNG_CSV is ever written here, so a file saved by this method passes the
            // first of Read's two identifier comparisons.
            csv.Write(InventoryManager.KENNUNG_CSV);
            // Ending the first line right after the identifier matters because Read takes the
            // identifier from the first field of the first line and starts matching markers only
            // after calling NextLine.
            csv.NextLine();
            // The version line holds the literal VERSION, the version text and three 16-bit
            // numbers for major, minor and revision, all taken from InventoryManager constants.
            // Read never parses these values; it only compares the line's first field with its
            // marker keys.
            csv.WriteString("VERSION");
            csv.WriteString(InventoryManager.VERSION_TEXT);
            csv.WriteInt16(InventoryManager.VERSION_MAJOR);
            csv.WriteInt16(InventoryManager.VERSION_MINOR);
            csv.WriteInt16(InventoryManager.VERSION_REVISION);
            csv.NextLine();

            //Systemdaten
            KosimSystem.Write(ref manager, ref csv, withHeader);
            // Every element writer receives the same withHeader value, so headers are requested
            // either from all element types or from none.
            KosimSystemScreen.Write(ref manager, ref csv, withHeader);
            Comment.Write(ref manager, ref csv, withHeader);
            // Read chooses the reader for each section by its marker, not by its position. The
            // order of these calls decides only the order in which the second pass meets the
            // sections.
            Layer.Write(ref manager, ref csv, withHeader);
            ParametersatzAbflussBefestigt.Write(ref manager, ref csv, withHeader);
            ParametersatzAbflussUnbefestigt.Write(ref manager, ref csv, withHeader);
            ParametersatzAbflussNatuerlich.Write(ref manager, ref csv, withHeader);
            Flaeche.Write(ref manager, ref csv, withHeader);
            Periode.Write(ref manager, ref csv, withHeader);
            PGanglinie.Write(ref manager, ref csv, withHeader);
            Kennlinie.Write(ref manager, ref csv, withHeader);
            BauwerkSteuerung.Write(ref manager, ref csv, withHeader);
            BauwerkSteuerungMatrix.Write(ref manager, ref csv, withHeader);
            Zeitreihe.Write(ref manager, ref csv, withHeader);
            Schacht.Write(ref manager, ref csv, withHeader);
            Knoten.Write(ref manager, ref csv, withHeader);
            Einleitstelle.Write(ref manager, ref csv, withHeader);
            Einzeleinleiter.Write(ref manager, ref csv, withHeader);
            Mulde.Write(ref manager, ref csv, withHeader);
            Rigole.Write(ref manager, ref csv, withHeader);
            // Mischwasserbauwerk takes manager and csv without ref. Both are references, so it can
            // still write through the same objects, but it cannot replace this method's variables.
            Mischwasserbauwerk.Write(manager, csv, withHeader);
            // Unlike their readers, the Regenrueckhaltebecken and Simulationsgrunddaten writers
            // take no identifier argument. The file they write into always carries KENNUNG_CSV.
            Regenrueckhaltebecken.Write(ref manager, ref csv, withHeader);
            Regenwassernutzung.Write(ref manager, ref csv, withHeader);
            Regenwasserbehandlung.Write(ref manager, ref csv, withHeader);
            Transport.Write(ref manager, ref csv, withHeader);
            Transportelement.Write(ref manager, ref csv, withHeader);
            TransportelementGerinne.Write(ref manager, ref csv, withHeader);
            TransportelementKennlinie.Write(ref manager, ref csv, withHeader);
            ParametersatzTWAbflussspende.Write(ref manager, ref csv, withHeader);
            Klaeranlage.Write(ref manager, ref csv, withHeader);
            Belebungsbecken.Write(ref manager, ref csv, withHeader);
            Denitrifikation.Write(ref manager, ref csv, withHeader);
            Nitrifikation.Write(ref manager, ref csv, withHeader);
            Phosphorfaellung.Write(ref manager, ref csv, withHeader);
            Vorklaerbecken.Write(ref manager, ref csv, withHeader);
            Verzweigung.Write(ref manager, ref csv, withHeader);
            Gebiet.Write(ref manager, ref csv, withHeader);
            Aussengebiet.Write(ref manager, ref csv, withHeader);
            AussengebietBasisabfluss.Write(ref manager, ref csv, withHeader);
            AussengebietTeilflaeche.Write(ref manager, ref csv, withHeader);
            // Stoffgroessen is written after most other types, yet Read handles it in its separate
            // first pass. Its data and Count are therefore in place before the other sections are
            // read back.
            Stoffgroessen.Write(ref manager, ref csv, withHeader);
            Pumpe.Write(ref manager, ref csv, withHeader);
            Leistungsstufe.Write(ref manager, ref csv, withHeader);
            Schaltstufe.Write(ref manager, ref csv, withHeader);
            StoffparameterSBW.Write(ref manager, ref csv, withHeader);
            Firmendaten.Write(ref manager, ref csv, withHeader);
            Projektdaten.Write(ref manager, ref csv, withHeader);
            Simulationsgrunddaten.Write(ref manager, ref csv, withHeader);
            Rechenlaufdaten.Write(ref manager, ref csv, withHeader);
            GenerierungGebietsdaten.Write(ref manager, ref csv, withHeader);
            StoffRW.Write(ref manager, ref csv, withHeader);
            StoffTW.Write(ref manager, ref csv, withHeader);
            Verdunstung.Write(ref manager, ref csv, withHeader);
            Regenschreiber.Write(ref manager, ref csv, withHeader);
            A117.Write(ref manager, ref csv, withHeader);
            A117Parameter.Write(ref manager, ref csv, withHeader);
            A128.Write(ref manager, ref csv, withHeader);
            A128Parameter.Write(ref manager, ref csv, withHeader);
            OptimierungSet.Write(ref manager, ref csv, withHeader);
            OptimierungKriterium.Write(ref manager, ref csv, withHeader);
            OptimierungParameter.Write(ref manager, ref csv, withHeader);
            Regel.Write(ref manager, ref csv, withHeader);
            
            // The writer is closed only after the last element writer, Regel, has run, so every
            // section goes through the same open writer in the order above.
            csv.Close();
            csv = null;
        }

        #endregion interne Methoden
    }
}
