/*
 * Imports ISYBAU 96 sewer network data and turns it into inventory data. ReadInputFiles always
 * reads the K file and may then read a special-structure file, either in ST format or as SB XML.
 * It passes each file to a format-specific manager that works on the shared ISYBAU96 dataset and
 * gets this instance by reference. It keeps one success flag per file and combines them into its
 * result. StartProcess then runs a fixed sequence of processing steps on that dataset and finishes
 * by exporting to the inventory, writing protocol sections and reporting progress through GUI
 * delegates along the way. Resource strings also drive the two-way mapping between object type
 * numbers and their display names.
 */
namespace Evdania.Kosim.Data.ImportISYBAU96
{
	#region using directives

  using System;
	using System.Collections;
	using System.Data;
	using System.IO;
	using System.Reflection;
  using System.Resources;
  using System.Globalization;

  using Evdania.Kosim.Data.Inventory;
  using Evdania.IO;
  using System.Xml;

	#endregion using directives

  /// <summary>
  /// Basisklasse für den ISYBAU-Import.
  /// </summary>
  public class ImportISYBAU96Manager
	{
    #region Objekte

    ///<summary>Konstante für die Bezeichnung der Version im Kennsatz CSV-Datei</summary>
		public static string KENNUNG_CSV = "EVDANIA KOSIM 7.2 INVENT";
    ///<summary>Konstante für den Kennsatz der K-Datei</summary>
    public static string KENNUNG_K = "K 0196";
    ///<summary>Konstante für den Kennsatz der ST-Datei</summary>
    public static string KENNUNG_ST = "ST0196";
    ///<summary>Konstante für die Bezeichnung der Version im Kennsatz CSV-Datei</summary>
    public static string VERSION_TEXT = "7.2.0";
    ///<summary>Konstante für die Hauptversionsnummer der Applikation</summary>
    public static short VERSION_MAJOR = 7;
    ///<summary>Konstante für die Nebenversionsnummer der Applikation</summary>
    public static short VERSION_MINOR =  2;
    ///<summary>Konstante für die Builversion der Applikation</summary>
    public static short VERSION_BUILD =  0;

    ///<summary>Name der Konfigurationsdatei für den ISYBAU96-Import</summary>
    public static string configFilename = "ImportISYBAU.config";
    /// <summary>Name der XSL-Datei</summary>
    public static string xslProtokollFilename    = "Protokoll.xsl";

    /// <summary>Datenformat der Importdatei.</summary>
    public enum Formattyp {XML, CSV, FTN, K, ST, SB};
    /// <summary>
    /// Read and Write both branch on this value. Read handles only K, ST and SB, and Write handles
    /// only CSV and SB, so every other value makes that call do nothing.
    /// </summary>
    private Formattyp format = Formattyp.XML;
    /// <summary>Datenformat der Importdatei.</summary>
    public Formattyp Format { get => format; set => format = value; }

	  /// <summary>
	  /// ReadInputFiles sets this before each Read call so that it matches the Format chosen for
	  /// that file.
	  /// </summary>
	  private string filename;
    /// <summary>Filename der Importdatei.</summary>
    public string Filename { get => filename; set => filename = value; }

	  /// <summary>
	  /// WriteCSV copies this into CSVManager.WithHeader just before writing.
	  /// </summary>
	  private bool csvHeader;
    /// <summary>Flag, ob in einer CSV-Datei eine Typzeile mitgeschrieben werden soll.</summary>
    public bool CSVHeader { get => csvHeader; set => csvHeader = value; }

