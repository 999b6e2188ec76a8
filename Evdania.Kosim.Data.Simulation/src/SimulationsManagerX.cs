/*
 * Runs one Kosim simulation for an inventory and then prepares its results. SimStart copies the
 * output options into fields and calls Simstart. Simstart configures a SimulationManager, drives
 * the KosimSimulation engine through Prepare2, Read, the setters, Simulation and Shutdown, and in
 * default mode builds a ProcessManager over the temporary binary output. The process manager then
 * takes in the results of treatment plants computed with Gesim and is post-processed and written.
 * The option fields are state shared between SimStart, Simstart and ProzessAufbereitung, so
 * calling Simstart directly uses whatever values they already hold: the initial values or those of
 * an earlier SimStart call.
 */
using System;
using System.Data;
using System.IO;
using System.Diagnostics;
using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.Data.Simulation
{
    /// <summary>
    /// Summary description for SimulationsManager.
    /// </summary>
    public class SimulationsManagerX
    {
        /// <summary>
        /// Set by Simstart and read afterwards by GesimSimulation and
        /// SetKlaeranlagenParameterAndRun, so those helpers work only after Simstart has stored it.
        /// </summary>
        private Inventory.InventoryManager inventoryManager = null;
        /// <summary>
        /// A new SimulationManager is created on each Simstart call. GesimSimulation reads its
        /// Simulationstyp, SimStart and SimEnde.
        /// </summary>
        private SimulationManager simulationManager = null;
        /// <summary>
        /// Null until a default-mode simulation succeeds, then replaced on every successful run. It
        /// is exposed through the ProcessManager property.
        /// </summary>
        private Process.ProcessManager processManager = null;

        // Bool-Parameter welche die Faelle
        // in einzelne Bloecke unterteilen wird
        private bool bAusgabeOhneEinstau;
        /// <summary>
        /// Passed to the engine as 0 or 1 through Convert.ToInt32 after the input has been read.
        /// </summary>
        private bool bAusgabeOhneJahreswerte;
        /// <summary>
        /// Chooses the output type in Simstart: true gives CSV, while false, its initial value,
        /// gives tkb.
        /// </summary>
        private bool bSimulationCSV;
        private bool bProzesssaufbereitungUnterdruecken;
        private bool bTenelsen;
        private Process.TypAusgabeProcessKind typAusgabeProzess;
        private Process.SortierungKind sortierung;
        /// <summary>
        /// Stamped with the current time at the start of each Simstart call.
        /// </summary>
        private DateTime dtStart;
        /// <summary>
        /// Decides in Simstart whether the engine reads the simulation file (false) or the
        /// manager's XML property (true).
        /// </summary>
        private bool bSimMemory = true;
        /// <summary>
        /// Starts as true, so the HTML report is skipped unless SimStart passes false.
        /// </summary>
        private bool bHtmlgenerierungUnterdruecken = true;
        /// <summary>
        /// Handed to the process manager in ProzessAufbereitung right before PostProc.
        /// </summary>
        private bool bCreateFirebirdDB = true;
        /// <summary>
        /// SimStart has no parameter for this flag, so in the code shown it keeps its initial true
        /// when it is handed to the process manager.
        /// </summary>
        private bool bCreateSQLiteDB = true;


        /// <summary>
        /// Represents the method that will handle the simulation progress events.
        /// </summary>  
        /// <param name="info">Progress information of the simulation</param>
        /// <param name="max">Maximum value of progress information</param>
        /// <param name="ziel">Value for the current progress position</param>
        public delegate void CallBackSimChar(string info, int max, int ziel);
        private CallBackSimChar ReceiveCallBackCharDelegate;

        /// <summary>
        /// Represents the method that will handle the simulation progress events.
        /// </summary>  
        /// <param name="info">Progress information of the simulation</param>
        /// <param name="max">Maximum value of progress information</param>
        /// <param name="ziel">Value for the current progress position</param>
        public delegate void CallBackSimInt(int info, int max, int ziel);
        private CallBackSimInt ReceiveCallBackIntDelegate;

        /// <summary>
        /// Represents the method that will handle the simulation progress events.
        /// </summary>  
        /// <param name="info">Progress information of the simulation</param>
        /// <param name="max">Maximum value of progress information</param>
        /// <param name="ziel">Value for the current progress position</param>
        public delegate void CallBackSimDouble(double info, int max, int ziel);
        private CallBackSimDouble ReceiveCallBackDoubleDelegate;

        private System.Timers.Timer timer;
        /// <summary>
        /// Static, so all instances share it. Each CreateProzessHtml call overwrites it with a
        /// fresh Guid, which replaces the id of any earlier HTML task.
        /// </summary>
        private static Guid taskId;

        #region Properties
        /// <summary>
        /// Lets callers reach the process manager that Simstart created, for example to read
        /// results after a run. It returns null before the first successful default-mode
        /// simulation.
        /// </summary>
        public Process.ProcessManager ProcessManager
        {
            get
            {
                return processManager;
            }
            set
            {
                processManager = value;
            }

        }
        #endregion

        /// <summary>
        /// function to start the Simulation with all its modes and types
        /// </summary>
        /// <param name="simModus"></param>
        /// <param name="simType"></param>
        /// <param name="inventoryManagerX"></param>
        /// <param name="SimMemory"></param>
        /// <param name="AusgabeOhneEinstau"></param>
        /// <param name="AusgabeOhneJahreswerte"></param>
        /// <param name="CreateFirebirdDB"></param>
        /// <param name="HtmlgenerierungUnterdruecken"></param>
        /// <param name="Tenelsen"></param>
        /// <returns></returns>
        public bool SimStart(Mofa.Data.Simulation.SimulationsmodusKind simModus, Mofa.Data.Simulation.SimulationstypKind simType, Inventory.InventoryManager inventoryManagerX, bool SimMemory, bool AusgabeOhneEinstau, bool AusgabeOhneJahreswerte, bool CreateFirebirdDB, bool HtmlgenerierungUnterdruecken, bool Tenelsen)
        {
            // The flags go into fields first because Simstart and ProzessAufbereitung read them
            // from the fields, not from parameters.
            bAusgabeOhneJahreswerte = AusgabeOhneJahreswerte;
            bSimMemory = SimMemory;
            bHtmlgenerierungUnterdruecken = HtmlgenerierungUnterdruecken;
            bCreateFirebirdDB = CreateFirebirdDB;
            bAusgabeOhneEinstau = AusgabeOhneEinstau;
            // Simstart takes the inventory manager first, so the argument order differs from this
            // method.
            return Simstart(inventoryManagerX, simModus, simType);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inventoryManagerX"></param>
        /// <param name="simModus"></param>
        /// <param name="simType"></param>
        /// <returns></returns>
        public bool Simstart(Inventory.InventoryManager inventoryManagerX, Mofa.Data.Simulation.SimulationsmodusKind simModus, Mofa.Data.Simulation.SimulationstypKind simType)
        {
            inventoryManager = inventoryManagerX;
            // The static data refresh runs on the inventory's dataset before any simulation or
            // process manager is built.
            Process.ProcessManager.UpdateDaten(inventoryManager.dsKosimInventory);
            simulationManager = new SimulationManager(ref inventoryManager);
            dtStart = System.DateTime.Now;
            // Copied onto the simulation manager so that the branch after Prepare2 can choose the
            // engine's input source from simulationManager.Memory.
            simulationManager.Memory = bSimMemory;

            // ueberschreibt carg filename
            simulationManager.Filename = inventoryManager.Filename;

            //XmlSetting oder nicht
            simulationManager.Extension();

            //im binaer-Format
            if (bSimulationCSV)
            {
                simulationManager.Ausgabetyp = Mofa.Data.Simulation.TypAusgabeKind.CSV;
            }
            else
            {
                simulationManager.Ausgabetyp = Mofa.Data.Simulation.TypAusgabeKind.tkb;
            }

            simulationManager.Simulationsmodus = simModus;

            // Start and end come from the inventory's base simulation data. GesimSimulation later
            // passes them on as the Gesim begin and end dates.
            simulationManager.SimStart = Inventory.Simulationsgrunddaten.Simulationsbeginn(ref inventoryManager);
            simulationManager.SimEnde = Inventory.Simulationsgrunddaten.Simulationsende(ref inventoryManager);
            simulationManager.Simulationstyp = simType;
            // Runs after every property above is set and before the engine is prepared and reads
            // its input.
            simulationManager.WriteXML();
            FileInfo fi = new FileInfo(simulationManager.Filename);
            string curname = fi.Name;
            // Strips the extension to get the bare name: a Filename of "net.kos" gives Name
            // "net.kos", Extension ".kos" and curname "net". The process manager uses it as its
            // temporary binary output name.
            curname= curname.Replace(fi.Extension, "");
            //Zunächst alle Simulationen ohne entsprechende Optionen durchführen. Speichern von Gesamtsimulation an letzter Stelle.
            if(KosimSimulation.Prepare2(0, "kosimptc.config", simulationManager.Filename, curname)==0)
            {
                if (!simulationManager.Memory)
                {
                    // The first argument picks the source: 0 reads the simulation file by name,
                    // and 1 reads the XML held in memory.
                    KosimSimulation.Read(0, simulationManager.Filename);
                }
                else
                {
                    KosimSimulation.Read(1, simulationManager.XML);
                }
                // The output options are set after Read and before Simulation, so they apply to
                // this run.
                KosimSimulation.SetAusgabeOhneEinstau(Convert.ToInt32(bAusgabeOhneEinstau));
                KosimSimulation.SetAusgabeOhneJahreswerte(Convert.ToInt32(bAusgabeOhneJahreswerte));
                if (simModus == Mofa.Data.Simulation.SimulationsmodusKind.default_Sim)
                {

                    // Shutdown runs before the result is checked, so the engine is shut down on
                    // success and on failure alike. Only a result greater than zero counts as
                    // failure; zero or a negative value continues.
                    int tmpSim=KosimSimulation.Simulation();
                    KosimSimulation.Shutdown();
                    if (tmpSim > 0)
                    {
                        return false;
                    }
                    // Built only after a successful simulation, over the same inventory manager
                    // passed by ref.
                    processManager = new Process.ProcessManager(ref inventoryManager);
                    //Nur defaultsimulation zulässig
                    processManager.Format = Process.ProcessManager.Formattyp.BINtmp;
                    processManager.TmpBinOutputFile = curname;
                    // Changes only the extension: "net.kos" becomes "net.ktsb".
                    processManager.Filename = Path.ChangeExtension(simulationManager.Filename, "ktsb");
                    //In mofa-TmpBin-Datei schreiben
                    processManager.Read(true);
                    //nur für verwendete Simulation Ergebisdaten aufbereiten und zurücklesen.
                    GesimSimulation(processManager);
                    //Einstauhöhen und deren Häufigkeit durch Simulationsungenauigkeiten unterdrücken, 
                    //Berechnung der Änderung von AH sowie dt_plus und dt_minus
                    ProzessAufbereitung(processManager);

                }
                else
                {
                    // Any mode other than default_Sim ends here with false, and no process manager
                    // is created.
                    Console.WriteLine("Nur einzelsimulation möglich");
                    Evdania.IO.Logger.Log.Message("Nur einzelsimulation möglich");
                    return false;
                }
            }
            else
            {
                Console.WriteLine("Fehler beim Initialisieren der Simulation");
                Evdania.IO.Logger.Log.Message("Fehler beim Initialisieren der Simulation");
                return false;
            }
            // Reached only after simulation, Gesim merge and post-processing have all finished.
            return true;
        }

        /// <summary>
        /// Function to use GESIM Simulation and const. value method.
        /// </summary>
        /// <param name="processManager"></param>
        private void GesimSimulation(Process.ProcessManager processManager)
        {
            // Only a GESIM-type simulation runs Gesim first for the treatment plants. The
            // read-back below does not depend on this check.
            if (simulationManager.Simulationstyp == Mofa.Data.Simulation.SimulationstypKind.GESIM)
            {
                SetKlaeranlagenParameterAndRun(inventoryManager, simulationManager.SimStart, simulationManager.SimEnde);
            }

            //Anlagen, welche mit Gesim simuliert wurden, in entsprechende 
            //Simulationswerte zurück umwandeln und eintragen
            if (processManager.simtype == Process.Simulationstyp.KOSIM)
            {
                foreach (KosimInventory.KlaeranlageRow row in inventoryManager.dsKosimInventory.Klaeranlage.Rows)
                {
                    // Modus 2 marks a plant computed with Gesim, the same test that
                    // SetKlaeranlagenParameterAndRun uses.
                    if (row.Modus == 2)
                    {
                        string datafile = evdania.Gesim.Core.GlobalHelper.GetGesimCsvOutputFile(row.Bezeichnung, inventoryManager.Filename);
                        // A plant whose CSV output file is missing is skipped without any message.
                        if (File.Exists(datafile))
                        {
                            processManager.ReadGesimResult(row.Bezeichnung, datafile, inventoryManager.Filename, true);
                            // The overflow table is updated after each plant's result is read, so
                            // plants are merged one at a time.
                            processManager.UpdateGesimTableUeberlauf(inventoryManager);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Einstauhöhen und deren Häufigkeit durch Simulationsungenauigkeiten unterdrücken, 
        /// Berechnung der Änderung von AH sowie dt_plus und dt_minus
        /// </summary>
        /// <param name="processManager"></param>
        private void ProzessAufbereitung(Process.ProcessManager processManager)
        {
            //dem Prozess Aufbereitung übergeben,Datei ist in Binär formatiert
            processManager.TmpBinOutputFile = "";
            // Clearing TmpBinOutputFile and switching to the final binary format makes the following
            // PostProc work on the data already read instead of the temporary file.
            processManager.Format = Process.ProcessManager.Formattyp.BINfinal;

            // Both database flags must be set before PostProc, which runs next.
            processManager.CreateFirebirdDB = bCreateFirebirdDB;
            processManager.CreateSQLiteDB = bCreateSQLiteDB;

            // Post-processing runs first, then the Einstau write, then the final write in the
            // chosen format. The HTML step reuses the same manager only after Write has finished.
            processManager.PostProc(true);

            processManager.WriteEinstau();

            //Finale Daten im gewählten Format speichern
            processManager.Write();
            // With the default true, HTML generation is skipped.
            if (!bHtmlgenerierungUnterdruecken)
                CreateProzessHtml(processManager);
        }
        /// <summary>
        /// Asynchrone Prozessaufbereitung 
        /// </summary>
        /// <param name="processManagerHTML"></param>        
        public void CreateProzessHtml(Process.ProcessManager processManagerHTML)
        {
            
            // Switches the shared manager's format to HTML. This comes after Write in
            // ProzessAufbereitung, which has already used the binary format.
            processManagerHTML.Format = Process.ProcessManager.Formattyp.HTML;

            taskId = Guid.NewGuid();
            // The new id is kept in the static taskId, so it identifies the most recently started
            // HTML task.
            processManagerHTML.WriteHTMLAsync(taskId);
        }

        #region Gesim
       
        /// <summary>
        /// Function to set the Gesim parameter 
        /// </summary>
        /// <param name="inventoryManager"></param>
        /// <param name="dtA"></param>
        /// <param name="dtE"></param>
        private void SetKlaeranlagenParameterAndRun(Inventory.InventoryManager inventoryManager, DateTime dtA, DateTime dtE)
        {
            // Plants are handled one after another. Each Modus 2 plant gets its own fresh GesimGo
            // and Vars, filled from its row and its related rows, and is then run.
            foreach (KosimInventory.KlaeranlageRow rowNow in inventoryManager.dsKosimInventory.Klaeranlage.Rows)
            {
                if (rowNow.Modus == 2)
                { //mit Gesim

                    evdania.Gesim.Core.GesimGo gesimSimulation = new evdania.Gesim.Core.GesimGo();
                    evdania.Gesim.Core.Vars GesimVars = new evdania.Gesim.Core.Vars();
                    GesimVars.KaName = rowNow.Bezeichnung;

                    GesimVars.KaId = rowNow.id;

                    //datum und zeiteinstellungen
                    GesimVars.AusgabeGanglinien = rowNow.GanglinieAblauf;
                    if (GesimVars.AusgabeGanglinien)
                    {
                        GesimVars.NameAusgabedateiGanglinien = evdania.Gesim.Core.GlobalHelper.GetGesimLGlOutputFile(rowNow.Bezeichnung, inventoryManager.Filename);
                    }

                    // Converts the time step from seconds to whole minutes by integer truncation:
                    // 300 s gives 5, and 90 s gives 1.
                    GesimVars.IDT = (int)(Inventory.Simulationsgrunddaten.DeltaT_Sek(ref inventoryManager) / 60);

                    GesimVars.IDMAX = Inventory.Simulationsgrunddaten.MaxTageHochfahrenKA(ref inventoryManager);
                    // The begin and end dates are split into arrays in day, month, year order, and
                    // the full DateTime values are also set.
                    GesimVars.IDTANF[0] = dtA.Day;
                    GesimVars.IDTANF[1] = dtA.Month;
                    GesimVars.IDTANF[2] = dtA.Year;
                    GesimVars.IDTEND[0] = dtE.Day;
                    GesimVars.IDTEND[1] = dtE.Month;
                    GesimVars.IDTEND[2] = dtE.Year;
                    GesimVars.Begin = dtA;
                    GesimVars.Ende = dtE;
                    GesimVars.ANTEIL = 1;
                    GesimVars.INPLFD = evdania.Gesim.Core.GlobalHelper.GetGesimLfdInputFile(rowNow.Bezeichnung, inventoryManager.Filename);
                    GesimVars.OUTGLS = evdania.Gesim.Core.GlobalHelper.GetGesimGlsOutputFile(rowNow.Bezeichnung, inventoryManager.Filename);

                    //Ergebnisausgabe
                    GesimVars.JKAOUT = 1;
                    // Both result output switches are set to 1 for every plant.
                    GesimVars.JGEOUT = 1;

                    //Schalter für Ausgabekonzentrationen

                    GesimVars.TKAOUT = 1;
                    // All seven concentration output switches, indices 0 to 6, are set to 1.
                    GesimVars.TKAPAR[0] = 1;
                    GesimVars.TKAPAR[1] = 1;
                    GesimVars.TKAPAR[2] = 1;
                    GesimVars.TKAPAR[3] = 1;
                    GesimVars.TKAPAR[4] = 1;
                    GesimVars.TKAPAR[5] = 1;
                    GesimVars.TKAPAR[6] = 1;

                    // Bezogen auf globale Kosim Anlagendatensatz
                    // Lädt alle Tabellen in InventoryManager mit dem klaeranlage id als Referenz
                    Inventory.Klaeranlage.LoadAllTables(inventoryManager, rowNow);
                    //Gesamtgewässerbelastung
                    GesimVars.FBTS = rowNow.TSGehaltKAZulauf;

                    // Vorklaerbecken
                    //---------------
                    KosimInventory.VorklaerbeckenRow rowVKB = Inventory.Klaeranlage.rowVKB;
                    // The bool becomes 0 or 1. The area and height are filled only when a primary
                    // clarifier exists.
                    GesimVars.NVORKB = Convert.ToInt32(rowVKB.VorklaerBeckenVorhanden);
                    if (rowVKB.VorklaerBeckenVorhanden == true)
                    {
                        GesimVars.AVORKB[0] = rowVKB.GrundflaecheVorklaerbecken;	//Stauflaeche
                        GesimVars.HVORKB[0] = rowVKB.MittlereHoeheVorklaerbecken;	//Stauhoehe	 
                    }
                    // Belebungsbecken
                    //---------------
                    KosimInventory.BelebungsbeckenRow rowBB = Inventory.Klaeranlage.rowBB;
                    GesimVars.QVORKB[0] = 9999999.0;		//Qmax	//- Maximaler Zulauf zum Belebungsbecken

                    GesimVars.ASUBST[0] = rowBB.GrundflaecheBelebungsbecken;	//Grundflaeche	 
                    GesimVars.HSUBST[0] = rowBB.MittlereHoeheBelebungsbecken;	//Hoehe			 
                    GesimVars.FQUEBW[0] = rowBB.ErhoehungsfaktorWasser;	//Vergroesserungsfaktor Wasservolumen fuer BB 
                    GesimVars.FBUEBW[0] = rowBB.ErhoehungsfaktorSchmutz;	//Vergroesserungsfaktor Schmutzvolumen fuer BB
                    GesimVars.ARHF1[0] = rowBB.ArrheniuskonstanteHeterotrophe;	//Arrheniuskonstante fuer Heterotrophe

                    //Phosphorfällung
                    KosimInventory.PhosphorfaellungRow rowPF = Inventory.Klaeranlage.rowPF;
                    // Type 0 leaves MITPFB at 0 and sets none of the phosphorus factors below.
                    GesimVars.MITPFB[0] = rowPF.TypPhosphorfaellung;
                    if (rowPF.TypPhosphorfaellung != 0)
                    {
                        GesimVars.FLUPF[0] = rowPF.FaktorBiolPhopshorElimination;
                        GesimVars.BETAPF[0] = rowPF.MolVerhaeltnisFaellmittel;
                        GesimVars.HKP[0] = rowPF.Halbwertkonstante;
                        // Types 1, 2 and 3 become ARTPFB 0, 1 and 2, and MITPFB is set to 1. For
                        // example, type 3 gives ARTPFB 2 and MITPFB 1. Any other non-zero type
                        // keeps its own MITPFB and leaves ARTPFB unset.
                        if (GesimVars.MITPFB[0] == 1)
                        {
                            GesimVars.ARTPFB[0] = 0;
                            GesimVars.MITPFB[0] = 1; //not necessary - just for precaution
                        }
                        else if (GesimVars.MITPFB[0] == 2)
                        {
                            GesimVars.ARTPFB[0] = 1;
                            GesimVars.MITPFB[0] = 1;
                        }
                        else if (GesimVars.MITPFB[0] == 3)
                        {
                            GesimVars.ARTPFB[0] = 2;
                            GesimVars.MITPFB[0] = 1;
                        }
                    }

                    // Nitrifikation
                    //--------------
                    KosimInventory.NitrifikationRow rowNitri = Inventory.Klaeranlage.rowNitri;
                    // The bool becomes 0 or 1. The nitrification rates are filled only when
                    // nitrification is present.
                    GesimVars.MITNTB[0] = Convert.ToInt32(rowNitri.NitrifikationVorhanden);
                    if (rowNitri.NitrifikationVorhanden == true)
                    {
                        GesimVars.FBNH4N = rowNitri.AnteilNH4_NGesamtzulauf;
                        GesimVars.ARHF2[0] = rowNitri.ArrheniuskonstanteHeterotrophe;
                        GesimVars.STERBR[0] = rowNitri.SterberateAutotrophe;
                        GesimVars.MYMAXN[0] = rowNitri.WachstumsrateAutotrophe;
                        GesimVars.HKS[0] = rowNitri.HalbwertkonstanteNH4_N;
                        GesimVars.ORGNEC[0] = rowNitri.AblaufkonzentrationOrg_N;
                    }

                    // Denitrifikation
                    //----------------
                    GesimVars.MITDNB[0] = Inventory.Klaeranlage.rowDeni.TypDenitrifikation;
                    // The volume share is set only for a non-zero denitrification type.
                    if (Inventory.Klaeranlage.rowDeni.TypDenitrifikation != 0)
                    {
                        GesimVars.VOLFAK[0] = Inventory.Klaeranlage.rowDeni.AnteilDenitriVolGesamtVol;
                    }

                    // Temperatur
                    //-----------
                    GesimVars.TEMP[0] = rowNow.MittlereTemperaturBB;
                    // The flag becomes 0 or 1. Monthly factors are parsed from the row's string
                    // only when the annual cycle is on.
                    GesimVars.JTEMP[0] = Convert.ToInt32(rowNow.MitJahresgang);
                    if (rowNow.MitJahresgang == true)
                    {
                        Inventory.MonatsfaktorenInfo tempMonatsfaktoren = new Evdania.Kosim.Data.Inventory.MonatsfaktorenInfo();
                        tempMonatsfaktoren.SetFaktorenFromString(rowNow.MonatsfaktorenJahresgang);
                        foreach (Inventory.MonatsfaktorenInfo.Monate month in Enum.GetValues(typeof(Inventory.MonatsfaktorenInfo.Monate)))
                        {
                            // Each month's enum value, cast to int, is the first index into TEMPM.
                            // The second index is always 0.
                            GesimVars.TEMPM[(int)month, 0] = tempMonatsfaktoren.GetValue(month);
                        }
                    }

                    //Schlammhaushalt
                    GesimVars.FEEDR1[0] = rowNow.Ruecklaufschlammverhaeltnis;
                    GesimVars.TBB[0] = rowNow.SchlammalterBelebung;
                    GesimVars.TSBB[0] = rowNow.Schlammgehalt;
                    GesimVars.VCSBE[0] = rowNow.VerhaeltnisCSB_BSB;
                    GesimVars.ANACHB[0] = rowNow.GrundflaecheNachklaerbecken;
                    GesimVars.HNACHB[0] = rowNow.MittlereHoeheNachklaerbecken;
                    GesimVars.DAI[0] = rowNow.MaxAbsinkgeschwindigkeit;
                    GesimVars.ISV[0] = rowNow.Schlammindex;

                    // Filter
                    //-------
                    //In filter auslaufen lassen
                    GesimVars.NFILTR = Convert.ToInt32(rowNow.FilterVorhanden);
                    // Filter factors are filled only when a filter exists.
                    if (rowNow.FilterVorhanden == true)
                    {
                        GesimVars.FFILTS[0] = rowNow.VerrFaktTSAbtriebNB;
                        GesimVars.FFILTP[0] = rowNow.VerrFaktPhosphorAbflauf;
                        GesimVars.FFILTN[0] = rowNow.VerrFaktNH4_N;
                    }

                    // Tropfkoerper
                    //-------------
                    GesimVars.NTROPF = Convert.ToInt32(rowNow.TropfkoerperVorhanden);
                    // Trickling filter values are filled only when a trickling filter exists.
                    if (rowNow.TropfkoerperVorhanden == true)
                    {
                        GesimVars.ATROPF[0] = rowNow.GrundflaecheTropfkoerper;
                        GesimVars.HTROPF[0] = rowNow.MittlereHoeheTropfkoerper;
                        GesimVars.ARTK[0] = rowNow.SpezBewuchsflaeche;
                        GesimVars.TSABTK[0] = rowNow.FeststoffTropfkoerperAblauf;
                        GesimVars.DENITK[0] = rowNow.FaktNO3Reduktion;
                    }

                    // Runs once per Modus 2 plant with the Vars filled above. GesimSimulation
                    // later looks for the plant's CSV output by its name and the inventory file
                    // name.
                    gesimSimulation.Run("", GesimVars);
                }
            }

        }

        #endregion Gesim

    } // klasse simulationsmanager
} // namespace
