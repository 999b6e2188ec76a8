/*
 * Reads a KOSIM 6 transfer file (read as CSV in ISO-8859-1) into a set of reader classes that are
 * called statically, then writes their contents into the dataset of an InventoryManager. The
 * one-argument constructor detects the format version from the first field of the file. Import
 * first resets every reader class, then makes two passes over the file: one for the Stoffgroessen
 * and one for all other sections. ExportTableData works only from what the last Import left in
 * those classes: it builds rows and tables, then runs the cross-reference steps and the renaming.
 * The static search helpers map a Bezeichnung to a row id over several tables in a fixed order,
 * where the first hit wins and 0 means not found.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Import;

namespace Evdania.Kosim.Data.Import
{
    public class ImportKosim6Manager
    {
        #region Constant & Fields
        /// <summary>
        /// Konstanten werden in der CSV-Übergabedatei als Buchstabe für die
        /// CHECKB-Spalte verwendet.  
        /// </summary>
        private const string LZK = "[nicht belegt]";
        private const string ZKKLAER = "[Zulauf Kläranlage]";
        private const string ZKFG = "[Fliessgewaesser]";
        private const string cZKGRUND = "[Grundwasser]";
        private const string ZKUNMOEG = "[nicht möglich]";
        private const string ZKLEER = "";
        /// <summary>
        /// The four identifiers below are compared with the first field of the file in the
        /// one-argument constructor. A field that matches none of them leaves format at
        /// NichtDefiniert.
        /// </summary>
        private const string DATEIKENNUNG_60 = "EVDANIA KOSIM 6.0 SYSTEM";
        private const string DATEIKENNUNG_61 = "EVDANIA KOSIM 6.1 SYSTEM";
        private const string DATEIKENNUNG_62 = "EVDANIA KOSIM 6.2 SYSTEM";
        private const string DATEIKENNUNG_63 = "EVDANIA KOSIM 6.3 SYSTEM";
        
        /// <summary>
        /// Referenz auf das FileInfo-Objekt der Import-Datei
        /// </summary>
        private System.IO.FileInfo fiImportFile;
        /// <summary>
        /// Set only by the constructors and exposed read-only through Format. It keeps
        /// NichtDefiniert when the one-argument constructor finds no known identifier.
        /// </summary>
        private ImportFormat format = ImportFormat.NichtDefiniert;

        /// <summary>
        /// Referenz auf den Inventarmanager der die Klasse instanziert
        /// </summary>
        public InventoryManager manager;

        /// <summary>
        /// Referenz auf den Leser der .csv-Datei
        /// </summary>
        private CSVReader csv;

        /// <summary>
        /// Static, so every instance shares it and each constructor replaces it through Init.
        /// Import looks up each section identifier in it.
        /// </summary>
        internal static ResourceManager rm;

        /// <summary>
        /// Static and set only in Init, so ReaderException needs at least one constructed instance
        /// before it can find its message texts.
        /// </summary>
        internal static ResourceManager rmStr;

        //Ganglinienausgabe nicht machen, da Rechenzeit überhand nimmt.
        internal static bool bGanglinienausgabe;
        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="importFile"></param>
        public ImportKosim6Manager(string importFile, ImportFormat format)
        {
            //Resourcen zuerst, bevor bei der Formatbestimmung Fehlermeldungen rausgehen
            Init();
            //Übergabeparameter problematisch, da Datei schon wegen 
            //Resourcenverwendung (bei Exceptions) gebraucht wird
            fiImportFile = new System.IO.FileInfo(importFile);
            // The format is stored as given and the file is not opened here. Creating a FileInfo
            // does not check that the path exists, so a missing or unreadable file shows up only
            // when Import opens it.
            this.format = format;
        }

        /// <summary>
        /// Konstruktor, der Formatversion aus der .csv-Datei für den Import bestimmt
        /// </summary>
        /// <param name="importFile"></param>
        public ImportKosim6Manager(string importFile)
        {
            //Resourcen zuerst, bevor bei der Formatbestimmung Fehlermeldungen rausgehen
            Init();
            // The FileInfo is kept so that Import can reopen the same file by FullName, once for
            // each of its two passes.
            fiImportFile = new System.IO.FileInfo(importFile);

            // erste Zeile der .csv-Datei einlesen und die Dateikennung hier prüfen
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
            // This reader is used only to read the identifier and is closed at the end of the
            // constructor. Import opens its own readers on the same field.
            csv = new CSVReader(fiImportFile.FullName, encoding);  //.RDT-Datei wird als CSV-Datei gelesen
            // ReadString is called right after opening, with no NextLine before it, so the
            // identifier is the first field that the reader delivers.
            string dateikennung = csv.ReadString();  //Umwandlung von ASCII notwendig

            // Format aus der Import-Datei bestimmen
            if (dateikennung.CompareTo(DATEIKENNUNG_63) == 0)
            {
                // Identifiers are checked from 6.3 down to 6.0. CompareTo returns 0 only for equal
                // strings, so the first exact match sets the format and the remaining branches are
                // skipped.
                format = ImportFormat.KOSIM63;
            }
            else if (dateikennung.CompareTo(DATEIKENNUNG_62) == 0)
            {
                format = ImportFormat.KOSIM62;
            }
            else if (dateikennung.CompareTo(DATEIKENNUNG_61) == 0)
            {
                format = ImportFormat.KOSIM61;
            }
            else if (dateikennung.CompareTo(DATEIKENNUNG_60) == 0)
            {
                format = ImportFormat.KOSIM60;
            }

            // The reader is closed here, so only the detected format survives the constructor.
            csv.Close();
        }

        /// <summary>
        /// Reports the version detected from the file, or the one passed to the two-argument
        /// constructor. It is NichtDefiniert when the identifier was not recognised.
        /// </summary>
        public ImportFormat Format
        {
            get { return format; }
        }

        /// <summary>
        /// Resourcen initialisieren
        /// </summary>
        private void Init()
        {
            //Objektvariablen: Symbolnamen, Bezeichnungen
            rm = new ResourceManager("Evdania.Kosim.Data.Import.KosimObject", this.GetType().Assembly);

            //Stringkonstanten: Spaltennamen, Meldungstext für MessageBox
            rmStr = new ResourceManager("Evdania.Kosim.Data.Import.ResxStrings", this.GetType().Assembly);
        }

        #endregion
        
        #region Mehrfach verwendete Funktionen

        /// <summary>
        /// Exception, wenn öffnen der Import-Datei nicht funktioniert
        /// </summary>
        public static void ReaderException(ref ImportKosim6Manager manager, Exception e)
        {
           // Both texts come from the static rmStr. The resource text replaces whatever message
           // the CSV reader would give on its own.
           String s = rmStr.GetString("msgReaderException"); //überschreibt meldung von CSV Reader
           String caption = rmStr.GetString("captionReaderException");
            if (e != null)
            {
                // The exception message is appended after a space. With e null, only the resource
                // text is shown.
                s = s + " " + e.Message;

            }
            // Modal, so the import stops until the user closes the box.
            MessageBox.Show(s, caption);
        }
        #endregion Mehrfach verwendete Funktionen
        
        #region Import auswerten
        /// <summary>
        /// Eine .rdt-Datei einlesen
        /// </summary>
        /// <remarks>notwendige Dateiversion: KOSIM 6.0 
        /// </remarks>    
        public void Import()
        {
            // The reader classes are called statically, so what they hold outlives one manager
            // instance. Resetting them first keeps a second Import from adding to the data of the
            // first.
            ClearImportData();
            try
            {
                // First pass: scan the file only for the Stoffgroessen section, because later
                // sections refer to substance index 0, the first substance.
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
                csv = new CSVReader(fiImportFile.FullName, encoding);  //.RDT-Datei wird als CSV-Datei gelesen
                string kennung;

                // Stoffgrößen zuerst einlesen. Alle Einträge beziehen sich auf Stoffgröße 0 = erste Stoffgröße
                // reading cyclus 1 - find Stoffgroessen for all
                while (csv.NextLine())
                {
                    // The first field of each line is taken as the section identifier and compared
                    // with the resource texts.
                    kennung = csv.ReadString();
                    if (kennung == rm.GetString("csvSTOFFG"))
                    {
                        Kosim6Stoffgroessen.Read(ref csv);
                        // Scanning stops after the first Stoffgroessen section that yields at
                        // least one entry. A section that yields none lets the scan go on to a
                        // later one. If no section yields any, the pass runs to the end of the
                        // file and the count stays 0.
                        if (Kosim6Stoffgroessen.GetAnzahl() > 0)
                            break;
                    }
                }
                // The first reader is closed before the file is reopened. Reopening starts again
                // at the top, so sections that come before the Stoffgroessen block are still read
                // in the second pass.
                csv.Close();

                // 2. reading cyclus 2 - look for other variables
                csv = null;
                int anzahl = Kosim6Stoffgroessen.GetAnzahl();
                System.Text.Encoding encoding2 = System.Text.Encoding.GetEncoding("iso-8859-1");
                // Second pass: a new reader on the same file, used for every other section type.
                csv = new CSVReader(fiImportFile.FullName, encoding2);  //.RDT-Datei wird als CSV-Datei gelesen

                // For each line, the identifier is matched through a fixed else-if chain against
                // the resource texts. A line whose identifier matches none of them is skipped.
                // This includes the Stoffgroessen identifier, since that section was already read.
                // Each Read gets csv by ref and continues from the reader's current position.
                while (csv.NextLine())
                {
                    kennung = csv.ReadString();
                    // Every branch calls rm.GetString again for each line, so these identifiers
                    // depend on the KosimObject resources that Init loaded.
                    if (kennung == rm.GetString("csvABFDU"))
                    {
                        Kosim6AbflussbildungDurchlaessig.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvABFNAT"))
                    {
                        Kosim6AbflussbildungNatuerlich.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvABFUN"))
                    {
                        Kosim6AbflussbildungUndurchlaessig.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvALLGEMEIN"))
                    {
                        Kosim6AllgemeineDaten.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvEXTRAN_KNOTEN"))
                    {
                        Kosim6ExtranKnoten.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvFLAECHE"))
                    {
                        Kosim6Flaeche.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvFIRMA"))
                    {
                        Kosim6Firmendaten.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvGEBIET"))
                    {
                        Kosim6Gebiet.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvJGANG"))
                    {
                        Kosim6Jahresganglinie.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvJGANGMONAT"))
                    {
                        Kosim6JahresganglinieMonat.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvKL"))
                    {
                        Kosim6Kennlinie.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvMWB"))
                    {
                        Kosim6Mischwasserbauwerk.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvMULDE"))
                    {
                        Kosim6Mulde.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvPROJEKT"))
                    {
                        Kosim6Projektdaten.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvRRB"))
                    {
                        Kosim6Regenrueckhaltebecken.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvRS"))
                    {
                        Kosim6Regenschreiber.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvRWB"))
                    {
                        Kosim6Regenwasserbehandlung.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvRWN"))
                    {
                        Kosim6Regenwassernutzung.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvRIGOLE"))
                    {
                        Kosim6Rigole.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvSTOFFRW"))
                    {
                        Kosim6StoffRW.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvSTOFFTW"))
                    {
                        Kosim6StoffTW.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvTAGESGANG"))
                    {
                        Kosim6Tagesganglinie.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvTRANSPORT"))
                    {
                        Kosim6Transport.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvTW"))
                    {
                        Kosim6Trockenwetter.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvTWGANG"))
                    {
                        Kosim6Trockenwetterganglinie.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvVBL_FLAECHE"))
                    {
                        Kosim6VBLFlaeche.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvVERDUNSTUNG"))
                    {
                        Kosim6Verdunstung.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvVERZWEIGUNG"))
                    {
                        Kosim6Verzweigung.Read(ref csv);
                    }
                    else if (kennung == rm.GetString("csvWTGANG"))
                    {
                        Kosim6Wochentagesganglinie.Read(ref csv);
                    }
                }
                // Closed and released only when both passes finish without an exception.
                csv.Close();
                csv = null;
            }
            catch (Exception ex)
            {
                //Fehler beim Einlesen.
                ImportKosim6Manager self = this;
                // An exception from either pass ends the import at that point. It is shown through
                // ReaderException, and Import then returns normally, so the caller gets no error
                // back. Sections read before the failure stay in the reader classes.
                ImportKosim6Manager.ReaderException(ref self, ex);
            }
        }

        /// <summary>
        /// Daten aus einer vorangegangenen Verarbeitung löschen
        /// </summary>
        private void ClearImportData()
        {
            // Every reader class that Import can fill is reset here, including
            // Kosim6Stoffgroessen, so its count is 0 again before the first pass.
            Kosim6AbflussbildungDurchlaessig.ClearData();
            Kosim6AbflussbildungNatuerlich.ClearData();
            Kosim6AbflussbildungUndurchlaessig.ClearData();
            Kosim6AllgemeineDaten.ClearData();
            Kosim6ExtranKnoten.ClearData();
            Kosim6Firmendaten.ClearData();
            Kosim6Flaeche.ClearData();
            Kosim6Gebiet.ClearData();
            Kosim6Jahresganglinie.ClearData();
            Kosim6JahresganglinieMonat.ClearData();
            Kosim6Kennlinie.ClearData();
            Kosim6Mischwasserbauwerk.ClearData();
            Kosim6Mulde.ClearData();
            Kosim6Projektdaten.ClearData();
            Kosim6Regenrueckhaltebecken.ClearData();
            Kosim6Regenschreiber.ClearData();
            Kosim6Regenwasserbehandlung.ClearData();
            Kosim6Regenwassernutzung.ClearData();
            Kosim6Rigole.ClearData();
            Kosim6Stoffgroessen.ClearData();
            Kosim6StoffRW.ClearData();
            Kosim6StoffTW.ClearData();
            Kosim6Tagesganglinie.ClearData();
            Kosim6Transport.ClearData();
            Kosim6Trockenwetter.ClearData();
            Kosim6Trockenwetterganglinie.ClearData();
            Kosim6VBLFlaeche.ClearData();
            Kosim6Verdunstung.ClearData();
            Kosim6Verzweigung.ClearData();
            Kosim6Wochentagesganglinie.ClearData();

        }

        /// <summary>
        /// Order matters here. Firm and project rows, the Stoffgroessen table and the object tables
        /// are built first. Then come the FindAndSet cross-reference steps, the substance and area
        /// steps, the unit conversion and finally the renaming. Call this after Import, because it
        /// reads only what the reader classes hold.
        /// </summary>
        public void ExportTableData(ref InventoryManager inventoryManager)
        {
            // Reset at the start of each export. The field is internal static, so steps that run
            // before SetGanglinienausgabe can switch it on before it is handed on.
            bGanglinienausgabe = false;
            // Firm and project data are written with SetRow rather than CreateTable, and this
            // happens before any table is built.
            Kosim6Firmendaten.SetRow(ref inventoryManager);
            Kosim6Projektdaten.SetRow(ref inventoryManager);
            // The Stoffgroessen table is created right after the firm and project rows and ahead
            // of all the object tables.
            Kosim6Stoffgroessen.CreateTable(ref inventoryManager);

            Kosim6AbflussbildungDurchlaessig.CreateTable(ref inventoryManager);
            Kosim6AbflussbildungNatuerlich.CreateTable(ref inventoryManager);
            Kosim6AbflussbildungUndurchlaessig.CreateTable(ref inventoryManager);
            Kosim6AllgemeineDaten.CreateTable(ref inventoryManager);
            Kosim6ExtranKnoten.CreateTable(ref inventoryManager);
            Kosim6Flaeche.CreateTable(ref inventoryManager);
            Kosim6Gebiet.CreateTable(ref inventoryManager);
            Kosim6VBLFlaeche.CreateTable(ref inventoryManager);
            Kosim6Jahresganglinie.CreateTable(ref inventoryManager);
            Kosim6Mischwasserbauwerk.CreateTable(ref inventoryManager);
            Kosim6Mulde.CreateTable(ref inventoryManager);
            Kosim6Regenrueckhaltebecken.CreateTable(ref inventoryManager);
            Kosim6Regenschreiber.CreateTable(ref inventoryManager);
            Kosim6Regenwasserbehandlung.CreateTable(ref inventoryManager);
            Kosim6Regenwassernutzung.CreateTable(ref inventoryManager);
            Kosim6Rigole.CreateTable(ref inventoryManager);
            Kosim6Trockenwetter.CreateTable(ref inventoryManager);
            Kosim6Tagesganglinie.CreateTable(ref inventoryManager);
            Kosim6Transport.CreateTable(ref inventoryManager);
            Kosim6Trockenwetterganglinie.CreateTable(ref inventoryManager);
            // Verdunstung is written with SetRow like the firm and project data, not with
            // CreateTable.
            Kosim6Verdunstung.SetRow(ref inventoryManager);
            Kosim6Verzweigung.CreateTable(ref inventoryManager);
            //hier alle nachträglichen Updates durchführen
            Kosim6AllgemeineDaten.FindAndSet(ref inventoryManager);
            // These FindAndSet calls run only after every CreateTable above has finished. A lookup
            // by Bezeichnung through the search helpers below can therefore reach objects from any
            // table. A name that is still missing there yields 0.
            Kosim6ExtranKnoten.FindAndSet(ref inventoryManager);
            Kosim6Flaeche.FindAndSet(ref inventoryManager);
            Kosim6Gebiet.FindAndSet(ref inventoryManager);
            Kosim6Mischwasserbauwerk.FindAndSet(ref inventoryManager);
            Kosim6Mulde.FindAndSet(ref inventoryManager);
            Kosim6Regenrueckhaltebecken.FindAndSet(ref inventoryManager);
            Kosim6Regenwasserbehandlung.FindAndSet(ref inventoryManager);
            Kosim6Regenwassernutzung.FindAndSet(ref inventoryManager);
            Kosim6Rigole.FindAndSet(ref inventoryManager);
            Kosim6Transport.FindAndSet(ref inventoryManager);
            Kosim6Trockenwetter.FindAndSet(ref inventoryManager);
            // Trockenwetter gets a second pass for its Einzeleinleiter links, run after its own
            // FindAndSet.
            Kosim6Trockenwetter.FindAndSetEinzeleinleiter(ref inventoryManager);
            Kosim6Trockenwetterganglinie.FindAndSet(ref inventoryManager);
            Kosim6Verzweigung.FindAndSet(ref inventoryManager);
            //Platzhalterbelegung sollte alles Anhängen von Stoffparametern aufhalten
            Kosim6StoffTW.SetIDPeriode(ref inventoryManager);
            //Stoffparameterliste aus MWB in Table St_Parameter übertragen
            Kosim6Kennlinie.CreateStoffparameter(ref inventoryManager);
            
            //Gebietsart bestimmen
            Gebiet.Art(ref inventoryManager);

            //mm/h -> l/(s*ha) im ganzen Projekt
            inventoryManager.ConvertDataForGraphic(ref inventoryManager);

            //Kanalstauvolumen ohne Bedeutung keine Ausgabe
            Kosim6Mischwasserbauwerk.CheckKanalstauvolumen(ref inventoryManager);

            //Ganglinienausgabe
            Simulationsgrunddaten.SetGanglinienausgabe(ref inventoryManager, bGanglinienausgabe);  
            
            //temporär: Benennungskonflikt in KOSIM5 aufheben
            RenameBezeichnung(ref inventoryManager);
            
            
        }


        /// <summary>
        /// Appends "_1" to the Bezeichnung of selected rows. For example, "Standard" becomes
        /// "Standard_1". ExportTableData calls it once as its last step; a second call on the same
        /// dataset appends again and gives "Standard_1_1".
        /// </summary>
        private void RenameBezeichnung(ref InventoryManager inventoryManager)
        {
            string suchstr = "";

            //Tablle Periode: der Kosimstandardfall
            suchstr = "berechnungstyp = " + 2;
            // DataTable.Select returns an array of the matching rows. Changing Bezeichnung inside
            // the loop therefore does not disturb the iteration, even though the filter does not
            // test Bezeichnung.
            foreach (DataRow row in inventoryManager.dsKosimInventory.Periode.Select(suchstr))
            {
                ((KosimInventory.PeriodeRow)row).Bezeichnung += "_1";
            }

            //Ganglinie
            suchstr = "Vorbelegt = false";
            // Only PGanglinie rows that are not pre-filled are renamed. Rows with Vorbelegt true
            // keep their names.
            foreach (DataRow row in inventoryManager.dsKosimInventory.PGanglinie.Select(suchstr))
            {
                ((KosimInventory.PGanglinieRow)row).Bezeichnung += "_1";
            }

            //ParameatzAbflussBefestigt
            suchstr = "parametersatztyp = " + (int)ParametertypKind.benutzerdefiniert;
            // The filter is built from the integer value of the enum, for example
            // "parametersatztyp = " followed by that number. The same filter is used for the three
            // parameter-set tables.
            foreach (DataRow row in inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt.Select(suchstr))
            {
                ((KosimInventory.ParametersatzAbflussBefestigtRow)row).Bezeichnung += "_1";
            }

            //ParameatzAbflussUnbefestigt
            suchstr = "parametersatztyp = " + (int)ParametertypKind.benutzerdefiniert;
            foreach (DataRow row in inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Select(suchstr))
            {
                ((KosimInventory.ParametersatzAbflussUnbefestigtRow)row).Bezeichnung += "_1";
            }

            //ParameatzAbflussNatürlich
            suchstr = "parametersatztyp = " + (int)ParametertypKind.benutzerdefiniert;
            foreach (DataRow row in inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich.Select(suchstr))
            {
                ((KosimInventory.ParametersatzAbflussNatuerlichRow)row).Bezeichnung += "_1";
            }

        }
        #endregion Import auswerten

        #region Objektsuche
        /// <summary>
        /// Funktion für das eindeutige Zuordnen der IDs für die Gebietsformentabellen
        /// neu hintereinanderliegendes Verketten in Extran jetzt möglich
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="suchkey"></param>
        /// <param name="bTransport"></param>
        /// <returns></returns>
        public static int FindIDZiel(ref InventoryManager manager, string suchkey, bool bTransport)
        {
            // Stays 0 when no table holds suchkey, so callers must read 0 as not found.
            int id = 0;
            // Tables are searched in a fixed order: Gebiet, Mischwasserbauwerk, Mulde,
            // Regenrueckhaltebecken, Regenwasserbehandlung, Regenwassernutzung, Rigole, Schacht,
            // Transport, Verzweigung, then Regenschreiber. The first row whose Bezeichnung equals
            // suchkey exactly, case-sensitively, ends the search. A name used in two tables
            // therefore resolves to the earlier table.
            foreach (KosimInventory.GebietRow drGebiet in manager.dsKosimInventory.Gebiet.Rows)
            {
                if (suchkey == drGebiet.Bezeichnung)
                {
                    // With bTransport true, the row's own id is returned. With false, that id goes
                    // to Kosim6Transport.CreateConnection and its result is returned instead. For
                    // example, Gebiet "G1" with id 7 gives 7 when the flag is true, and
                    // CreateConnection(7) when it is false.
                    if (bTransport == true)
                    {
                        id = drGebiet.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drGebiet.id);
                    }
                    return id;
                }

            }
            foreach (KosimInventory.MischwasserbauwerkRow drMWB in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                if (suchkey == drMWB.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drMWB.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drMWB.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.MuldeRow drMu in manager.dsKosimInventory.Mulde.Rows)
            {
                if (suchkey == drMu.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drMu.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drMu.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.RegenrueckhaltebeckenRow drRRB in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                if (suchkey == drRRB.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drRRB.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drRRB.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.RegenwasserbehandlungRow drRWB in manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                if (suchkey == drRWB.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drRWB.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drRWB.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.RegenwassernutzungRow drRWN in manager.dsKosimInventory.Regenwassernutzung.Rows)
            {
                if (suchkey == drRWN.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drRWN.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drRWN.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.RigoleRow drRr in manager.dsKosimInventory.Rigole.Rows)
            {
                if (suchkey == drRr.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drRr.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drRr.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.SchachtRow drSc in manager.dsKosimInventory.Schacht.Rows)
            {
                if (suchkey == drSc.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drSc.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drSc.id);
                    }
                    return id;
                }
            }
            foreach (KosimInventory.TransportRow drTr in manager.dsKosimInventory.Transport.Rows)
            {
                if (suchkey == drTr.Bezeichnung)
                {
                    // Here the flag is tested the other way round, but the result is the same as
                    // in the other tables: false creates a connection and true returns the row id.
                    if (bTransport == false)
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drTr.id);
                    }
                    else
                    {
                        id = drTr.id;
                    }
                    return id;
                }
            }

            foreach (KosimInventory.VerzweigungRow drV in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (suchkey == drV.Bezeichnung)
                {
                    if (bTransport == true)
                    {
                        id = drV.id;
                    }
                    else
                    {
                        id = Kosim6Transport.CreateConnection(ref manager, drV.id);
                    }
                    return id;
                }
            }
            // Rain gauges are matched on characters 2 to 5 of the file name, for example
            // "R1234.dat" gives "1234"; a shorter file name gives the characters after the first.
            // The gauge id is returned as it is, whatever bTransport says, and no
            // connection is created.
            foreach (KosimInventory.RegenschreiberRow drRs in manager.dsKosimInventory.Regenschreiber.Rows)
            {
                string kurzBezeichnung = drRs.Dateiname.Length > 1 ? drRs.Dateiname.Substring(1, Math.Min(4, drRs.Dateiname.Length - 1)) : drRs.Dateiname;
                if (suchkey == kurzBezeichnung)
                {
                    id = drRs.id;
                    return id;
                }
            }

            return id;
        }
        
        /// <summary>
        /// sucht id in Mischwasserbauwerk, Mulde, Regenrueckhaltebecken,
        /// Regenwasserbehandlung, Regenwassernutzung, Rigole
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="suchkey"></param>
        /// <returns></returns>
        public static int FindIDSteuerungBW(ref InventoryManager manager, string suchkey)
        {
            // Searches only Mischwasserbauwerk, Mulde, Regenrueckhaltebecken,
            // Regenwasserbehandlung, Regenwassernutzung and Rigole, in that order. It returns the
            // row id directly and never creates a connection. Names found only in Gebiet, Schacht,
            // Transport, Verzweigung or Regenschreiber give 0.
            foreach (KosimInventory.MischwasserbauwerkRow drMWB in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                if (suchkey == drMWB.Bezeichnung)
                {
                    return drMWB.id;                    
                }
            }
            foreach (KosimInventory.MuldeRow drMu in manager.dsKosimInventory.Mulde.Rows)
            {
                if (suchkey == drMu.Bezeichnung)
                {                    
                    return drMu.id;
                }
            }
            foreach (KosimInventory.RegenrueckhaltebeckenRow drRRB in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                if (suchkey == drRRB.Bezeichnung)
                {
                    return drRRB.id;
                }
            }
            foreach (KosimInventory.RegenwasserbehandlungRow drRWB in manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                if (suchkey == drRWB.Bezeichnung)
                {
                    return drRWB.id;
                }
            }
            foreach (KosimInventory.RegenwassernutzungRow drRWN in manager.dsKosimInventory.Regenwassernutzung.Rows)
            {
                if (suchkey == drRWN.Bezeichnung)
                {                    
                    return drRWN.id;
                }
            }
            foreach (KosimInventory.RigoleRow drRr in manager.dsKosimInventory.Rigole.Rows)
            {
                if (suchkey == drRr.Bezeichnung)
                {                    
                    return drRr.id;
                }
            }
            
            // 0 when none of the six tables has a row whose Bezeichnung equals suchkey.
            return 0;
        }

        /// <summary>
        /// sucht id in Einzeleinleiter, ParametersatzTWAbflussspende, ParametersatzAbflussBefestigt,
        /// ParametersatzAbflussUnbefestigt, ParametersatzAbflussNatuerlich
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="suchkey"></param>
        /// <returns></returns>
        public static int FindIDObject(ref InventoryManager manager, string suchkey)
        {
            // Stays 0 when nothing matches. The first match ends the search.
            int id = 0;

           // Order: Einzeleinleiter, ParametersatzTWAbflussspende, then the befestigt, unbefestigt
           // and natuerlich parameter sets. A name present in several of these resolves to the
           // first table in this order.
           foreach (KosimInventory.EinzeleinleiterRow drEBMW in manager.dsKosimInventory.Einzeleinleiter.Rows)
           {
               if (suchkey == drEBMW.Bezeichnung)
               {
                   id = drEBMW.id;
                   return id;
               }
           }
           foreach (KosimInventory.ParametersatzTWAbflussspendeRow drPS in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
           {
               if (suchkey == drPS.Bezeichnung)
               {
                   id = drPS.id;
                   return id;
               }
           }
           foreach (KosimInventory.ParametersatzAbflussBefestigtRow drPA in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
           {
               if (suchkey == drPA.Bezeichnung)
               {
                   id = drPA.id;
                   return id;
               }
           }
           foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow drPA in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
           {
               if (suchkey == drPA.Bezeichnung)
               {
                   id = drPA.id;
                   return id;
               }
           }
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow drPn in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                if (suchkey == drPn.Bezeichnung)
                {
                    id = drPn.id;
                    return id;
                }
            }

            return id;
        }
        #endregion Objektsuche

        /// <summary>
        /// speichert Koordinaten in den KOSIM-Grafikdatenbanktabellen
        /// </summary>
        /// <param name="id"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void TakeOverSystemcoordinates(ref InventoryManager manager, int id, int x, int y)
        {
            // The row is looked up through KosimSystemScreen.Get by id. When no row comes back, x
            // and y are dropped without any error.
            KosimInventory.KosimSystemScreenRow row =
                KosimSystemScreen.Get(ref manager, id);
            // Coordinates are written only onto an existing screen row; no row is created here.
            if (row != null)
            {
                row.NodeX = x;
                row.NodeY = y;
            }
        }
    }

    /// <summary>
    /// Dient der Speicherung der Reihenfolge der Stoffgrößen in .CSV
    /// </summary>
    class ReihenfolgeSG
    {
        /// <summary>
        /// Two parallel arrays with a fixed size of 7: name[i] is the substance name and index[i]
        /// its position in the CSV. Slots that were never filled hold null and 0.
        /// </summary>
        public int[] index = new int[7];
        public string[] name = new string[7];

        public int GetIndexAFS()
        {
            // Shorthand for the substance named exactly "AFS". It returns -1 when no slot carries
            // that name.
            return GetIndexSG("AFS");  
        }

        public int GetIndexSG(string bezeichnung)
        {
            // -1 is the result when no slot's name matches.
            int indexTMW = -1;
            // The loop does not stop at a match, so when two slots carry the same name, the index
            // of the later slot wins. For example, name {"AFS", "CSB", "AFS", ...} with index {2,
            // 3, 5, ...} gives 5 for "AFS". With a null bezeichnung, the empty slots match instead
            // and the result is their default 0.
            for (int cnt = 0; cnt < name.Length; cnt++)
            {
                if (name[cnt] == bezeichnung)
                {
                    indexTMW = index[cnt];
                }
            }
            return indexTMW;
        }
    }  
}