    /// <summary>Zugriff auf die Ressourcendatei</summary>
    internal ResourceManager rm;
    /// <summary>NumberFormatInfo</summary>
    internal NumberFormatInfo nf;
    /// <summary>ISYBAU96-Dataset</summary>
    public ISYBAU96 dsIsybau96;
	  /// <summary>Zugriff auf das Inventory-Dataset</summary>
    public InventoryManager managerInvent;
  	/// <summary>
  	/// Holds this same instance; Init assigns it. A class instance's `this` cannot be passed by
  	/// ref, so the processing steps in StartProcess and Delete_TypKDaten receive this field
  	/// instead.
  	/// </summary>
  	private ImportISYBAU96Manager manager;
    /// <summary>
    /// Only ReadK assigns it; it stays false until a K read has run and reported success.
    /// </summary>
    private bool read_ok_K;
    /// <summary><c>True</c>, wenn der Kanaldatensatz (K) erfolgreich gelesen wurde.</summary>
    public bool Read_OK_K => read_ok_K;
    /// <summary>
    /// ReadST or ReadSB assign it, and ReadInputFiles sets it to true directly when no
    /// special-structure file is configured, so a missing optional file does not count as a
    /// failure.
    /// </summary>
    private bool read_ok_SB;
    /// <summary><c>True</c>, wenn der Sonderbauwerksdatensatz (SB) (bzw. ST) erfolgreich gelesen wurde.</summary>
    public bool Read_OK_SB => read_ok_SB;
    /// <summary>ResourceManager für den Zugriff auf die String-Ressourcen</summary>
    public static ResourceManager rmStr;

    /// <summary>Delegat für den Progress-Aufruf, aus der GUI-Ebene schritt-weiter.</summary>
    public SetStepEventHandler setStep;
    /// <summary>Delegat für den Progress-Aufruf, aus der GUI-Ebene wieviele schritte.</summary>
    public SetMaxStepEventHandler setMaxStep;
    /// <summary>Delegat für den Progress-Aufruf, aus der GUI-Ebene die Aktionsmeldung.</summary>
    public SetActionMsgEventHandler setActionMsg;

    #endregion Objekte

    #region Konstruktoren
    /// <summary>
    /// Konstruktor der Klasse
    /// </summary>
	  /// <param name="managerInventory">Zugriff auf das Kanalstammdatenset</param>
    public ImportISYBAU96Manager(ref InventoryManager managerInventory)
	  {
		  // All field setup lives in Init.
		  Init(ref managerInventory);
	  }
    #endregion Konstruktoren

    #region Methods

    /// <summary>
    /// Parameter der Klasse festlegen.
    /// </summary>
	  /// <param name="managerInventory">InventoryManager</param>
    private void Init(ref InventoryManager managerInventory)
    {
      format = Formattyp.XML;
      // rmStr is static, so every new instance replaces the resource manager that all instances
      // and the static users of rmStr share.
      rmStr = new ResourceManager("Evdania.Kosim.Data.ImportISYBAU96.ResxStrings",Assembly.GetExecutingAssembly());
      // Resolves the object type names used by TypAsString and StringAsTyp from the assembly of
      // the runtime type.
      rm = new ResourceManager("Evdania.Kosim.Data.Inventory.KosimObjekt", GetType().Assembly);
      dsIsybau96 = new ISYBAU96();
      managerInvent = managerInventory;
      // Custom number format with no group separator and a point as decimal separator, so a value
      // such as 1234.5 is written as "1234.5" whatever the current culture is.
      nf = new NumberFormatInfo();
      nf.NumberGroupSeparator = "";
      nf.NumberDecimalSeparator = ".";
      // Stores the self reference so it can be passed by ref later.
      manager = this;
    }

    /// <summary>
    /// Liest die Importdateien, die notwendig sind, um ein vollständiges Stammdatenset anzulegen
    /// </summary>
    /// <returns>Liefert true oder false</returns>
    public bool ReadInputFiles()
    {
      // The K file is always read first, each read wrapped in its own protocol subsection.
      Format = Formattyp.K;
      Filename = Randbedingungen.FullFileKanalstammdaten;
      Protokoll.WriteStartUnterschrittXML(rmStr.GetString("EinlesenTypK"));
      Read();
      Protokoll.WriteEndUnterschrittXML();
      // An empty path means no special-structure file; only then is the SB flag forced to true.
      if (Randbedingungen.FullFileSonderbauwerke != "")
      {
        // IsTypST picks the fixed ST format; otherwise the file is treated as SB and read through
        // XMLManager.
        if (Randbedingungen.IsTypST)
        {
          Format = Formattyp.ST;
          Protokoll.WriteStartUnterschrittXML(rmStr.GetString("EinlesenTypST"));
        }
        else
        {
          Format = Formattyp.SB;
          Protokoll.WriteStartUnterschrittXML(rmStr.GetString("EinlesenTypSB"));
        }
        Filename = Randbedingungen.FullFileSonderbauwerke;
        Read();
        Protokoll.WriteEndUnterschrittXML();
      }
      else
        read_ok_SB = true;
      // The non-short-circuit OR evaluates both flags; the result is false when either read
      // failed. For example, K ok and SB failed gives !true | !false = true, so the method returns
      // false.
      if (!read_ok_K | !read_ok_SB)
        return false;
      return true;
    }

