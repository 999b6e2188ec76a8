/*
 * Moves simulation data between files and the manager's dataset: it imports a comma-separated
 * result file for one named plant, loads project files section by section, and writes a project
 * file. Each reader takes the first field of a line as a section identifier and hands the stream
 * to a section reader, which consumes that section's rows and writes them into the dataset. Read
 * handles a whole project file in one pass with its own local reader. ReadDateikennung,
 * ReadSystem, ReadKonstant and ReadRechenlauf share the csv field and must run in that order, each
 * taking up the identifier and stream position the previous call left. Project identifiers are
 * looked up through manager.rm and result identifiers are fixed strings, while Write produces the
 * header that the project readers check first.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse zum Einlesen und Schreiben von Kosim .ktsc Dateien
    /// </summary>
    internal class CSVManager : FormatManager
    {
        /// <summary>
        /// Defaults to false, so Write emits its sections without header rows unless a caller sets
        /// WithHeader first.
        /// </summary>
        private bool withHeader = false;    // zu schreibende Datei besitzt keinen Header
        /// <summary>
        /// One reader shared by ReadDateikennung, ReadSystem, ReadKonstant and ReadRechenlauf, so a
        /// caller can read a file piece by piece across several calls; each of those methods
        /// expects the stream where the previous call left it.
        /// </summary>
        public Evdania.IO.CSVReader csv;       // gemeinsamer Einlese-Strom für Rechenlaufdaten und Kosim-System

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Projectmanager-Obbjekt</param>
        internal CSVManager(ref ProcessManager manager)
        {
            // The extension is set before Extension() is called, so that call sees "ktsc" rather
            // than an empty value.
            extension = "ktsc";
            // The manager is kept because every section reader writes into manager.dsKosimProcess
            // and looks up section identifiers through manager.rm.
            this.manager = manager;
            // The constructor only sets state and opens no file. Each read or write method opens
            // its own reader or writer on fiFile when it runs, and the step-wise readers store
            // theirs in the csv field.
            Extension();
        }

        /// <summary>
        /// Gibt an, ob die zu schreibende Datei mit oder ohne Header-Zeile erzeugt wird.
        /// </summary>
        public bool WithHeader
        {
            // Only read by Write, which passes it on to every section writer; changing it after
            // Write has run has no effect on a file already written.
            get { return withHeader; }
            // Only Write reads this value, and it hands the same flag to every section writer, so
            // a file has header rows either in all of its sections or in none. None of the read
            // methods in this class look at it.
            set { withHeader = value; }
        }

        /// <summary>
        /// liest die in einem GEKO-Mite-Projekt eingelesene CSV-Datei mit den Ergebnissen einer GESIM-Simulation
        /// </summary>
        /// <param name="file">der Dateipfad</param>
        /// <param name="name">der Name der sim-file</param>
        internal void ReadGesimResult(string file, string name)
        {
            // The result file is read as UTF-8, while the project file methods below use code page
            // 1252; the using block closes the reader on every path, including the format
            // exception below.
            using (Evdania.IO.CSVReader csv = new Evdania.IO.CSVReader(file, Encoding.UTF8))
            {
                // Fields in the result file are separated by commas, so the separator is set
                // before the first field is read.
                csv.Separator = Evdania.IO.BaseCSVReader.SeparatorType.Komma;

                // Kennung der Datei in der ersten Zeile
                string zeile = csv.ReadString();
                
                // The first line must match this identifier exactly, including case and spacing;
                // any other text, or an empty first line, stops the import before any table is
                // touched.
                if (zeile != "EVDANIA GESIM 7.6")
                {
                    // Thrown before the result tables are cleared, so a file with the wrong
                    // identifier leaves the previously imported results in place.
                    throw new Exception("Dateiformatfehler " + zeile + " erwartet EVDANIA GESIM 7.6");
                }

                // zweite Zeile ignorieren
                csv.NextLine();

                // Ergebnistabellen leeren	     
                ClearKA(manager.dsKosimProcess.KAProzessTwFrachten, name);
                // The rows of this plant are removed from all result tables before reading, so a
                // repeated import replaces its earlier results instead of adding to them, while
                // the rows of the other plants read into the same dataset stay. A section missing
                // from the file leaves no rows of this plant rather than stale ones. The two
                // tables without a plant name are emptied.
                ClearKA(manager.dsKosimProcess.KAProzessTwKonzentrationen, name);
                // Every ClearKA call here pairs with one case of the switch below that refills the
                // same table. A result section added to the switch needs a matching call here;
                // otherwise the rows from an earlier import of the same plant are not removed
                // before the new ones are read.
                ClearKA(manager.dsKosimProcess.KAProzessTwTsGehalt, name);
                ClearKA(manager.dsKosimProcess.KAProzessSchlammprodBB, name);
                ClearKA(manager.dsKosimProcess.KAProzessSchlammalterBB, name);            

                // These are the yearly mean tables, refilled by the cases in the Jahr region of
                // the switch. Their identifiers end in JAHR, and that suffix is the only thing
                // that sets them apart from the whole-period sections.
                ClearKA(manager.dsKosimProcess.KAProzessMitlMwFrachtenJahr, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlMwKonzJahr, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlTsGehaltBBJahr, name);           
                ClearKA(manager.dsKosimProcess.KAProzessMitlSchlammprodJahrBB, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlSchlammalterJahrBB, name);      

                // These are the whole-period mean tables, refilled by the cases in the Gesamt
                // region. Their identifiers are the yearly texts without the trailing JAHR.
                ClearKA(manager.dsKosimProcess.KAProzessMitlMwFrachten, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlMwKonz, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlTsGehaltBB, name);               
                ClearKA(manager.dsKosimProcess.KAProzessMitlSchlammalterBB, name);
                ClearKA(manager.dsKosimProcess.KAProzessMitlSchlammprodBB, name);         

                // The running-time table and the general table are each refilled by a single case
                // of their own near the end of the switch.
                ClearKA(manager.dsKosimProcess.KAProzessLFZMwFrachten, name);
                ClearKA(manager.dsKosimProcess.KAProzessAllgemein, name);
                // Unlike the calls above, this clears the whole table rather than one plant's
                // rows. Importing results for plant A after plant B therefore drops the messages
                // read for B, while B's rows in the per-plant tables stay.
                manager.dsKosimProcess.KAProzessFehlerMeldungen.Clear();
                // This table is cleared in full as well, so after the import it holds only rows
                // from this file, whichever plant they were read for.
                manager.dsKosimProcess.KAProzessTagesablauf.Clear();

                // Each pass expects the current line to hold a section identifier in its first
                // field; the section reader then consumes the rows of that section.
                while (!csv.EndOfStream)	// bis Dateiende
                {
                    // The identifier is taken from the first field before moving on, so the
                    // section reader starts on the first line after the identifier line.
                    string kennung = csv.ReadString();
                    // Section readers receive the stream positioned on the line after the
                    // identifier, so they must not advance past their own first row.
                    csv.NextLine();// nächste Zeile

                    // Identifiers are compared exactly, so a changed spelling or case in the
                    // result file falls through to the default branch and the section is skipped.
                    switch (kennung)
                    {
                        // The section readers in this switch start on the first row after the
                        // identifier line. A reader may stop either on the next identifier line or
                        // on a line of its own section. The check after the switch tells the two
                        // apart, so a reader does not have to consume the next identifier itself.
                        case "TROCKENWETTERFRACHTEN":
                            {
                                // The plant name is passed along with the stream and the dataset.
                                // ClearKA later removes a plant's rows by comparing their Name
                                // column with this same string, which lets the results of several
                                // plants sit side by side in one table.
                                KAProzessTwFrachten.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            // Every case ends in break, so exactly one reader runs per identifier
                            // and no case falls through into the next.
                            break;
                        // The file may list its sections in any order. Each pass of the loop
                        // matches its identifier on its own, whatever section was read before it.
                        case "TROCKENWETTERKONZENTRATIONEN":
                            {
                                KAProzessTwKonzentrationen.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // This is matched as one whole field, including the abbreviation's period
                        // and every space, so the result file has to write the identifier exactly
                        // as given here.
                        case "TROCKENSUBSTANZGEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN":
                            {
                                KAProzessTwTsGehalt.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // The unaveraged sludge sections and the mean sections further down share
                        // most of their text. Only the whole string decides the case, so a leading
                        // MITTLERE sends the same kind of data to a different reader and table.
                        case "SCHLAMMPRODUKTION IM BELEBUNGSBECKEN":
                            {
                                KAProzessSchlammprodBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // If a section appears twice in one file, its reader runs twice. The
                        // second pass is not preceded by another ClearKA, because clearing happens
                        // only once before the loop.
                        case "SCHLAMMALTER IM BELEBUNGSBECKEN":
                            {
                                KAProzessSchlammalterBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        #region Jahr
                        // This starts the yearly region, where every identifier ends in JAHR. The
                        // switch compares whole strings, so 'MITTLERE MISCHWASSERFRACHTEN JAHR'
                        // reaches this case and never the whole-period case that has the same
                        // words without JAHR.
                        case "MITTLERE MISCHWASSERFRACHTEN JAHR":
                            {
                                KAProzessMitlMwFrachtenJahr.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERE MISCHWASSERKONZENTRATIONEN JAHR":
                            {
                                KAProzessMitlMwKonzJahr.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // This identifier is written with a hyphen in TROCKENSUBSTANZ-GEHALT,
                        // while the dry-weather section above spells it as one word. The spelling
                        // must match the file exactly for the section to be read.
                        case "MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN JAHR":
                            {
                                KAProzessMitlTsGehaltBBJahr.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN JAHR":
                            {
                                KAProzessMitlSchlammprodJahrBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN JAHR":
                            {
                                KAProzessMitlSchlammalterJahrBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        #endregion
                        #region Gesamt
                        // This starts the whole-period region, whose texts equal the yearly ones
                        // minus JAHR. A yearly identifier written without its suffix would
                        // therefore have its rows read into the whole-period tables.
                        case "MITTLERE MISCHWASSERFRACHTEN":
                            {
                                KAProzessMitlMwFrachten.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERE MISCHWASSERKONZENTRATIONEN":
                            {
                                KAProzessMitlMwKonz.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN":
                            {
                                KAProzessMitlTsGehaltBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // Here sludge age comes before sludge production, the reverse of the
                        // yearly region. The order of cases has no effect, since a switch on
                        // strings matches by value.
                        case "MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN":
                            {
                                KAProzessMitlSchlammalterBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        case "MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN":
                            {
                                KAProzessMitlSchlammprodBB.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        #endregion
                        #region LFZ
                        // The running-time loads form a region of their own with a single case.
                        // Their table is cleared by its own ClearKA call before the loop.
                        case "LAUFZEIT MISCHWASSERFRACHTEN":
                            {
                                KAProzessLFZMwFrachten.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        #endregion

                        // The general table is cleared per plant like the result tables above, so
                        // repeated imports of the same plant replace these rows.
                        case "ALLGEMEINES":
                            {
                                KAProzessAllgemein.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // This reader receives the plant name like the others. Its table, however,
                        // was cleared in full before the loop, so after this import it holds only
                        // the messages from this file.
                        case "FEHLERMELDUNGEN UND WARNUNGEN":
                            {
                                KAProzessFehlerMeldungen.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // As with the messages table, this table is fully cleared before the loop
                        // and then refilled only from this file.
                        case "TAGESABLAUF":
                            {
                                KAProzessTagesablauf.Read(csv, manager.dsKosimProcess, manager, name);
                            }
                            break;
                        // An unknown identifier reads nothing; the loop then moves on line by line
                        // until it meets an identifier it knows, so unknown sections do not stop
                        // the import.
                        default:
                            {
                                // unbekannte Kennung ignorieren bis zur nächsten Kennung
                            }
                            // After an unknown identifier the loop has already moved one line on.
                            // The check below and the loop's next pass then test the first field
                            // of each following row as an identifier, so the unknown section's
                            // rows are passed over one at a time until a known identifier comes
                            // up.
                            break;
                    }// switch

                    // logische Prüfung auf Kennzeile vor Einlesen der nächsten Zeile,
                    // um überprüfen zu können ob Header für sicheren Programmdurchlauf 
                    // ausgewertet worden ist
                    if ((!string.IsNullOrEmpty(csv.CurrentLine)) &&
                        (!evdania.Gesim.Core.Const.IsHeader(csv.CurrentLine)))
                    {
                        // wenn CurrentString nicht überprüft würde,
                        // könnte die Kennung einer zweispaltigen Tabelle überlesen werden,
                        // die Basisklassen überlassen den Stream in dieser Position

                        // nächste Zeile
                        csv.NextLine();
                    }
                }// while
            }// using
        }        

        /// <summary>
        /// Removes the rows of the named treatment plant from a result table, so that the results
        /// of the other plants stay.
        /// </summary>
        internal static void ClearKA(System.Data.DataTable table, string name)
        {
            // Select() with no filter returns the rows as a separate array, so removing rows from
            // table.Rows while looping does not disturb the enumeration, as enumerating table.Rows
            // directly would. A Name that is not a string, such as DBNull, gives null from the as
            // cast, so that row is kept unless name itself is null. For example, rows named A, B,
            // A with name A leave only B.
            foreach (System.Data.DataRow row in table.Select())
                if ((row["Name"] as string) == name)
                    table.Rows.Remove(row);
        }

        /// <summary>
        /// liest CSV-Datei ein und copiert die einzelnen Abschnitte in die Tabellen
        /// </summary>
        internal void Read()
        {
            // Holds the simulation type from the most recent system section. Run markers met
            // before any system section are counted under the type that 0 casts to, so the system
            // section has to come first in the file for the counts to be right.
            int simtype = 0;

            // benutzen den default Encoder
            // bis zur Voll-Implementierung
            System.Text.Encoding unicode = System.Text.Encoding.GetEncoding(1252);

            // Project files are read with code page 1252, unlike the UTF-8 result file above.
            Evdania.IO.CSVReader csv = new Evdania.IO.CSVReader(fiFile.FullName, unicode);
            // Dateikennung einlesen (und prüfen)
            if (csv.ReadString().CompareTo(ProcessManager.KENNUNG_CSV) != 0)
            {
                // The error is reported before the reader is closed, and the method returns
                // without reading anything, so the dataset stays as it was.
                ProcessManager.ReaderException(ref manager, null);
                // The reader is closed on this path because the method returns before the loop,
                // and the end of the loop is the only other place Read closes it.
                csv.Close();
                csv = null;
                // This returns before the file name is handed to Rechenlaufdaten, which happens
                // only after the loop has run to the end of the file.
                return;
            }
            // Abschnitt einlesen
            while (csv.NextLine())
            {
                // The loop reads one identifier per line; each section reader consumes its own
                // rows and leaves the stream on the last line of its section, which the next
                // NextLine skips past.
                string kennung = csv.ReadString();
                // A run marker only increments a counter for the current simulation type; the
                // run's data sections that follow are read by the branches below like any other
                // section.
                if (kennung == manager.rm.GetString("CSVKennungRechenlauf"))
                {
                    // Anzahl der Rechenläufe
                    switch ((Simulationstyp)simtype)
                    {
                        // Each run marker raises the counter for the type read from the latest
                        // system section. For example, a system section returning the value of
                        // KOSIM_BEMESSUNG followed by three run markers leaves countRLBem three
                        // higher than before. Read only increments these counters and never resets
                        // them, so reading a second file through the same manager adds to the
                        // earlier counts.
                        case Simulationstyp.KOSIM_BEMESSUNG:
                            {
                                manager.countRLBem++;
                                break;
                            }
                        // This counts the same way for KOSIM_NACHWEIS. A later system section with
                        // another type sends the run markers after it to that type's counter
                        // instead.
                        case Simulationstyp.KOSIM_NACHWEIS:
                            {
                                manager.countRLNw++;
                                break;
                            }
                        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                            {
                                manager.countRLFZB++;
                                break;
                            }
                        // This counts the run only. The Chromosom, Restriktion, Individuum and
                        // OptimierungStatus sections that follow the marker are read by their own
                        // branches further down.
                        case Simulationstyp.KOSIM_OPTIMIERUNG:
                            {
                                manager.countRLOptimierung++;
                                break;
                            }
                        case Simulationstyp.KOSIM_SENSITIVITAET:
                            {
                                manager.countRLSensitivitaet++;
                                break;
                            }
                        // A simtype that matches none of the five cases counts no run. The
                        // sections that follow the marker are still read by the branches below.
                        default: { } break;
                    }
                }
                else if (kennung == manager.rm.GetString("CSVKennungKosimSystem"))
                {
                    //Konstant
                    simtype = KosimSystem.Read(ref csv,ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungStoffgroessen"))
                {
                    //Konstant
                    Stoffgroessen.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFirmendaten"))
                {
                    //Konstant
                    Firmendaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungProjektdaten"))
                {
                    //Konstant
                    Projektdaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRechenlaufdaten"))
                {
                    //Konstant
                    Rechenlaufdaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSimulationsgrunddaten"))
                {
                    //Konstant
                    Simulationsgrunddaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinstau"))
                {
                    //Konstant
                    Einstau.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheBestand"))
                {
                    //Teilgebiete
                    FlaecheBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessJahr"))
                {
                    //Teilgebiete
                    FlaecheProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGJahr"))
                {
                    //Teilgebiete
                    FlaecheProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessLFZ"))
                {
                    //Teilgebiete
                    FlaecheProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGLFZ"))
                {
                    //Teilgebiete
                    FlaecheProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessMJW"))
                {
                    //Teilgebiete
                    FlaecheProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGMJW"))
                {
                    //Teilgebiete
                    FlaecheProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalBestand"))
                {
                    //Teilgebiete
                    BilanzGlobalBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessJahr"))
                {
                    //Teilgebiete
                    BilanzGlobalProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessMJW"))
                {
                    //Teilgebiete
                    BilanzGlobalProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessLFZ"))
                {
                    //Teilgebiete
                    BilanzGlobalProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussBefestigtBestand"))
                {
                    //Teilgebiete / Abfluss
                    ParametersatzAbflussBefestigtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussUnbefestigtBestand"))
                {
                    //Teilgebiete / Abfluss
                    ParametersatzAbflussUnbefestigtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussNatuerlichBestand"))
                {
                    //Teilgebiete / Abfluss
                    ParametersatzAbflussNatuerlichBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungStoffRW"))
                {
                    //Teilgebiete  / Belastung
                    StoffRW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessLFZ"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGLFZ"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessJahr"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGJahr"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessMJW"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGMJW"))
                {
                    //Teilgebiete  / Belastung
                    NiederschlagProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeBestand"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessJahr"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGJahr"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessMJW"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGMJW"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessLFZ"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGLFZ"))
                {
                    //Teilgebiete / Abflussspende
                    ParametersatzTWAbflussspendeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleBestand"))
                {
                    //Elemente
                    EinleitstelleBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessJahr"))
                {
                    //Elemente
                    EinleitstelleProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGJahr"))
                {
                    //Elemente
                    EinleitstelleProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessMJW"))
                {
                    //Elemente
                    EinleitstelleProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGMJW"))
                {
                    //Elemente
                    EinleitstelleProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessLFZ"))
                {
                    //Elemente
                    EinleitstelleProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGLFZ"))
                {
                    //Elemente
                    EinleitstelleProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterBestand"))
                {
                    //Elemente
                    EinzeleinleiterBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterBestandSG"))
                {
                    //Elemente
                    EinzeleinleiterBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessJahr"))
                {
                    //Elemente
                    EinzeleinleiterProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGJahr"))
                {
                    //Elemente
                    EinzeleinleiterProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessMJW"))
                {
                    //Elemente
                    EinzeleinleiterProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGMJW"))
                {
                    //Elemente
                    EinzeleinleiterProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessLFZ"))
                {
                    //Elemente
                    EinzeleinleiterProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGLFZ"))
                {
                    //Elemente
                    EinzeleinleiterProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungEinstau"))
                {
                    //Elemente
                    Einstau.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietBestand"))
                {
                    //Elemente
                    GebietBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietBestandSG"))
                {
                    //Elemente
                    GebietBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessJahr"))
                {
                    //Elemente
                    GebietProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGJahr"))
                {
                    //Elemente
                    GebietProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessMJW"))
                {
                    //Elemente
                    GebietProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGMJW"))
                {
                    //Elemente
                    GebietProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessLFZ"))
                {
                    //Elemente
                    GebietProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGLFZ"))
                {
                    //Elemente
                    GebietProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietBestand"))
                {
                    //Elemente
                    AussengebietBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietBestandSG"))
                {
                    //Elemente
                    AussengebietBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessJahr"))
                {
                    //Elemente
                    AussengebietProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGJahr"))
                {
                    //Elemente
                    AussengebietProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessMJW"))
                {
                    //Elemente
                    AussengebietProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGMJW"))
                {
                    //Elemente
                    AussengebietProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessLFZ"))
                {
                    //Elemente
                    AussengebietProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGLFZ"))
                {
                    //Elemente
                    AussengebietProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageBestand"))
                {
                    //Elemente
                    KlaeranlageBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageBestandSG"))
                {
                    //Elemente
                    KlaeranlageBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessJahr"))
                {
                    //Elemente
                    KlaeranlageProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGJahr"))
                {
                    //Elemente
                    KlaeranlageProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessMJW"))
                {
                    //Elemente
                    KlaeranlageProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGMJW"))
                {
                    //Elemente
                    KlaeranlageProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessLFZ"))
                {
                    //Elemente
                    KlaeranlageProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGLFZ"))
                {
                    //Elemente
                    KlaeranlageProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBBestand"))
                {
                    //Elemente
                    MischwasserbauwerkBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBBestandSG"))
                {
                    //Elemente
                    MischwasserbauwerkBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessJahr"))
                {
                    //Elemente
                    MischwasserbauwerkProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGJahr"))
                {
                    //Elemente
                    MischwasserbauwerkProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessMJW"))
                {
                    //Elemente
                    MischwasserbauwerkProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGMJW"))
                {
                    //Elemente
                    MischwasserbauwerkProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessLFZ"))
                {
                    //Elemente
                    MischwasserbauwerkProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGLFZ"))
                {
                    //Elemente
                    MischwasserbauwerkProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeBestand"))
                {
                    //Elemente
                    MuldeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessJahr"))
                {
                    //Elemente
                    MuldeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGJahr"))
                {
                    //Elemente
                    MuldeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessMJW"))
                {
                    //Elemente
                    MuldeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGMJW"))
                {
                    //Elemente
                    MuldeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessLFZ"))
                {
                    //Elemente
                    MuldeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGLFZ"))
                {
                    //Elemente
                    MuldeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeBestand"))
                {
                    //Elemente
                    PumpeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessJahr"))
                {
                    //Elemente
                    PumpeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGJahr"))
                {
                    //Elemente
                    PumpeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessMJW"))
                {
                    //Elemente
                    PumpeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGMJW"))
                {
                    //Elemente
                    PumpeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessLFZ"))
                {
                    //Elemente
                    PumpeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGLFZ"))
                {
                    //Elemente
                    PumpeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBBestand"))
                {
                    //Elemente
                    RegenwasserbehandlungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessJahr"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGJahr"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager, null);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessMJW"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGMJW"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessLFZ"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGLFZ"))
                {
                    //Elemente
                    RegenwasserbehandlungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNBestand"))
                {
                    //Elemente
                    RegenwassernutzungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessJahr"))
                {
                    //Elemente
                    RegenwassernutzungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGJahr"))
                {
                    //Elemente
                    RegenwassernutzungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessMJW"))
                {
                    //Elemente
                    RegenwassernutzungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGMJW"))
                {
                    //Elemente
                    RegenwassernutzungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessLFZ"))
                {
                    //Elemente
                    RegenwassernutzungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGLFZ"))
                {
                    //Elemente
                    RegenwassernutzungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBBestand"))
                {
                    //Elemente
                    RegenrueckhaltebeckenBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessJahr"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGJahr"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessMJW"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGMJW"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessLFZ"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGLFZ"))
                {
                    //Elemente
                    RegenrueckhaltebeckenProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRegenschreiberBestand"))
                {
                    //Elemente
                    RegenschreiberBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleBestand"))
                {
                    //Elemente
                    RigoleBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessJahr"))
                {
                    //Elemente
                    RigoleProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGJahr"))
                {
                    //Elemente
                    RigoleProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessMJW"))
                {
                    //Elemente
                    RigoleProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGMJW"))
                {
                    //Elemente
                    RigoleProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessLFZ"))
                {
                    //Elemente
                    RigoleProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGLFZ"))
                {
                    //Elemente
                    RigoleProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtBestand"))
                {
                    //Elemente
                    SchachtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessJahr"))
                {
                    //Elemente
                    SchachtProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGJahr"))
                {
                    //Elemente
                    SchachtProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessMJW"))
                {
                    //Elemente
                    SchachtProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGMJW"))
                {
                    //Elemente
                    SchachtProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessLFZ"))
                {
                    //Elemente
                    SchachtProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGLFZ"))
                {
                    //Elemente
                    SchachtProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportBestand"))
                {
                    //Elemente
                    TransportBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessJahr"))
                {
                    //Elemente
                    TransportProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGJahr"))
                {
                    //Elemente
                    TransportProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessMJW"))
                {
                    //Elemente
                    TransportProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGMJW"))
                {
                    //Elemente
                    TransportProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessLFZ"))
                {
                    //Elemente
                    TransportProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGLFZ"))
                {
                    //Elemente
                    TransportProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerdunstungBestand"))
                {
                    //Elemente
                    VerdunstungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungBestand"))
                {
                    //Elemente
                    VerzweigungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessJahr"))
                {
                    //Elemente
                    VerzweigungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGJahr"))
                {
                    //Elemente
                    VerzweigungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessMJW"))
                {
                    //Elemente
                    VerzweigungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGMJW"))
                {
                    //Elemente
                    VerzweigungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessLFZ"))
                {
                    //Elemente
                    VerzweigungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGLFZ"))
                {
                    //Elemente
                    VerzweigungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungChromosomKonstant"))
                {
                    //Optimierung
                    ChromosomKonstant.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungChromosomBestand"))
                {
                    //Optimierung
                    ChromosomBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungChromosomProzess"))
                {
                    //Optimierung
                    ChromosomProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRestriktionKonstant"))
                {
                    //Optimierung
                    RestriktionKonstant.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungRestriktionProzess"))
                {
                    //Optimierung
                    RestriktionProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungIndividuumProzess"))
                {
                    //Optimierung
                    IndividuumProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else if (kennung == manager.rm.GetString("CSVKennungOptimierungStatus"))
                {
                    //Optimierung
                    OptimierungStatus.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }

            }
            // Reached only after NextLine has returned false, that is, at the end of the file.
            csv.Close();
            // This clears only the local reader declared in Read, which hides the csv field. The
            // shared field used by the step-wise readers is a different variable and Read leaves
            // it untouched.
            csv = null;
            // Removes the last five characters, the length of ".ktsc"; for example, "Projekt.ktsc"
            // becomes "Projekt". A name shorter than five characters would make Remove throw.
            Rechenlaufdaten.SetFileName(fiFile.Name.Remove(fiFile.Name.Length - 5, 5), manager.dsKosimProcess);        
        }

        /// <summary>
        /// überprüft den Header der zu lesenden Datei
        /// </summary>
        /// <returns>true wenn der Header korrekt ist</returns>
        internal bool ReadDateikennung()
        {
            // benutzen den default Encoder
            // bis zur Voll-Implementierung
            System.Text.Encoding unicode = System.Text.Encoding.GetEncoding(1252);

            // Opens the shared reader that the following calls continue from; it is not closed
            // here on success, so the caller has to go on with ReadSystem.
            csv = new Evdania.IO.CSVReader(fiFile.FullName, unicode);

            // Dateikennung einlesen (und prüfen)
            if (csv.ReadString().CompareTo(ProcessManager.KENNUNG_CSV) != 0)
            {
                // The file identifier is checked first, so a file of another type is reported
                // before any section is read.
                ProcessManager.ReaderException(ref manager, null);
                // On this path the reader in the csv field is left open, whereas Read closes its
                // own reader before returning from the same check.
                return false;
            }

            // hole die erste Zeile
            if (csv.NextLine() == false)
            {
                // A file that holds only the identifier line is treated as a read error too.
                ProcessManager.ReaderException(ref manager, null);
                // Together with the check above, a true result needs at least two lines. The
                // NextLine here moves onto the second line, which Write fills with VERSION and the
                // version numbers. ReadSystem calls NextLine again before reading, so that line is
                // never read as an identifier in the step-wise path.
                return false;
            }
            // On success the stream is positioned on the first line after the file identifier.
            return true;
        }

        /// <summary>
        /// liest den Typ Kosim-System ein
        /// </summary>
        /// <param name="simtype">Simtype aus KosomSystem</param>
        /// <returns>Kennung Rechenlauf oder null wenn Dateiende erreicht</returns>
        internal string ReadSystem(ref int simtype)
        {
            // Stays null if the file ends before any section other than the system section is
            // found.
            string kennung = null;

            // Abschnitt einlesen
            while (csv.NextLine())
            {
                // Several system sections in a row are all read; simtype keeps the value of the
                // last one.
                kennung = csv.ReadString();
                // The identifier comes from the resource manager, so it must match the text
                // written into the file for the current resource set.
                if (kennung == manager.rm.GetString("CSVKennungKosimSystem"))
                {
                    // Konstant
                    simtype = KosimSystem.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                }
                else
                {
                    // Returns with the stream still on this line, so the caller passes the
                    // identifier on to ReadKonstant without rereading it.
                    return kennung;
                }
            }
            // The shared reader is closed at the end of the file; further reads on it are not
            // expected after a null return.
            csv.Close();
            // For example, take a file that holds only the file identifier, the version line and
            // one system section. ReadSystem reads the system section, the next NextLine fails,
            // and the method closes the reader and returns null with simtype set from that
            // section. The reader is already closed at this point, so no further step should be
            // called.
            return null;
        }        

        /// <summary>
        /// liest die Konstanten ein bis zum nächsten Rechenlauf oder Dateiende
        /// </summary>
        /// <param name="kennung">erste Kennung aus vorigem Teil</param>
        /// <returns>Kennung des nächsten Bestandteils oder null wenn Dateiende erreicht</returns>
        internal string ReadKonstant(string kennung)
        {
            // Each branch reads one constant section, moves to the next line and returns that
            // line's identifier, so the caller calls this method repeatedly until it gets back an
            // identifier it does not handle here, or null.
            if (kennung == manager.rm.GetString("CSVKennungStoffgroessen"))
            {
                //Konstant
                Stoffgroessen.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // A false result means the file ended right after the section; the reader is
                // closed and null tells the caller there is nothing more.
                if (csv.NextLine())
                {
                    // The identifier is taken from the line after the one where Stoffgroessen.Read
                    // left the stream. The section reader therefore has to stop on its own last
                    // row for the next identifier to be found here.
                    kennung = csv.ReadString();
                    // The returned identifier is the argument the next ReadKonstant or
                    // ReadRechenlauf call expects, and the stream still stands on that line.
                    return kennung;
                }
                else
                {
                    // Closing here ends the shared stream, and the null result is the only signal
                    // the caller receives that it was closed.
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungZeitreihe"))
            {
                //alte Zeitreihen
                if (csv.NextLine())
                {
                    // Time series sections are not read into the dataset; only the identifier line
                    // is passed over and the next identifier is returned.
                    kennung = csv.ReadString();
                    // If a time series section has rows after its identifier, the value returned
                    // here is the first field of its first row rather than a section identifier.
                    // Passed back in, that value matches no branch, so the trailing loop below
                    // steps one more line per call until a handled identifier comes up.
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungFirmendaten"))
            {
                // This is read like the other constant sections: the reader consumes its rows,
                // then a single NextLine moves onto the line whose first field becomes the next
                // identifier.
                Firmendaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungProjektdaten"))
            {
                //Konstant
                Projektdaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // The stream handling is the same as in every constant branch; only the dataset
                // content written by Projektdaten differs.
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungRechenlaufdaten"))
            {
                //Konstant
                Rechenlaufdaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // The run data gets the file name without its ".ktsc" extension, the same
                // five-character cut as in Read; for example, "Netz.ktsc" becomes "Netz".
                Rechenlaufdaten.SetFileName(fiFile.Name.Remove(fiFile.Name.Length - 5, 5), manager.dsKosimProcess);

                // The file name is set before stepping on, so it is already in the dataset even
                // when the file ends right after this section and null is returned.
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungSimulationsgrunddaten"))
            {
                //Konstant
                Simulationsgrunddaten.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    // If this section is followed by a run marker, the marker is returned here.
                    // Passed back into ReadKonstant, it would fall to the trailing loop and be
                    // passed over, so a marker has to go to ReadRechenlauf instead.
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungPGanglinie"))
            {
                //Konstant
                PGanglinie.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // Only this step-wise path reads this section. Read has no branch for its
                // identifier and passes over it like any unknown line.
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungChromosomKonstant"))
            {
                //Konstant
                ChromosomKonstant.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // ChromosomKonstant and RestriktionKonstant are read both here and in Read, but
                // ReadRechenlauf has no branch for them. In the step-wise path they are therefore
                // read only if they come before the first run marker.
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            else if (kennung == manager.rm.GetString("CSVKennungRestriktionKonstant"))
            {
                //Konstant
                RestriktionKonstant.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                // This is the last constant branch; any identifier not matched up to here goes to
                // the trailing loop below.
                if (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    return kennung;
                }
                else
                {
                    csv.Close();
                    return null;
                }
            }
            
            // An identifier not handled above, including a run marker, is not read; this returns
            // the identifier of the next line, so the line holding the unhandled identifier is
            // passed over.
            while (csv.NextLine())
            {
                // For example, given a run marker that was not handed to ReadRechenlauf, this
                // returns the first field of the line after the marker, so the marker itself is no
                // longer the current line when the method returns.
                kennung = csv.ReadString();
                // The return ends the loop on its first pass, so the while acts as an if that also
                // covers the end of the file.
                return kennung;
            }
            // This is reached only when no line follows; the shared reader is closed here just as
            // in the branches above.
            csv.Close();
            return null;
        }

        /// <summary>
        /// liest einen Rechenlauf ein
        /// </summary>
        /// <param name="kennung">erste Kennung aus vorigem Teil</param>
        /// <returns>Kennung des nächsten Bestandteils oder null wenn Dateiende erreicht</returns>
        internal string ReadRechenlauf(string kennung)
        {
            // Only a run marker starts reading; any other identifier returns null at once without
            // moving the stream.
            if (kennung == manager.rm.GetString("CSVKennungRechenlauf"))
            {
                // Abschnitt einlesen
                while (csv.NextLine())
                {
                    // Every line inside a run is tested in turn, and one that matches no branch is
                    // passed over by the next NextLine, which also steps over stray rows between
                    // sections. Constant sections such as Stoffgroessen or Firmendaten have no
                    // branch here, so if they appear after a run marker this path passes over
                    // them.
                    kennung = csv.ReadString();
                    // The next run marker ends this run; it is returned with the stream on its
                    // line so the caller can pass it straight back in for the following run.
                    if (kennung == manager.rm.GetString("CSVKennungRechenlauf"))
                    {
                        // No NextLine runs before returning, so the next ReadRechenlauf call
                        // begins by moving onto the first line of the following run.
                        return kennung;
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinstau"))
                    {
                        //Konstant
                        Einstau.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheBestand"))
                    {
                        //Teilgebiete
                        FlaecheBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessJahr"))
                    {
                        //Teilgebiete
                        FlaecheProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGJahr"))
                    {
                        //Teilgebiete
                        FlaecheProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessLFZ"))
                    {
                        //Teilgebiete
                        FlaecheProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGLFZ"))
                    {
                        //Teilgebiete
                        FlaecheProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessMJW"))
                    {
                        //Teilgebiete
                        FlaecheProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungFlaecheProzessSGMJW"))
                    {
                        //Teilgebiete
                        FlaecheProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalBestand"))
                    {
                        //Teilgebiete
                        BilanzGlobalBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessJahr"))
                    {
                        //Teilgebiete
                        BilanzGlobalProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessMJW"))
                    {
                        //Teilgebiete
                        BilanzGlobalProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessLFZ"))
                    {
                        //Teilgebiete
                        BilanzGlobalProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussBefestigtBestand"))
                    {
                        //Teilgebiete / Abfluss
                        ParametersatzAbflussBefestigtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussUnbefestigtBestand"))
                    {
                        //Teilgebiete / Abfluss
                        ParametersatzAbflussUnbefestigtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzAbflussNatuerlichBestand"))
                    {
                        //Teilgebiete / Abfluss
                        ParametersatzAbflussNatuerlichBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungStoffRW"))
                    {
                        //Teilgebiete  / Belastung
                        StoffRW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessLFZ"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGLFZ"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessJahr"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGJahr"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessMJW"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungNiederschlagProzessSGMJW"))
                    {
                        //Teilgebiete  / Belastung
                        NiederschlagProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeBestand"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessJahr"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGJahr"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessMJW"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGMJW"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessLFZ"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungParametersatzTWAbflussspendeProzessSGLFZ"))
                    {
                        //Teilgebiete / Abflussspende
                        ParametersatzTWAbflussspendeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleBestand"))
                    {
                        //Elemente
                        EinleitstelleBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessJahr"))
                    {
                        //Elemente
                        EinleitstelleProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGJahr"))
                    {
                        //Elemente
                        EinleitstelleProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessMJW"))
                    {
                        //Elemente
                        EinleitstelleProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGMJW"))
                    {
                        //Elemente
                        EinleitstelleProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessLFZ"))
                    {
                        //Elemente
                        EinleitstelleProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinleitstelleProzessSGLFZ"))
                    {
                        //Elemente
                        EinleitstelleProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterBestand"))
                    {
                        //Elemente
                        EinzeleinleiterBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterBestandSG"))
                    {
                        //Elemente
                        EinzeleinleiterBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessJahr"))
                    {
                        //Elemente
                        EinzeleinleiterProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGJahr"))
                    {
                        //Elemente
                        EinzeleinleiterProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessMJW"))
                    {
                        //Elemente
                        EinzeleinleiterProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGMJW"))
                    {
                        //Elemente
                        EinzeleinleiterProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessLFZ"))
                    {
                        //Elemente
                        EinzeleinleiterProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungEinzeleinleiterProzessSGLFZ"))
                    {
                        //Elemente
                        EinzeleinleiterProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalBestand"))
                    {
                        //Element-Variationen
                        BilanzGlobalBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessJahr"))
                    {
                        //Element-Variationen
                        BilanzGlobalProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessMJW"))
                    {
                        //Element-Variationen
                        BilanzGlobalProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungBilanzGlobalProzessLFZ"))
                    {
                        //Element-Variationen
                        BilanzGlobalProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietBestand"))
                    {
                        //Elemente
                        GebietBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietBestandSG"))
                    {
                        //Elemente
                        GebietBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessJahr"))
                    {
                        //Elemente
                        GebietProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGJahr"))
                    {
                        //Elemente
                        GebietProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessMJW"))
                    {
                        //Elemente
                        GebietProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGMJW"))
                    {
                        //Elemente
                        GebietProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessLFZ"))
                    {
                        //Elemente
                        GebietProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungGebietProzessSGLFZ"))
                    {
                        //Elemente
                        GebietProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietBestand"))
                    {
                        //Elemente
                        AussengebietBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietBestandSG"))
                    {
                        //Elemente
                        AussengebietBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessJahr"))
                    {
                        //Elemente
                        AussengebietProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGJahr"))
                    {
                        //Elemente
                        AussengebietProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessMJW"))
                    {
                        //Elemente
                        AussengebietProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGMJW"))
                    {
                        //Elemente
                        AussengebietProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessLFZ"))
                    {
                        //Elemente
                        AussengebietProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungAussengebietProzessSGLFZ"))
                    {
                        //Elemente
                        AussengebietProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageBestand"))
                    {
                        //Elemente
                        KlaeranlageBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageBestandSG"))
                    {
                        //Elemente
                        KlaeranlageBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessJahr"))
                    {
                        //Elemente
                        KlaeranlageProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGJahr"))
                    {
                        //Elemente
                        KlaeranlageProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessMJW"))
                    {
                        //Elemente
                        KlaeranlageProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGMJW"))
                    {
                        //Elemente
                        KlaeranlageProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessLFZ"))
                    {
                        //Elemente
                        KlaeranlageProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungKlaeranlageProzessSGLFZ"))
                    {
                        //Elemente
                        KlaeranlageProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBBestand"))
                    {
                        //Elemente
                        MischwasserbauwerkBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBBestandSG"))
                    {
                        //Elemente
                        MischwasserbauwerkBestand.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessJahr"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGJahr"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessMJW"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGMJW"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessLFZ"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMWBProzessSGLFZ"))
                    {
                        //Elemente
                        MischwasserbauwerkProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeBestand"))
                    {
                        //Elemente
                        MuldeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessJahr"))
                    {
                        // This is the same reader call as in Read, so the section yields the same
                        // rows whether the file is loaded in one pass or step by step.
                        MuldeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGJahr"))
                    {
                        //Elemente
                        MuldeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessMJW"))
                    {
                        //Elemente
                        MuldeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGMJW"))
                    {
                        //Elemente
                        MuldeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessLFZ"))
                    {
                        //Elemente
                        MuldeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungMuldeProzessSGLFZ"))
                    {
                        //Elemente
                        MuldeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeBestand"))
                    {
                        //Elemente
                        PumpeBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessJahr"))
                    {
                        //Elemente
                        PumpeProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGJahr"))
                    {
                        //Elemente
                        PumpeProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessMJW"))
                    {
                        //Elemente
                        PumpeProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGMJW"))
                    {
                        //Elemente
                        PumpeProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessLFZ"))
                    {
                        //Elemente
                        PumpeProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungPumpeProzessSGLFZ"))
                    {
                        //Elemente
                        PumpeProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBBestand"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessJahr"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGJahr"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessMJW"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGMJW"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessLFZ"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRRBProzessSGLFZ"))
                    {
                        //Elemente
                        RegenrueckhaltebeckenProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRegenschreiberBestand"))
                    {
                        //Elemente
                        RegenschreiberBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBBestand"))
                    {
                        //Elemente
                        RegenwasserbehandlungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessJahr"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGJahr"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager, null);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessMJW"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGMJW"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessLFZ"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWBProzessSGLFZ"))
                    {
                        //Elemente
                        RegenwasserbehandlungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNBestand"))
                    {
                        //Elemente
                        RegenwassernutzungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessJahr"))
                    {
                        //Elemente
                        RegenwassernutzungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGJahr"))
                    {
                        //Elemente
                        RegenwassernutzungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessMJW"))
                    {
                        //Elemente
                        RegenwassernutzungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGMJW"))
                    {
                        //Elemente
                        RegenwassernutzungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessLFZ"))
                    {
                        //Elemente
                        RegenwassernutzungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRWNProzessSGLFZ"))
                    {
                        //Elemente
                        RegenwassernutzungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleBestand"))
                    {
                        //Elemente
                        RigoleBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessJahr"))
                    {
                        //Elemente
                        RigoleProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGJahr"))
                    {
                        //Elemente
                        RigoleProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessMJW"))
                    {
                        //Elemente
                        RigoleProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGMJW"))
                    {
                        //Elemente
                        RigoleProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessLFZ"))
                    {
                        //Elemente
                        RigoleProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRigoleProzessSGLFZ"))
                    {
                        //Elemente
                        RigoleProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtBestand"))
                    {
                        //Elemente
                        SchachtBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessJahr"))
                    {
                        //Elemente
                        SchachtProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGJahr"))
                    {
                        //Elemente
                        SchachtProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessMJW"))
                    {
                        //Elemente
                        SchachtProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGMJW"))
                    {
                        //Elemente
                        SchachtProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessLFZ"))
                    {
                        //Elemente
                        SchachtProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungSchachtProzessSGLFZ"))
                    {
                        //Elemente
                        SchachtProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportBestand"))
                    {
                        //Elemente
                        TransportBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessJahr"))
                    {
                        //Elemente
                        TransportProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGJahr"))
                    {
                        //Elemente
                        TransportProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessMJW"))
                    {
                        //Elemente
                        TransportProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGMJW"))
                    {
                        //Elemente
                        TransportProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessLFZ"))
                    {
                        //Elemente
                        TransportProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungTransportProzessSGLFZ"))
                    {
                        //Elemente
                        TransportProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerdunstungBestand"))
                    {
                        //Elemente
                        VerdunstungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungBestand"))
                    {
                        //Elemente
                        VerzweigungBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessJahr"))
                    {
                        //Elemente
                        VerzweigungProzessJahr.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGJahr"))
                    {
                        //Elemente
                        VerzweigungProzessJahr.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessMJW"))
                    {
                        //Elemente
                        VerzweigungProzessMJW.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGMJW"))
                    {
                        //Elemente
                        VerzweigungProzessMJW.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessLFZ"))
                    {
                        //Elemente
                        VerzweigungProzessLFZ.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungVerzweigungProzessSGLFZ"))
                    {
                        //Elemente
                        VerzweigungProzessLFZ.ReadSG(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungChromosomBestand"))
                    {
                        //Optimierung
                        ChromosomBestand.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungChromosomProzess"))
                    {
                        //Optimierung
                        ChromosomProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungRestriktionProzess"))
                    {
                        //Optimierung
                        RestriktionProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungIndividuumProzess"))
                    {
                        //Optimierung
                        IndividuumProzess.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                    else if (kennung == manager.rm.GetString("CSVKennungOptimierungStatus"))
                    {
                        //Optimierung
                        OptimierungStatus.Read(ref csv, ref manager.dsKosimProcess, ref manager);
                    }
                }
                // Reaching the end of the file closes the shared reader; the null result marks the
                // last run.
                csv.Close();
                // This is reached only when NextLine fails, so it marks the end of the file and
                // not an unknown section.
                return null;
            }            
            // Null here means the given identifier was not a run marker, which a caller cannot
            // tell apart from the end of the file by the return value alone.
            return null;
        }

        /// <summary>
        /// schreibt System-Abschnitt
        /// </summary>
        /// <param name="manager">Projectmanagerobjekt</param>
        internal void Write(ref ProcessManager manager)
        {
            // benutzen den default Encoder
            // bis zur Voll-Implementierung
            System.Text.Encoding unicode = System.Text.Encoding.GetEncoding(1252);

            // Written with code page 1252, matching the encoding Read and ReadDateikennung use, so
            // the file can be read back by them.
            Evdania.IO.CSVWriter csv = new Evdania.IO.CSVWriter(fiFile.FullName, unicode);

            //Datei-Header
            csv.Write(ProcessManager.KENNUNG_CSV);
            // The file identifier line comes first because ReadDateikennung and Read check it
            // before anything else.
            csv.NextLine();

            //Versionsinformation
            csv.WriteString("VERSION");
            // The version line holds the text followed by the major, minor and build numbers as
            // separate fields.
            csv.WriteString(manager.VersionText);
            // The three numbers follow the text in a fixed order: major, minor, build. No read
            // method in this class parses them. Read tests the line's first field, VERSION, as an
            // identifier and matches it against its branches, while the step-wise path steps over
            // this line entirely.
            csv.WriteInt32(manager.VersionMajor);
            csv.WriteInt32(manager.VersionMinor);
            csv.WriteInt32(manager.VersionBuild);
            // The system section follows the version line; readers find it as the next identifier
            // after the header.
            csv.NextLine();

            //Eigentlicher Inhalt
            Data.Process.KosimSystem.Write(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);

            // Area sections are written after the system section, so that on reading the
            // simulation type is already known when the later sections are read.
            Data.Process.FlaecheBestand.Write(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);                        
            // Each section writer receives withHeader, so the header setting applies to every
            // section in the same way. The existing-state, LFZ and MJW area sections are written
            // in this sequence.
            Data.Process.FlaecheProzessLFZ.Write(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);
            Data.Process.FlaecheProzessMJW.Write(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);
            // The SG variants are written after their non-SG counterparts.
            Data.Process.FlaecheProzessLFZ.WriteSG(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);            
            // Every write call appends to the same writer in order, so the order of these calls is
            // the order of sections in the file, and a reader meets them in that sequence.
            Data.Process.FlaecheProzessMJW.WriteSG(ref csv, ref manager.dsKosimProcess, ref manager, withHeader);

            // Closing the writer finishes the file; nothing is written after this call.
            csv.Close();    
        }
    }
}
