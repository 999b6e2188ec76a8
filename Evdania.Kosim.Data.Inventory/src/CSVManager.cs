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
        /// This holds the identifier field of the file that was read last. It is passed on to
        /// element readers that depend on the file version.
        /// </summary>
        private String Dateikennung = "";
        /// <summary>
        /// This defaults to true, so header rows are written unless a caller turns them off.
        /// </summary>
        private Boolean withHeader = true;

        #region Konstruktor

        /// <summary>
        /// The extension is set before CreateExtension is called. CreateExtension presumably
        /// derives the file filter or path from it, so the order of these two statements matters.
        /// </summary>
        internal CSVManager(ref InventoryManager manager)
        {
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
            set { withHeader = value; }
        }

        #endregion Eigenschaften

        #region interne Methoden

        /// <summary>
        /// Liest ein InventoryDaten-Objekt aus einer CSV-Datei
        /// </summary>
        internal bool Read()
        {
            CSVReader richsc = null;
            String strRecord;
            // The text is read and written as ISO-8859-1 so that umlauts and ß in identifiers and
            // names round-trip. The same encoding must be used in Read and Write. A mismatch would
            // alter those characters and could stop identifiers from matching.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            richsc = new CSVReader(fiFile.FullName, encoding);
            Dateikennung = richsc.ReadString();
            // Only the first field of the first line is compared with the two accepted
            // identifiers, KENNUNG_CSV and KENNUNG_CSV_71. Any other value aborts before a single
            // record is read. The VERSION line that Write puts after it is not checked here; it is
            // read as an unknown record and ignored.
            if (Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV) != 0 && Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV_71) != 0)
            {
                InventoryManager.ReaderException(ref manager, null);
                richsc.Close();
                richsc = null;
                return false;
            }

            // First pass: only the Stoffgroessen records are read, and everything else is skipped.
            // Stoffgroessen.Count runs after this pass and before the second pass starts. Any
            // later record that relies on those values would therefore break if Stoffgroessen were
            // just moved into the main dispatch chain.
            while (richsc.NextLine())
            {
                strRecord = richsc.ReadString();

                //Stoffgrößen
                if (strRecord == manager.rm.GetString("CSVKennungStoffgroessen"))
                    Stoffgroessen.Read(ref manager, ref richsc);
            }

            richsc.Close();
            richsc = null;
            // The counting runs only after all Stoffgroessen records are in, so the count covers
            // the complete set.
            Stoffgroessen.Count(ref manager);

            //Systemdaten
            encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            // Second pass over the same file: the file is reopened so that reading starts again at
            // the identifier line. The first pass has already read to the end, so the same reader
            // cannot be reused.
            richsc = new CSVReader(fiFile.FullName, encoding);
            Dateikennung = richsc.ReadString();
            if (Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV) != 0 && Dateikennung.CompareTo(InventoryManager.KENNUNG_CSV_71) != 0)
            {
                // Unlike the first check, this path returns without calling richsc.Close(). The
                // reader opened just above is left open when the method returns false.
                InventoryManager.ReaderException(ref manager, null);
                return false;
            }

            while (richsc.NextLine())
            {
                // The first field of each line selects the element type. Lines whose first field
                // matches no identifier are skipped without an error, and so are Stoffgroessen
                // lines, which the first pass already handled. Each Read call receives the reader
                // positioned on that line and consumes the rest of that record.
                strRecord = richsc.ReadString();

                //Kosim-System
                if (strRecord == manager.rm.GetString("CSVKennungKosimSystem"))
                    KosimSystem.Read(ref manager, ref richsc);
                //Kosim-System-Bildschirm
                else if (strRecord == manager.rm.GetString("CSVKennungKosimSystemScreen"))
                    KosimSystemScreen.Read(ref manager, ref richsc);
                //Kommentar
                else if (strRecord == manager.rm.GetString("CSVKennungComment"))
                    Comment.Read(ref manager, ref richsc);
                //Parametersatz für befestigte Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussBefestigt"))
                    ParametersatzAbflussBefestigt.Read(ref manager, ref richsc);
                //Parametersatz für unbefestigte Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussUnbefestigt"))
                    ParametersatzAbflussUnbefestigt.Read(ref manager, ref richsc);
                //Parametersatz für natürliche Flächen
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzAbflussNatuerlich"))
                    ParametersatzAbflussNatuerlich.Read(ref manager, ref richsc);
                //Flaeche
                else if (strRecord == manager.rm.GetString("CSVKennungFlaeche"))
                    Flaeche.Read(ref manager, ref richsc);
                //Periode
                else if (strRecord == manager.rm.GetString("CSVKennungPeriode"))
                    Periode.Read(ref manager, ref richsc);
                //P-Ganglinie
                else if (strRecord == manager.rm.GetString("CSVKennungPGanglinie"))
                    PGanglinie.Read(ref manager, ref richsc);
                //KE-Kennlinie
                else if (strRecord == manager.rm.GetString("CSVKennungKennlinie"))
                    Kennlinie.Read(ref manager, ref richsc);
                //Steuerungstabelle
                else if (strRecord == manager.rm.GetString("CSVKennungBauwerkSteuerung"))
                    BauwerkSteuerung.Read(ref manager, ref richsc);
                //Steuerungsmatrix
                else if (strRecord == manager.rm.GetString("CSVKennungBauwerkSteuerungMatrix"))
                    BauwerkSteuerungMatrix.Read(ref manager, ref richsc);
                //Zeitreihe
                else if (strRecord == manager.rm.GetString("CSVKennungZeitreihe"))
                    Zeitreihe.Read(ref manager, ref richsc);
                else if (strRecord == manager.rm.GetString("CSVKennungZeitreiheElement"))
                    ZeitreiheElement.Read(ref manager, ref richsc);
                //Schacht
                else if (strRecord == manager.rm.GetString("CSVKennungSchacht"))
                    Schacht.Read(ref manager, ref richsc);
                //Knoten
                else if (strRecord == manager.rm.GetString("CSVKennungKnoten"))
                    Knoten.Read(ref manager, ref richsc);
                //Einleitstelle
                else if (strRecord == manager.rm.GetString("CSVKennungEinleitstelle"))
                    Einleitstelle.Read(ref manager, ref richsc);
                //Einzeleinleiter
                else if (strRecord == manager.rm.GetString("CSVKennungEinzeleinleiter"))
                    Einzeleinleiter.Read(ref manager, ref richsc);
                //Mulde
                else if (strRecord == manager.rm.GetString("CSVKennungMulde"))
                    Mulde.Read(ref manager, ref richsc);
                //Rigole
                else if (strRecord == manager.rm.GetString("CSVKennungRigole"))
                    Rigole.Read(ref manager, ref richsc);
                //Mischwasserbauwerk
                else if (strRecord == manager.rm.GetString("CSVKennungMischwasserbauwerk"))
                    Mischwasserbauwerk.Read(manager, richsc);
                //Regenrückhaltebecken
                else if (strRecord == manager.rm.GetString("CSVKennungRegenrueckhaltebecken"))
                    Regenrueckhaltebecken.Read(ref manager, ref richsc, Dateikennung);
                //Regenwassernutzung
                else if (strRecord == manager.rm.GetString("CSVKennungRegenwassernutzung"))
                    Regenwassernutzung.Read(ref manager, ref richsc);
                //Regenwasserbehandlung
                else if (strRecord == manager.rm.GetString("CSVKennungRegenwasserbehandlung"))
                    Regenwasserbehandlung.Read(ref manager, ref richsc);
                //Transport
                else if (strRecord == manager.rm.GetString("CSVKennungTransport"))
                    Transport.Read(ref manager, ref richsc);
                //Transportelement
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelement"))
                    Transportelement.Read(ref manager, ref richsc);
                //Transportelement (Gerinne)
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelementGerinne"))
                    TransportelementGerinne.Read(ref manager, ref richsc);
                //Transportelement (Kennlinie)
                else if (strRecord == manager.rm.GetString("CSVKennungTransportelementKennlinie"))
                    TransportelementKennlinie.Read(ref manager, ref richsc);
                //Parametersatz Trockenwetterabflussspende
                else if (strRecord == manager.rm.GetString("CSVKennungParametersatzTWAbflussspende"))
                    ParametersatzTWAbflussspende.Read(ref manager, ref richsc);
                //Klaeranlage
                else if (strRecord == manager.rm.GetString("CSVKennungKlaeranlage"))
                    Klaeranlage.Read(ref manager, ref richsc);
                //Belebungsbecken
                else if (strRecord == manager.rm.GetString("CSVKennungBelebungsbecken"))
                    Belebungsbecken.Read(ref manager, ref richsc);
                //Denitrifikation
                else if (strRecord == manager.rm.GetString("CSVKennungDenitrifikation"))
                    Denitrifikation.Read(ref manager, ref richsc);
                //Nitrifikation
                else if (strRecord == manager.rm.GetString("CSVKennungNitrifikation"))
                    Nitrifikation.Read(ref manager, ref richsc);
                //Phosphorfällung
                else if (strRecord == manager.rm.GetString("CSVKennungPhosphorfaellung"))
                    Phosphorfaellung.Read(ref manager, ref richsc);
                //Vorklaerbecken
                else if (strRecord == manager.rm.GetString("CSVKennungVorklaerbecken"))
                    Vorklaerbecken.Read(ref manager, ref richsc);
                //Verzweigung
                else if (strRecord == manager.rm.GetString("CSVKennungVerzweigung"))
                    Verzweigung.Read(ref manager, ref richsc);
                //Gebiet
                else if (strRecord == manager.rm.GetString("CSVKennungGebiet"))
                    Gebiet.Read(ref manager, ref richsc);
                //Außengebiet
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebiet"))
                    Aussengebiet.Read(ref manager, ref richsc);
                //Basisabfluss
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebietBasisabfluss"))
                    AussengebietBasisabfluss.Read(ref manager, ref richsc);
                //Teilfläche
                else if (strRecord == manager.rm.GetString("CSVKennungAussengebietTeilflaeche"))
                    AussengebietTeilflaeche.Read(ref manager, ref richsc);
                //Firmendaten
                else if (strRecord == manager.rm.GetString("CSVKennungFirmendaten"))
                    Firmendaten.Read(ref manager, ref richsc);
                //Projektdaten
                else if (strRecord == manager.rm.GetString("CSVKennungProjektdaten"))
                    Projektdaten.Read(ref manager, ref richsc);
                //Simulationsgrunddaten
                else if (strRecord == manager.rm.GetString("CSVKennungSimulationsgrunddaten"))
                    Simulationsgrunddaten.Read(ref manager, ref richsc, Dateikennung);
                //Generierung Gebietsdaten
                else if (strRecord == manager.rm.GetString("CSVKennungGenerierungGebietsdaten"))
                    GenerierungGebietsdaten.Read(ref manager, ref richsc);
                //Rechenlaufdaten
                else if (strRecord == manager.rm.GetString("CSVKennungRechenlaufdaten"))
                    Rechenlaufdaten.Read(ref manager, ref richsc);
                //Schadstoffe im Regenwasser
                else if (strRecord == manager.rm.GetString("CSVKennungStoffRW"))
                    StoffRW.Read(ref manager, ref richsc);
                //Schadstoffe im Trockenwasser
                else if (strRecord == manager.rm.GetString("CSVKennungStoffTW"))
                    StoffTW.Read(ref manager, ref richsc);
                //Verdunstung
                else if (strRecord == manager.rm.GetString("CSVKennungVerdunstung"))
                    Verdunstung.Read(ref manager, ref richsc);
                //Regenschreiber
                else if (strRecord == manager.rm.GetString("CSVKennungRegenschreiber"))
                    Regenschreiber.Read(ref manager, ref richsc);
                //Pumpe
                else if (strRecord == manager.rm.GetString("CSVKennungPumpe"))
                    Pumpe.Read(ref manager, ref richsc);
                //Leistungsstufe
                else if (strRecord == manager.rm.GetString("CSVKennungLeistungsstufe"))
                    Leistungsstufe.Read(ref manager, ref richsc);
                //Schaltstufe
                else if (strRecord == manager.rm.GetString("CSVKennungSchaltstufe"))
                    Schaltstufe.Read(ref manager, ref richsc);
                else if (strRecord == manager.rm.GetString("CSVKennungStoffparameterSonderbauwerk"))
                    StoffparameterSBW.Read(ref manager, ref richsc);
                //A117-Becken
                else if (strRecord == manager.rm.GetString("CSVKennungA117"))
                    A117.Read(ref manager, ref richsc);
                //A117-Parameter
                else if (strRecord == manager.rm.GetString("CSVKennungA117Parameter"))
                    A117Parameter.Read(ref manager, ref richsc);
                //A128
                else if (strRecord == manager.rm.GetString("CSVKennungA128"))
                    A128.Read(ref manager, ref richsc);
                //A128-Parameter
                else if (strRecord == manager.rm.GetString("CSVKennungA128Parameter"))
                    A128Parameter.Read(ref manager, ref richsc);
                //Layer
                else if (strRecord == manager.rm.GetString("CSVKennungLayer"))
                    Layer.Read(ref manager, ref richsc);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungSet"))
                    OptimierungSet.Read(ref manager, ref richsc);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungKriterium"))
                    OptimierungKriterium.Read(ref manager, ref richsc);
                else if (strRecord == manager.rm.GetString("CSVKennungOptimierungParameter"))
                    OptimierungParameter.Read(ref manager, ref richsc);
                //Regel
                else if (strRecord == manager.rm.GetString("CSVKennungRegel"))
                    Regel.Read(ref manager, ref richsc);
            }

            // This is reached once the file has been fully read. Records that could not be routed
            // do not make the result false.
            richsc.Close();
            richsc = null;
            return true;
        }

        /// <summary>
        /// Schreibt ein InventoryDaten-Objekt in eine CSV-Datei
        /// </summary>
        internal void Write()
        {
            CSVWriter richsc = null;

            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            richsc = new CSVWriter(fiFile.FullName, encoding);
            // The identifier goes first because Read rejects the file unless its very first field
            // is KENNUNG_CSV or KENNUNG_CSV_71. Write always emits KENNUNG_CSV, so a saved file is
            // never marked as the _71 variant.
            richsc.Write(InventoryManager.KENNUNG_CSV);
            richsc.NextLine();
            // The version line is informational. Read has no branch for the "VERSION" tag, so this
            // line does not affect loading.
            richsc.WriteString("VERSION");
            richsc.WriteString(InventoryManager.VERSION_TEXT);
            richsc.WriteInt16(InventoryManager.VERSION_MAJOR);
            richsc.WriteInt16(InventoryManager.VERSION_MINOR);
            richsc.WriteInt16(InventoryManager.VERSION_REVISION);
            richsc.NextLine();

            //Systemdaten
            KosimSystem.Write(ref manager, ref richsc, withHeader);
            // withHeader is passed to every element writer alike. Whether a header row is written
            // per element type depends only on this single flag.
            KosimSystemScreen.Write(ref manager, ref richsc, withHeader);
            Comment.Write(ref manager, ref richsc, withHeader);
            Layer.Write(ref manager, ref richsc, withHeader);
            ParametersatzAbflussBefestigt.Write(ref manager, ref richsc, withHeader);
            ParametersatzAbflussUnbefestigt.Write(ref manager, ref richsc, withHeader);
            ParametersatzAbflussNatuerlich.Write(ref manager, ref richsc, withHeader);
            Flaeche.Write(ref manager, ref richsc, withHeader);
            Periode.Write(ref manager, ref richsc, withHeader);
            PGanglinie.Write(ref manager, ref richsc, withHeader);
            Kennlinie.Write(ref manager, ref richsc, withHeader);
            BauwerkSteuerung.Write(ref manager, ref richsc, withHeader);
            BauwerkSteuerungMatrix.Write(ref manager, ref richsc, withHeader);
            Zeitreihe.Write(ref manager, ref richsc, withHeader);
            Schacht.Write(ref manager, ref richsc, withHeader);
            Knoten.Write(ref manager, ref richsc, withHeader);
            Einleitstelle.Write(ref manager, ref richsc, withHeader);
            Einzeleinleiter.Write(ref manager, ref richsc, withHeader);
            Mulde.Write(ref manager, ref richsc, withHeader);
            Rigole.Write(ref manager, ref richsc, withHeader);
            Mischwasserbauwerk.Write(manager, richsc, withHeader);
            Regenrueckhaltebecken.Write(ref manager, ref richsc, withHeader);
            Regenwassernutzung.Write(ref manager, ref richsc, withHeader);
            Regenwasserbehandlung.Write(ref manager, ref richsc, withHeader);
            Transport.Write(ref manager, ref richsc, withHeader);
            Transportelement.Write(ref manager, ref richsc, withHeader);
            TransportelementGerinne.Write(ref manager, ref richsc, withHeader);
            TransportelementKennlinie.Write(ref manager, ref richsc, withHeader);
            ParametersatzTWAbflussspende.Write(ref manager, ref richsc, withHeader);
            Klaeranlage.Write(ref manager, ref richsc, withHeader);
            Belebungsbecken.Write(ref manager, ref richsc, withHeader);
            Denitrifikation.Write(ref manager, ref richsc, withHeader);
            Nitrifikation.Write(ref manager, ref richsc, withHeader);
            Phosphorfaellung.Write(ref manager, ref richsc, withHeader);
            Vorklaerbecken.Write(ref manager, ref richsc, withHeader);
            Verzweigung.Write(ref manager, ref richsc, withHeader);
            Gebiet.Write(ref manager, ref richsc, withHeader);
            Aussengebiet.Write(ref manager, ref richsc, withHeader);
            AussengebietBasisabfluss.Write(ref manager, ref richsc, withHeader);
            AussengebietTeilflaeche.Write(ref manager, ref richsc, withHeader);
            // Stoffgroessen is written after the area elements even though it must be known before
            // them when reading. The separate first pass in Read is what makes this order
            // acceptable.
            Stoffgroessen.Write(ref manager, ref richsc, withHeader);
            Pumpe.Write(ref manager, ref richsc, withHeader);
            Leistungsstufe.Write(ref manager, ref richsc, withHeader);
            Schaltstufe.Write(ref manager, ref richsc, withHeader);
            StoffparameterSBW.Write(ref manager, ref richsc, withHeader);
            Firmendaten.Write(ref manager, ref richsc, withHeader);
            Projektdaten.Write(ref manager, ref richsc, withHeader);
            Simulationsgrunddaten.Write(ref manager, ref richsc, withHeader);
            Rechenlaufdaten.Write(ref manager, ref richsc, withHeader);
            GenerierungGebietsdaten.Write(ref manager, ref richsc, withHeader);
            StoffRW.Write(ref manager, ref richsc, withHeader);
            StoffTW.Write(ref manager, ref richsc, withHeader);
            Verdunstung.Write(ref manager, ref richsc, withHeader);
            Regenschreiber.Write(ref manager, ref richsc, withHeader);
            A117.Write(ref manager, ref richsc, withHeader);
            A117Parameter.Write(ref manager, ref richsc, withHeader);
            A128.Write(ref manager, ref richsc, withHeader);
            A128Parameter.Write(ref manager, ref richsc, withHeader);
            OptimierungSet.Write(ref manager, ref richsc, withHeader);
            OptimierungKriterium.Write(ref manager, ref richsc, withHeader);
            OptimierungParameter.Write(ref manager, ref richsc, withHeader);
            Regel.Write(ref manager, ref richsc, withHeader);
            
            // Closing the writer flushes the buffered output. Without this call the end of the
            // file could be missing.
            richsc.Close();
            richsc = null;
        }

        #endregion interne Methoden
    }
}