    /// <summary>
    /// Methode delegiert zu den einzelnen Handlern, bestimmt anhand des Datenformates
    /// </summary>
    private void Read()
    {
      // Dispatches on the current format; XML, CSV and FTN fall through with no read and leave
      // both flags unchanged.
      if (format == Formattyp.K)
        ReadK();
      else if(format == Formattyp.ST)
        ReadST();
      else if(format == Formattyp.SB)
        ReadSB();
    }

    /// <summary>
    /// Each reader copies `this` into a local because a ref argument must be a variable, then
    /// stores the manager's Read result as the file's success flag.
    /// </summary>
    private void ReadK()
    {
      ImportISYBAU96Manager manager = this;
      KManager fManager = new KManager(ref manager);
      read_ok_K = fManager.Read();
    }
    private void ReadST()
    {
      ImportISYBAU96Manager manager = this;
      STManager fManager = new STManager(ref manager);
      read_ok_SB = fManager.Read();
    }
    /// <summary>
    /// SB data is read with XMLManager, the same class WriteSB uses for export.
    /// </summary>
    private void ReadSB()
    {
      ImportISYBAU96Manager manager = this;
      XMLManager fManager = new XMLManager(ref manager);
      read_ok_SB = fManager.Read();
    }

    /// <summary>
    /// Exportiert das Dataset in verschiedene Dateiformate
    /// </summary>
    public void Write()
    {
      // Only CSV and SB have writers; any other Format value returns without writing.
      if (format == Formattyp.CSV)
        WriteCSV();
      else if (format == Formattyp.SB)
        WriteSB();
    }

    private void WriteCSV()
    {
      ImportISYBAU96Manager manager = this;
      CSVManager csvManager = new CSVManager(ref manager);
      csvManager.WithHeader = csvHeader;
      csvManager.Write();
    }
    /// <summary>
    /// Uses a fresh XMLManager bound to this instance, as ReadSB does.
    /// </summary>
    private void WriteSB()
    {
      ImportISYBAU96Manager manager = this;
      XMLManager xmlManager = new XMLManager(ref manager);
      xmlManager.Write();
    }
    
    /// <summary>
    /// Löscht alle Daten des Inventory-Datasets.
    /// </summary>
    public void ClearInventory()
    {
    }

    /// <summary>
    /// Löscht alle Daten des ISYBAU-Datasets.
    /// </summary>
    public void ClearIsybau()
    {
      // Clears the K tables first and then the special-structure table.
      ClearTypK();
      ClearSB();
    }

    /// <summary>
    /// Löscht alle Datensätze vom Typ K im ISYBAU-Dataset.
    /// </summary>
    public void ClearTypK()
    {
      // Only these three tables hold K data; Speichereinrichtung is left for ClearSB.
      dsIsybau96.Schacht.Clear();
      dsIsybau96.Haltung.Clear();
		  dsIsybau96.TEGebiet.Clear();
    }

    /// <summary>
    /// Löscht alle Datensätze vom Typ ST und SB im ISYBAU-Dataset.
    /// </summary>
    public void ClearSB()
    {
      dsIsybau96.Speichereinrichtung.Clear();
    }

    /// <summary>
    /// Methode liefert den Bezeichnungsstring übergebenen int-wertes eines Objekttypes
    /// </summary>
    /// <param name="iTyp">Objekttyp</param>
    /// <returns>Liefert den Bezeichnungsstring</returns>
    public string TypAsString(int iTyp)
    {
      string typ;
      // The cast does not validate iTyp, so any number without a matching case below falls to the
      // default branch.
      switch ((KosimObjekt.Objekttyp)iTyp)
      {
        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT: typ = rm.GetString("TypParametersatzAbflussBefestigt");
          break;
        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT: typ = rm.GetString("TypParametersatzAbflussUnbefestigt");
          break;
        case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH: typ = rm.GetString("TypParametersatzAbflussNatuerlich");
          break;
        case KosimObjekt.Objekttyp.FLAECHE: typ = rm.GetString("TypFlaeche");
          break;
        case KosimObjekt.Objekttyp.PERIODE: typ = rm.GetString("TypPeriode");
          break;
        case KosimObjekt.Objekttyp.PGANGLINIE: typ = rm.GetString("TypPGanglinie");
          break;
        case KosimObjekt.Objekttyp.PGANGLINIEELEMENT: typ = rm.GetString("TypPGanglinieElement");
          break;
        case KosimObjekt.Objekttyp.KENNLINIE: typ = rm.GetString("TypKennlinie");
          break;
        case KosimObjekt.Objekttyp.ZEITREIHE: typ = rm.GetString("TypZeitreihe");
          break;
        case KosimObjekt.Objekttyp.GEBIET: typ = rm.GetString("TypGebiet");
          break;
        case KosimObjekt.Objekttyp.SCHACHT: typ = rm.GetString("TypSchacht");
          break;
        case KosimObjekt.Objekttyp.EINZELEINLEITER: typ = rm.GetString("TypEinzeleinleiter");
          break;
        case KosimObjekt.Objekttyp.MULDE: typ = rm.GetString("TypMulde");
          break;
        case KosimObjekt.Objekttyp.RIGOLE: typ = rm.GetString("TypRigole");
          break;
        case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK: typ = rm.GetString("TypMischwasserbauwerk");
          break;
        case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN: typ = rm.GetString("TypRegenrueckhaltebecken");
          break;
        case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG: typ = rm.GetString("TypRegenwassernutzung");
          break;
        case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG: typ = rm.GetString("TypRegenwasserbehandlung");
          break;
        case KosimObjekt.Objekttyp.TRANSPORT: typ = rm.GetString("TypTransport");
          break;
        case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE: typ = rm.GetString("TypParametersatzTWAbflussspende");
          break;
        case KosimObjekt.Objekttyp.KLAERANLAGE: typ = rm.GetString("TypKlaeranlage");
          break;
        case KosimObjekt.Objekttyp.VERZWEIGUNG: typ = rm.GetString("TypVerzweigung");
          break;
        case KosimObjekt.Objekttyp.STOFFGROESSEN:	typ = rm.GetString("TypStoffgroessen");
          break;
        case KosimObjekt.Objekttyp.FIRMENDATEN:	typ = rm.GetString("TypFirmendaten");
          break;
        case KosimObjekt.Objekttyp.PROJEKTDATEN:	typ = rm.GetString("TypProjektdaten");
          break;
        case KosimObjekt.Objekttyp.SIMULATIONSGRUNDDATEN:	typ = rm.GetString("TypSimulationsgrunddaten");
          break;
        case KosimObjekt.Objekttyp.RECHENLAUFDATEN: typ = rm.GetString("TypRechenlaufdaten");
          break;
        case KosimObjekt.Objekttyp.STOFFRWELEMENT: typ = rm.GetString("TypStoffRWElement");
          break;
        case KosimObjekt.Objekttyp.STOFFRW: typ = rm.GetString("TypStoffRW");
          break;
        case KosimObjekt.Objekttyp.STOFFTWELEMENT: typ = rm.GetString("TypStoffTWElement");
          break;
        case KosimObjekt.Objekttyp.STOFFTW: typ = rm.GetString("TypStoffTW");
          break;
        case KosimObjekt.Objekttyp.VERDUNSTUNG: typ = rm.GetString("TypVerdunstung");
          break;
        case KosimObjekt.Objekttyp.REGENSCHREIBER:typ = rm.GetString("TypRegenschreiber");
          break;
        // Unknown type numbers give an empty string rather than throwing.
        default: typ = "";
          break;
      }
      return typ;
    }

    /// <summary>
    /// Methode liefert den Objekttypen in Integerform zum übergebenen Bezeichnungsstring
    /// </summary>
    /// <param name="sTyp">Bezeichnungsstring</param>
    /// <returns>Liefert den Objekttyp lt. Konstantendefinition</returns>
    public int StringAsTyp(string sTyp)
    {
      // Starts at 0, so a string that matches none of the names below yields 0. Comparisons run in
      // order and the first equal resource string wins; sTyp must not be null, because CompareTo
      // is called on it.
      KosimObjekt.Objekttyp typ=0;
      if (sTyp.CompareTo(rm.GetString("TypParametersatzAbflussBefestigt")) == 0)
        typ = KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT;
      else if (sTyp.CompareTo(rm.GetString("TypParametersatzAbflussUnbefestigt")) == 0)
        typ = KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT;
      else if (sTyp.CompareTo(rm.GetString("TypParametersatzAbflussNatuerlich")) == 0)
        typ = KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH;
      else if (sTyp.CompareTo(rm.GetString("TypFlaeche")) == 0)
        typ = KosimObjekt.Objekttyp.FLAECHE;
      else if (sTyp.CompareTo(rm.GetString("TypGebiet")) == 0)
        typ = KosimObjekt.Objekttyp.GEBIET;
      else if (sTyp.CompareTo(rm.GetString("TypPeriode")) == 0)
        typ = KosimObjekt.Objekttyp.PERIODE;
      else if (sTyp.CompareTo(rm.GetString("TypPGanglinie")) == 0)
        typ = KosimObjekt.Objekttyp.PGANGLINIE;
      else if (sTyp.CompareTo(rm.GetString("TypPGanglinieElement")) == 0)
        typ = KosimObjekt.Objekttyp.PGANGLINIEELEMENT;
      else if (sTyp.CompareTo(rm.GetString("TypKennlinie")) == 0)
        typ = KosimObjekt.Objekttyp.KENNLINIE;
      else if (sTyp.CompareTo(rm.GetString("TypZeitreihe")) == 0)
        typ = KosimObjekt.Objekttyp.ZEITREIHE;
      else if (sTyp.CompareTo(rm.GetString("TypSchacht")) == 0)
        typ = KosimObjekt.Objekttyp.SCHACHT;
      else if (sTyp.CompareTo(rm.GetString("TypEinzeleinleiter")) == 0)
        typ = KosimObjekt.Objekttyp.EINZELEINLEITER;
      else if (sTyp.CompareTo(rm.GetString("TypMulde")) == 0)
        typ = KosimObjekt.Objekttyp.MULDE;
      else if (sTyp.CompareTo(rm.GetString("TypRigole")) == 0)
        typ = KosimObjekt.Objekttyp.RIGOLE;
      else if (sTyp.CompareTo(rm.GetString("TypMischwasserbauwerk")) == 0)
        typ = KosimObjekt.Objekttyp.MISCHWASSERBAUWERK;
      else if (sTyp.CompareTo(rm.GetString("TypRegenrueckhaltebecken")) == 0)
        typ = KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN;
      else if (sTyp.CompareTo(rm.GetString("TypRegenwassernutzung")) == 0)
        typ = KosimObjekt.Objekttyp.REGENWASSERNUTZUNG;
      else if (sTyp.CompareTo(rm.GetString("TypRegenwasserbehandlung")) == 0)
        typ = KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG;
      else if (sTyp.CompareTo(rm.GetString("TypParametersatzTWAbflussspende")) == 0)
        typ = KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE;
      else if (sTyp.CompareTo(rm.GetString("TypTransport")) == 0)
        typ = KosimObjekt.Objekttyp.TRANSPORT;
      else if (sTyp.CompareTo(rm.GetString("TypKlaeranlage")) == 0)
        typ = KosimObjekt.Objekttyp.KLAERANLAGE;
      else if (sTyp.CompareTo(rm.GetString("TypVerzweigung")) == 0)
        typ = KosimObjekt.Objekttyp.VERZWEIGUNG;
      else if (sTyp.CompareTo(rm.GetString("TypStoffgroessen")) == 0)
        typ = KosimObjekt.Objekttyp.STOFFGROESSEN;
      else if (sTyp.CompareTo(rm.GetString("TypFirmendaten")) == 0)
        typ = KosimObjekt.Objekttyp.FIRMENDATEN;
      else if (sTyp.CompareTo(rm.GetString("TypProjektdaten")) == 0)
        typ = KosimObjekt.Objekttyp.PROJEKTDATEN;
      else if (sTyp.CompareTo(rm.GetString("TypSimulationsgrunddaten")) == 0)
        typ = KosimObjekt.Objekttyp.SIMULATIONSGRUNDDATEN;
      else if (sTyp.CompareTo(rm.GetString("TypRechenlaufdaten")) == 0)
        typ = KosimObjekt.Objekttyp.RECHENLAUFDATEN;
      else if (sTyp.CompareTo(rm.GetString("TypStoffRWElement")) == 0)
        typ = KosimObjekt.Objekttyp.STOFFRWELEMENT;
      else if (sTyp.CompareTo(rm.GetString("TypStoffRW")) == 0)
        typ = KosimObjekt.Objekttyp.STOFFRW;
      else if (sTyp.CompareTo(rm.GetString("TypStoffTWElement")) == 0)
        typ = KosimObjekt.Objekttyp.STOFFTWELEMENT;
      else if (sTyp.CompareTo(rm.GetString("TypStoffTW")) == 0)
        typ = KosimObjekt.Objekttyp.STOFFTW;
      else if (sTyp.CompareTo(rm.GetString("TypVerdunstung")) == 0)
        typ = KosimObjekt.Objekttyp.VERDUNSTUNG;
      else if (sTyp.CompareTo(rm.GetString("TypRegenschreiber")) == 0)
        typ = KosimObjekt.Objekttyp.REGENSCHREIBER;

      // For each type listed here, the result is the inverse of TypAsString, as long as the
      // resource names are distinct.
      return (int)typ;
    }

    /// <summary>
    /// Setzen der Beziehungen zwischen den Paramtertabellen 
    /// </summary>
	  /// <param name="manager">ImportISYBAU-Manager des ISYBAU-Datasets</param>
    public void SetRelationsinDataSet(ref ImportISYBAU96Manager manager)
    {
      // Adds a relation from Schacht.name to Haltung.vonSchachtname with the default constraints:
      // a unique constraint on Schacht.name and a foreign key on Haltung. Relation names must be
      // unique within a dataset, so this runs once per dataset instance.
      manager.dsIsybau96.Relations.Add("AngeschlosseneHaltungen", manager.dsIsybau96.Schacht.Columns["name"], manager.dsIsybau96.Haltung.Columns["vonSchachtname"]);
      // This self-relation is created without constraints, so vonSchachtname need not be unique.
      // For a pipe running from A to B, its child rows are the pipes whose bisSchachtname is A,
      // which are the pipes that end where it starts.
      manager.dsIsybau96.Haltung.ChildRelations.Add("Haltungsvorgaenger", manager.dsIsybau96.Haltung.Columns["vonSchachtname"], manager.dsIsybau96.Haltung.Columns["bisSchachtname"], false);
      // This is the reverse pairing. For a pipe running from A to B, its child rows are the pipes
      // whose vonSchachtname is B, which are the pipes that start where it ends.
      manager.dsIsybau96.Haltung.ChildRelations.Add("Haltungsnachgaenger", manager.dsIsybau96.Haltung.Columns["bisSchachtname"], manager.dsIsybau96.Haltung.Columns["vonSchachtname"], false);
    }

    /// <summary>
    /// Bereinigen einer übergebenen ArrayList
    /// </summary>
	  /// <param name="liste">ArrayList</param>
    public void BereinigeArrayList(ref ArrayList liste)
    {
      // Removes duplicates in place, comparing entries by ToString and keeping the first
      // occurrence; for example [a, b, a, c, b] becomes [a, b, c]. The check is quadratic, and a
      // null entry would throw on ToString.
      if (liste.Count > 1)
      {
        for (int i = 0; i < liste.Count; i++)
        {
          if (liste.Count > 1)
            for (int j = i + 1; j < liste.Count; j++)
            {
              if (liste[i].ToString() == liste[j].ToString())
              {
                liste.RemoveAt(j);
                // RemoveAt shifts later entries left by one, so j steps back to test the entry
                // that moved into position j.
                j--;
              }
            }
        }
      }
    }

    /// <summary>
    /// Kopiert die eingebettete Datei <paramref name="filename"/> in das Verzeichnis <paramref name="pfad"/>
    /// </summary>
    /// <returns>true, wenn das Kopieren ok war, sonst false</returns>
    internal static bool CopyConfigFileToUserAppData(string pfad, string filename)
    {
      // Streams are declared outside the try so the finally block can close whichever ones were
      // opened.
      FileStream fs = null;
      BinaryWriter bw = null;
      BinaryReader br = null;

      try
      {
        // The resource name is the fixed prefix plus filename. If no such resource exists,
        // GetManifestResourceStream returns null, the BinaryReader constructor throws, and the
        // outer catch returns false.
        br = new BinaryReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Kosim.Data.ImportISYBAU96." + filename));
        // pfad is joined to filename directly, so it must end with a directory separator.
        // FileMode.Create overwrites an existing file.
        fs = new FileStream(pfad + filename, FileMode.Create);
        bw = new BinaryWriter(fs);
        bool endOfStream = false;
        while (!endOfStream)
        {
          // Copies one byte at a time until ReadByte throws at the end of the stream. The catch
          // treats any exception in this loop, including a write failure, as the end of the data.
          try //reading at the end of the file throws an exception
          {
            bw.Write(br.ReadByte());
          }
          catch
          {
            endOfStream = true;
          }//end catch
        }//end while
      }
      catch
      {
        // Any failure while opening returns false. The finally block still runs and closes the
        // streams.
        return false;
      }
      finally
      {
        if (br != null)
          br.Close();
        if (bw != null)
          bw.Close();
        if (fs != null)
          fs.Close();
      }
      return true;
    }//end CopyConfigFileToUserAppData

    #region EventHandler
    ///<summary>Setzen des Fortschrittesbalken um einen Schritt.</summary>
    internal void SetStep()
    {
      // The null checks let the import run without a GUI attached. StartProcess and
      // Delete_TypKDaten call the delegate fields directly, though, so those need setActionMsg,
      // setMaxStep and setStep assigned.
      if (setStep != null)
        setStep();
    }
    ///<summary>Setzen die max. anzahl der Schritte auf dem Fortschrittesbalken.</summary>
    internal void SetMaxStep(long max)
    {
      if(setMaxStep != null)
        setMaxStep(max);
    }
    ///<summary>Setzen den Aktionstext auf dem Fortschrittesbalken.</summary>
    internal void SetActionMsg(string msg)
    {
      if (setActionMsg != null)
        setActionMsg(msg);
    }
    #endregion EventHandler

    #region fManager.Read Funktionen

    /// <summary>
    /// Advances the fixed-format reader and counts one progress step for each line actually read;
    /// at the end no step is counted.
    /// </summary>
    internal bool NextLine(ref FortranReader ftr)
    {
      bool gelesen = ftr.NextLine();
      if (gelesen)
        SetStep();
      return gelesen;
    }

    /// <summary>
    /// XmlTextReader.Read moves to the next node, so this counts one step per XML node rather than
    /// per text line.
    /// </summary>
    internal bool NextLine(ref XmlTextReader xmltr)
    {
      bool gelesen = xmltr.Read();
      if (gelesen)
        SetStep();
      return gelesen;
    }
    #endregion

    #endregion Methods

    #region Delegated Methods
    /// <summary>
    /// Beginnt den gesamten Aufbereitungsprozess der Daten.
    /// </summary>
    /// <param name="pfad">Zugriffspfad für den Proktollfile</param>
    public void StartProcess(string pfad)
    {
      // Opens the protocol section that WriteEndSchrittXML closes at the end of the method.
      Protokoll.WriteStartSchrittXML(rmStr.GetString("VerarbeitenDerDaten"));
      // Sets up the dataset relations before any processing step runs.
      SetRelationsinDataSet(ref manager);
      // Step 1 runs only when IsybauDaten is false. It removes pipes between special structures
      // and outlets.
      if (!Randbedingungen.IsybauDaten)
      {
        setActionMsg(rmStr.GetString("Schritt1von12"));
        Delete_TypKDaten();
      }
      setActionMsg(rmStr.GetString("Schritt2von12"));
      Einzeleinleiter.CreateEinzeleinleiter(ref manager);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(manager.dsIsybau96.GetXml());

      setActionMsg(rmStr.GetString("Schritt3von12"));
  		Fliesszeit.FliesszeitundGefaelle(ref manager);
      setActionMsg(rmStr.GetString("Schritt4von12"));
      Konsistenz.Pruefung02(ref manager);
      setActionMsg(rmStr.GetString("Schritt5von12"));
      // Steps 5 to 8 run unconditionally and in this order on the shared dataset.
      TEGebiet.Gebietsdatenaggregieren(ref manager);
      setActionMsg(rmStr.GetString("Schritt6von12"));
      Rumpfnetz.Speichereinrichtung(ref manager);
      setActionMsg(rmStr.GetString("Schritt7von12"));
      Rumpfnetz.Einzeleinleiter(ref manager);
      setActionMsg(rmStr.GetString("Schritt8von12"));
      Rumpfnetz.Gebietsauslaesse(ref manager);
      // Step 9 runs only when Rueckstauebenen is set.
      if (Randbedingungen.Rueckstauebenen)
      {
        setActionMsg(rmStr.GetString("Schritt9von12"));
        Rumpfnetz.Rueckstauebenen(ref manager);
      }
      setActionMsg(rmStr.GetString("Schritt10von12"));
      Rumpfnetz.Superposition(ref manager);
      // Step 11 runs when Grob or Translation is set; the non-short-circuit OR evaluates both
      // flags.
      if (Randbedingungen.Grob | Randbedingungen.Translation)
      {
        setActionMsg(rmStr.GetString("Schritt11von12"));
        Grobnetz.Grobnetzbildung(ref manager);
      }
      // The final step hands the processed dataset to ExportToKosimInventory.
      setActionMsg(rmStr.GetString("Schritt12von12"));
      ExportToKosimInventory exportToKosimInventory = new ExportToKosimInventory();
      exportToKosimInventory.StartExport(ref manager);
      Protokoll.WriteEndSchrittXML();
    }

    /// <summary>
    /// Methode zum löschen vorhandenden Datensätze vom Typ K
    /// </summary>
    private void Delete_TypKDaten()
    {
      // endschaechte holds end manhole names, and abflusswege collects one ArrayList of pipe names
      // per flow path.
      ArrayList endschaechte = new ArrayList();
      ArrayList abflusswege  = new ArrayList();
      ArrayList sbwerknamen  = new ArrayList();

      // Wraps the deletion in its own protocol subsection.
      Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("LoeschenHaltungenZwischenSBUndAuslass"));

      endschaechte = Find.GetEndschaechte(ref manager);
      sbwerknamen = Find.GetSonderbauwerknamen(ref manager);
      this.setMaxStep(sbwerknamen.Count);
      for (int i = 0; i < sbwerknamen.Count; i++)
        endschaechte.Remove(sbwerknamen[i]);
      // The progress maximum is reset once per phase: first to the number of remaining end
      // manholes, then to the number of collected paths.
      this.setMaxStep(endschaechte.Count);
      for (int i = 0; i < endschaechte.Count; i++)
      {
        // Flow paths for each remaining end manhole are appended together, with the
        // special-structure names passed to the tracing; each element added is itself an
        // ArrayList.
        abflusswege.AddRange(Fliesswegverfolgung.GetFliesswege_ohneVerzweigung(ref manager, endschaechte[i].ToString(), sbwerknamen));
        setStep();
      }
      this.setMaxStep(abflusswege.Count);
      for (int i = 0; i < abflusswege.Count; i++)
      {
        // Each path is cast back to ArrayList. Its entries are turned into names by ToString and
        // deleted one by one with the flag set to true.
        ArrayList abfluss = (ArrayList)abflusswege[i];
        for (int j = 0; j < abfluss.Count; j++)
        {
          Haltung.DeleteRow(ref manager, abfluss[j].ToString(), true);
        }
        // Schacht.DeleteRow runs once after each path's pipes have been deleted, with no manhole
        // name passed.
        Schacht.DeleteRow(ref manager);
        setStep();
      }
      Protokoll.WriteEndUnterschrittXML();
    }
    #endregion
  }
}
