/*
 * Reads and writes the simulation's binary result file. The file starts with a 512-byte header of
 * int32 slots. After it, each of five simulation types has a system block, a constants block and a
 * series of run records. Writing calls WriteHeader and then WriteBlock once per type; the Set*
 * helpers keep each block start, size and count both in a field and in that field's header slot,
 * so every Set* call moves the shared static writer and must be followed by a seek back. Reading
 * calls ReadHeader to fill the same fields, then ReadBlock per type, which walks tagged records
 * and passes each one to the ReadBin of the matching data class.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Evdania.IO;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
  /// <summary>Manager zum Lesen und schreiben der Original Formate </summary>
  /// <remarks>
  /// <para>
  /// Der <c>BINManager</c> schreibt die Simulationsergebnisse und die Simulationsparameter 
  /// in eine Binärdatei.
  /// </para>
  /// </remarks>
  public partial class BINManager : FormatManager
  {
    #region Varaiblen und Konstanten
    /// <summary>
    /// Static, so every instance shares this one writer. Only the two Write methods create it and
    /// WriteFinish closes it. Every Set* method and both SetDatensatzSize variants write through
    /// it, so they can only run between those calls.
    /// </summary>
    private static BINWriter binwr;
    /// <summary>
    /// Static record start used by both SetDatensatzSize variants. It has to be assigned before
    /// EndeDatensatz, because that setter measures from it at once.
    /// </summary>
    private static int       startDatensatz;
    private static int       endeDatensatz;

    /// <summary>
    /// Built by ReadHeader from the four version ints and compared with ProcessManager.GetVersion()
    /// to accept or reject a file.
    /// </summary>
    private System.Version version;
    //---------------------------------------------
    private int  typProgramm;
    /// <summary>
    /// Program type and version values. ReadHeader fills them from bytes 0 to 19 and
    /// SetProgrammInformations copies them to the manager. GetProgrammInformations copies them back
    /// before WriteHeader writes them to the file.
    /// </summary>
    private int  versionMajor;
    private int  versionMinor;
    private int  versionRevision;
    private int  versionBuild;

    /// <summary>
    /// Eleven header values per simulation type, in slot order: three absolute stream positions
    /// (system block, constants block, first run), five block lengths, then the counts of runs,
    /// simulated years and Stoffgroessen. ReadHeader or the Set* methods fill them. The read
    /// methods treat a 0 system start (Nachweis, Bemessung, FZB) or a 0 first-run start
    /// (Optimierung, Sensitivitaet) as an absent block.
    /// </summary>
    private int  blockNachweisSystemStart;
    private int  blockNachweisKonstantStart;
    private int  blockNachweisErsterRechenlaufStart;
    private int  sizeBlockNachweisRechenlauf;
    private int  sizeBlockNachweisBestand;
    private int  sizeBlockNachweisProzessJahr;
    private int  sizeBlockNachweisProzessMJW;
    private int  sizeBlockNachweisProzessLFZ;
    private int  anzahlNachweisRechenlaeufe;
    private int  anzahlNachweisSimulierteJahre;
    private int  anzahlNachweisStoffgroessen;

    /// <summary>
    /// The same eleven values for Bemessung, kept in header slots 128 to 168.
    /// </summary>
    private int  blockBemessungSystemStart;
    private int  blockBemessungKonstantStart;
    private int  blockBemessungErsterRechenlaufStart;
    private int  sizeBlockBemessungRechenlauf;
    private int  sizeBlockBemessungBestand;
    private int  sizeBlockBemessungProzessJahr;
    private int  sizeBlockBemessungProzessMJW;
    private int  sizeBlockBemessungProzessLFZ;
    private int  anzahlBemessungRechenlaeufe;
    private int  anzahlBemessungSimulierteJahre;
    private int  anzahlBemessungStoffgroessen;

    /// <summary>
    /// The same eleven values for the fictive central basin, header slots 192 to 232.
    /// </summary>
    private int  blockFZBSystemStart;
    private int  blockFZBKonstantStart;
    private int  blockFZBErsterRechenlaufStart;
    private int  sizeBlockFZBRechenlauf;
    private int  sizeBlockFZBBestand;
    private int  sizeBlockFZBProzessJahr;
    private int  sizeBlockFZBProzessMJW;
    private int  sizeBlockFZBProzessLFZ;
    private int  anzahlFZBRechenlaeufe;
    private int  anzahlFZBSimulierteJahre;
    private int  anzahlFZBStoffgroessen;

    /// <summary>
    /// The same eleven values for Optimierung, header slots 256 to 296.
    /// </summary>
    private int  blockOptimierungSystemStart;
    private int  blockOptimierungKonstantStart;
    private int  blockOptimierungErsterRechenlaufStart;
    private int  sizeBlockOptimierungRechenlauf;
    private int  sizeBlockOptimierungBestand;
    private int  sizeBlockOptimierungProzessJahr;
    private int  sizeBlockOptimierungProzessMJW;
    private int  sizeBlockOptimierungProzessLFZ;
    private int  anzahlOptimierungRechenlaeufe;
    private int  anzahlOptimierungSimulierteJahre;
    private int  anzahlOptimierungStoffgroessen;

    /// <summary>
    /// The same eleven values for Sensitivitaet, header slots 320 to 360.
    /// </summary>
    private int  blockSensitivitaetSystemStart;
    private int  blockSensitivitaetKonstantStart;
    private int  blockSensitivitaetErsterRechenlaufStart;
    private int  sizeBlockSensitivitaetRechenlauf;
    private int  sizeBlockSensitivitaetBestand;
    private int  sizeBlockSensitivitaetProzessJahr;
    private int  sizeBlockSensitivitaetProzessMJW;
    private int  sizeBlockSensitivitaetProzessLFZ;
    private int  anzahlSensitivitaetRechenlaeufe;
    private int  anzahlSensitivitaetSimulierteJahre;
    private int  anzahlSensitivitaetStoffgroessen;
                                   // HEADER
    // Header
    private const int posTypProgramm    = 0;  // Art des Programms (auch Version der Datei)
    /// <summary>
    /// Byte offsets in the header; each slot holds one int32, so neighbouring slots are 4 apart and
    /// the five program fields fill bytes 0 to 19. Only the Set* methods use these constants, as
    /// seek targets. ReadHeader and WriteHeader reach the same offsets just by reading or writing
    /// ints in sequence, so any change here must be matched by their filler counts.
    /// </summary>
    private const int posVersionMajor    = 4;  // Simulationsdaten: Versionsnummer
    private const int posVersionMinor    = 8;  // Simulationsdaten: Versionsnummer
    private const int posVersionRevision = 12; // Simulationsdaten: Versionsnummer
    private const int posVersionBuild    = 16; // Simulationsdaten: Versionsnummer


    // Simulation Nachweis
    private const int posBlockNachweisSystemStart       = 64;  // Beginn des Systemblocks
    /// <summary>
    /// Each simulation type owns a 64-byte section: 11 slots (44 bytes) from its base, here 64,
    /// then 5 filler ints (20 bytes). The next section therefore starts at 64 + 64 = 128.
    /// </summary>
    private const int posBlockNachweisKonstantStart     = 68;  // Beginn des Konstantenblocks
    private const int posBlockNachweisErsterRechenlaufStart = 72;  // Beginn des ersten Rechenlaufes
    private const int posSizeBlockNachweisRechenlauf    = 76;  // Blocklänge eines Rechenlaufes
    private const int posSizeBlockNachweisBestand       = 80;  // Blocklänge Bestand
    private const int posSizeBlockNachweisProzessJahr   = 84;  // Blocklänge Prozessdaten Jahr
    private const int posSizeBlockNachweisProzessMJW    = 88;  // Blocklänge Prozessdaten MJW
    private const int posSizeBlockNachweisProzessLFZ    = 92;  // Blocklänge Prozessdaten LFZ
    private const int posAnzahlNachweisRechenlaeufe     = 96;  // Anzahl der Rechenläufe
    private const int posAnzahlNachweisSimulierteJahre  = 100;  // Anzahl der simulierten Jahre
    private const int posAnzahlNachweisStoffgroessen    = 104; // Anzahl der Stoffgruppen
    
    
    // Simulation Bemessung
    private const int posBlockBemessungSystemStart       = 128;  // Beginn des Systemblocks
    /// <summary>
    /// Bemessung section with base 128; its slots end at 172, and filler pads it up to 192.
    /// </summary>
    private const int posBlockBemessungKonstantStart     = 132; // Beginn des Konstantenblocks
    private const int posBlockBemessungErsterRechenlaufStart = 136; // Beginn des ersten Rechenlaufes
    private const int posSizeBlockBemessungRechenlauf    = 140;  // Blocklänge eines Rechenlaufes
    private const int posSizeBlockBemessungBestand       = 144;  // Blocklänge Bestand
    private const int posSizeBlockBemessungProzessJahr   = 148; // Blocklänge Prozessdaten Jahr
    private const int posSizeBlockBemessungProzessMJW    = 152; // Blocklänge Prozessdaten MJW
    private const int posSizeBlockBemessungProzessLFZ    = 156; // Blocklänge Prozessdaten LFZ
    private const int posAnzahlBemessungRechenlaeufe     = 160; // Anzahl der Rechenläufe
    private const int posAnzahlBemessungSimulierteJahre  = 164;  // Anzahl der simulierten Jahre
    private const int posAnzahlBemessungStoffgroessen    = 168; // Anzahl der Stoffgruppen

    // Simulation Fiktives Zentralbecken
    private const int posBlockFZBSystemStart       = 192;  // Beginn des Systemblocks
    /// <summary>
    /// Section with base 192; slots end at 236, and filler pads to 256.
    /// </summary>
    private const int posBlockFZBKonstantStart     = 196; // Beginn des Konstantenblocks
    private const int posBlockFZBErsterRechenlaufStart = 200; // Beginn des ersten Rechenlaufes
    private const int posSizeBlockFZBRechenlauf    = 204;  // Blocklänge eines Rechenlaufes
    private const int posSizeBlockFZBBestand       = 208;  // Blocklänge Bestand
    private const int posSizeBlockFZBProzessJahr   = 212; // Blocklänge Prozessdaten Jahr
    private const int posSizeBlockFZBProzessMJW    = 216; // Blocklänge Prozessdaten MJW
    private const int posSizeBlockFZBProzessLFZ    = 220; // Blocklänge Prozessdaten LFZ
    private const int posAnzahlFZBRechenlaeufe     = 224;  // Anzahl der Rechenläufe
    private const int posAnzahlFZBSimulierteJahre  = 228;  // Anzahl der simulierten Jahre
    private const int posAnzahlFZBStoffgroessen    = 232; // Anzahl der Stoffgruppen

    // Optimierung
    private const int posBlockOptimierungSystemStart       = 256;  // Beginn des Systemblocks
    /// <summary>
    /// Optimierung section with base 256; slots end at 300, and filler pads to 320.
    /// </summary>
    private const int posBlockOptimierungKonstantStart     = 260; // Beginn des Konstantenblocks
    private const int posBlockOptimierungErsterRechenlaufStart = 264; // Beginn des ersten Rechenlaufes
    private const int posSizeBlockOptimierungRechenlauf    = 268;  // Blocklänge eines Rechenlaufes
    private const int posSizeBlockOptimierungBestand       = 272;  // Blocklänge Bestand
    private const int posSizeBlockOptimierungProzessJahr   = 276; // Blocklänge Prozessdaten Jahr
    private const int posSizeBlockOptimierungProzessMJW    = 280; // Blocklänge Prozessdaten MJW
    private const int posSizeBlockOptimierungProzessLFZ    = 284; // Blocklänge Prozessdaten LFZ
    private const int posAnzahlOptimierungRechenlaeufe     = 288;  // Anzahl der Rechenläufe
    private const int posAnzahlOptimierungSimulierteJahre  = 292;  // Anzahl der simulierten Jahre
    private const int posAnzahlOptimierungStoffgroessen    = 296; // Anzahl der Stoffgruppen

    
    // Simulation Sensitivitaet
    private const int posBlockSensitivitaetSystemStart       = 320;  // Beginn des Systemblocks
    /// <summary>
    /// Sensitivitaet section with base 320. Its slots end at 364, and 37 filler ints (148 bytes)
    /// bring the header to 512, the bound ReadSystem checks against.
    /// </summary>
    private const int posBlockSensitivitaetKonstantStart     = 324; // Beginn des Konstantenblocks
    private const int posBlockSensitivitaetErsterRechenlaufStart = 328; // Beginn des ersten Rechenlaufes
    private const int posSizeBlockSensitivitaetRechenlauf    = 332;  // Blocklänge eines Rechenlaufes
    private const int posSizeBlockSensitivitaetBestand       = 336;  // Blocklänge Bestand
    private const int posSizeBlockSensitivitaetProzessJahr   = 340; // Blocklänge Prozessdaten Jahr
    private const int posSizeBlockSensitivitaetProzessMJW    = 344; // Blocklänge Prozessdaten MJW
    private const int posSizeBlockSensitivitaetProzessLFZ    = 348; // Blocklänge Prozessdaten LFZ
    private const int posAnzahlSensitivitaetRechenlaeufe     = 352;  // Anzahl der Rechenläufe
    private const int posAnzahlSensitivitaetSimulierteJahre  = 356;  // Anzahl der simulierten Jahre
    private const int posAnzahlSensitivitaetStoffgroessen    = 360; // Anzahl der Stoffgruppen
    

    /// <summary>
    /// Starts true and is cleared by WriteRechenlauf and WriteRechenlaufOptimierung after their
    /// first run. Block sizes go into the header only while it is set. Nothing here sets it back to
    /// true, so sizes are recorded only for the first run this instance writes, whichever
    /// simulation type that run belongs to.
    /// </summary>
    private bool writeHeaderinfos = true;

    #endregion Varaiblen und Konstanten

    #region Properties
    /// <summary>Liefert die Startposition eines Datensatzes im File</summary>
    public static int StartDatensatz
    {
      // Plain static accessor: reading or assigning it writes nothing to the file.
      get
      {
        return startDatensatz;
      }
      set
      {
        startDatensatz = value;
      }
    }

    /// <summary>Liefert die Endposition eines Datensatzes im File</summary>
    /// <remarks>Sobald der Endposition gesetzt wird, wird die Datensatz.Länge eingetragen
    /// und die neue Position an den Dateiende gesetzt.
    /// </remarks>
    public static int EndeDatensatz
    {
      get
      {
        return endeDatensatz;
      }
      // Unlike StartDatensatz, assigning here writes to the open file at once. The value must be
      // assigned first, because SetDatensatzSize reads it back through the property.
      set
      {
        endeDatensatz = value;
        SetDatensatzSize();
      }
    }

    /// <summary>
    /// Writes the record length into the int32 four bytes past StartDatensatz, then leaves the
    /// writer at EndeDatensatz. The length counts both end positions: StartDatensatz 1000 and
    /// EndeDatensatz 1199 give 1199 - 1000 + 1 = 200, written at 1004.
    /// </summary>
    private static void SetDatensatzSize()
    {
      binwr.Seek(StartDatensatz + 4, SeekOrigin.Begin);
      binwr.Write(EndeDatensatz - StartDatensatz + 1);
      binwr.Seek(EndeDatensatz, SeekOrigin.Begin);
    }

    /// <summary>
    /// Takes the end position directly and writes the length at StartDatensatz itself, not four
    /// bytes past it. StartDatensatz 1000 and endpos 1199 write 200 at 1000 and move the writer to
    /// 1199. EndeDatensatz is left unchanged.
    /// </summary>
    internal static void SetDatensatzSize(int endpos)
    {
      // Datensatzlänge setzten
      binwr.Seek(StartDatensatz, SeekOrigin.Begin);
      binwr.Write(endpos - StartDatensatz + 1);
      binwr.Seek(endpos, SeekOrigin.Begin);
    }

    /// <summary>Liefert die Anzahl der simulierten Rechenläufe</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Integer</returns>
    public int GetAnzahlRechenlaeufe(Simulationstyp simtype)
    {
      // Returns the run count held in memory, as filled by ReadHeader or SetAnzahlRechenlaeufe.
      // Any value other than the five types gives 0, a default that every Get* method in this
      // class shares.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return anzahlNachweisRechenlaeufe;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return anzahlBemessungRechenlaeufe;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return anzahlFZBRechenlaeufe;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return anzahlOptimierungRechenlaeufe;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return anzahlSensitivitaetRechenlaeufe;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Anzahl der simulierten Rechenläufe</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="anzahl">Anzahl der Rechenläufe</param>
    public void SetAnzahlRechenlaeufe(Simulationstyp simtype, int anzahl)
    {
      // Stores the count and overwrites its header slot in the open file, leaving the writer four
      // bytes past that slot. Callers must seek back to where they were writing; Write does this
      // with its saved posWo. Any other simtype changes neither the field nor the file. All Set*
      // methods share this behaviour.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          // Anzahl aktuelle Rechenlaufnummer übergeben
          anzahlNachweisRechenlaeufe = anzahl;
          binwr.BaseStream.Seek(posAnzahlNachweisRechenlaeufe, SeekOrigin.Begin);
          binwr.Write(anzahlNachweisRechenlaeufe);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          // Anzahl aktuelle Rechenlaufnummer übergeben
          anzahlBemessungRechenlaeufe = anzahl; 
          binwr.BaseStream.Seek(posAnzahlBemessungRechenlaeufe, SeekOrigin.Begin);
          binwr.Write(anzahlBemessungRechenlaeufe);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          // Anzahl aktuelle Rechenlaufnummer übergeben
          anzahlFZBRechenlaeufe = anzahl;
          binwr.BaseStream.Seek(posAnzahlFZBRechenlaeufe, SeekOrigin.Begin);
          binwr.Write(anzahlFZBRechenlaeufe);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          // Anzahl aktuelle Rechenlaufnummer übergeben
          anzahlOptimierungRechenlaeufe = anzahl;
          binwr.BaseStream.Seek(posAnzahlOptimierungRechenlaeufe, SeekOrigin.Begin);
          binwr.Write(anzahlOptimierungRechenlaeufe);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          // Anzahl aktuelle Rechenlaufnummer übergeben
          anzahlSensitivitaetRechenlaeufe = anzahl;
          binwr.BaseStream.Seek(posAnzahlSensitivitaetRechenlaeufe, SeekOrigin.Begin);
          binwr.Write(anzahlSensitivitaetRechenlaeufe);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Anzahl der Stoffgrössen</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Integer</returns>
    public int GetAnzahlStoffgroessen(Simulationstyp simtype)
    {
      // Both readers and writers use this count: the Bestand and process readers pass it to those
      // data-class readers that take a Stoffgroessen count.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return anzahlNachweisStoffgroessen;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.anzahlBemessungStoffgroessen;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return anzahlFZBStoffgroessen;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return anzahlOptimierungStoffgroessen;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return anzahlSensitivitaetStoffgroessen;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Anzahl der Stoffgrössen</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="anzahl">Anzahl der Stoffgrössen</param>
    public void SetAnzahlStoffgroessen(Simulationstyp simtype, int anzahl)
    {
      // Write calls this with Stoffgroessen.GetAnzahl for each type before writing that type's
      // block, so readers find the count in the header.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          anzahlNachweisStoffgroessen = anzahl;
          binwr.BaseStream.Seek(posAnzahlNachweisStoffgroessen, SeekOrigin.Begin);
          binwr.Write(anzahlNachweisStoffgroessen);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          anzahlBemessungStoffgroessen = anzahl; 
          binwr.BaseStream.Seek(posAnzahlBemessungStoffgroessen, SeekOrigin.Begin);
          binwr.Write(anzahlBemessungStoffgroessen);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          anzahlFZBStoffgroessen = anzahl;
          binwr.BaseStream.Seek(posAnzahlFZBStoffgroessen, SeekOrigin.Begin);
          binwr.Write(anzahlFZBStoffgroessen);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          anzahlOptimierungStoffgroessen = anzahl;
          binwr.BaseStream.Seek(posAnzahlOptimierungStoffgroessen, SeekOrigin.Begin);
          binwr.Write(anzahlOptimierungStoffgroessen);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          anzahlSensitivitaetStoffgroessen = anzahl;
          binwr.BaseStream.Seek(posAnzahlSensitivitaetStoffgroessen, SeekOrigin.Begin);
          binwr.Write(anzahlSensitivitaetStoffgroessen);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Anzahl der simulierten Jahre</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Integer</returns>
    public int GetAnzahlSimulierteJahre(Simulationstyp simtype)
    {
      // ReadRechenlauf uses this count to know how many year records follow one another after a
      // Jahr marker.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return anzahlNachweisSimulierteJahre;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.anzahlBemessungSimulierteJahre;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return anzahlFZBSimulierteJahre;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return anzahlOptimierungSimulierteJahre;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return anzahlSensitivitaetSimulierteJahre;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Anzahl der simulierten Jahre</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    public void SetAnzahlSimulierteJahre(Simulationstyp simtype)
    {
      // Unlike the other setters, this takes no value: each call adds one to the type's in-memory
      // count and writes the result to the header. WriteRechenlauf calls it once per simulated
      // year of run 1, counting on from whatever value the field held before.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          anzahlNachweisSimulierteJahre++; 
          binwr.BaseStream.Seek(posAnzahlNachweisSimulierteJahre, SeekOrigin.Begin);
          binwr.Write(anzahlNachweisSimulierteJahre);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          anzahlBemessungSimulierteJahre++; 
          binwr.BaseStream.Seek(posAnzahlBemessungSimulierteJahre, SeekOrigin.Begin);
          binwr.Write(anzahlBemessungSimulierteJahre);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          anzahlFZBSimulierteJahre++;
          binwr.BaseStream.Seek(posAnzahlFZBSimulierteJahre, SeekOrigin.Begin);
          binwr.Write(anzahlFZBSimulierteJahre);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          anzahlOptimierungSimulierteJahre++;
          binwr.BaseStream.Seek(posAnzahlOptimierungSimulierteJahre, SeekOrigin.Begin);
          binwr.Write(anzahlOptimierungSimulierteJahre);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          anzahlSensitivitaetSimulierteJahre++;
          binwr.BaseStream.Seek(posAnzahlSensitivitaetSimulierteJahre, SeekOrigin.Begin);
          binwr.Write(anzahlSensitivitaetSimulierteJahre);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert den Anfang des System Datenblocks
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Anfangsposition</returns>
    public int GetBlockSystemStart(Simulationstyp simtype)
    {
      // Absolute file position of the type's system block. ReadSystem treats any value below 512,
      // the header length, as no block.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return blockNachweisSystemStart;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.blockBemessungSystemStart;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return this.blockFZBSystemStart;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return this.blockOptimierungSystemStart;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return this.blockSensitivitaetSystemStart;
        default:
          return 0;
      }
    }



    /// <summary>Setzt den Anfang des System Datenblocks
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Anfangsposition</param>
    public void SetBlockSystemStart(Simulationstyp simtype,  int val)
    {
      // WriteSystem calls this with the position where the block begins, and again with 0 when
      // KosimSystem wrote nothing.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          blockNachweisSystemStart = val;
          binwr.BaseStream.Seek(posBlockNachweisSystemStart, SeekOrigin.Begin);
          binwr.Write(blockNachweisSystemStart);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          blockBemessungSystemStart = val; 
          binwr.BaseStream.Seek(posBlockBemessungSystemStart, SeekOrigin.Begin);
          binwr.Write(blockBemessungSystemStart);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          blockFZBSystemStart = val;
          binwr.BaseStream.Seek(posBlockFZBSystemStart, SeekOrigin.Begin);
          binwr.Write(blockFZBSystemStart);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          blockOptimierungSystemStart = val;
          binwr.BaseStream.Seek(posBlockOptimierungSystemStart, SeekOrigin.Begin);
          binwr.Write(blockOptimierungSystemStart);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          blockSensitivitaetSystemStart = val;
          binwr.BaseStream.Seek(posBlockSensitivitaetSystemStart, SeekOrigin.Begin);
          binwr.Write(blockSensitivitaetSystemStart);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert den Anfang des Konstanten Datenblocks
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Anfangsposition</returns>
    public int GetBlockKonstantStart(Simulationstyp simtype)
    {
      // Start of the constants block: ReadSystem stops one byte before it, and ReadKonstant seeks
      // here to begin.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return blockNachweisKonstantStart;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.blockBemessungKonstantStart;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return this.blockFZBKonstantStart;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return this.blockOptimierungKonstantStart;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return this.blockSensitivitaetKonstantStart;
        default:
          return 0;
      }
    }

    /// <summary>Setzt den Anfang des Konstanten Datenblocks
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Anfangsposition</param>
    public void SetBlockKonstantStart(Simulationstyp simtype, int val)
    {
      // WriteKonstant passes the current stream position, which is also where the system data just
      // written end.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          blockNachweisKonstantStart = val;
          binwr.BaseStream.Seek(posBlockNachweisKonstantStart, SeekOrigin.Begin);
          binwr.Write(blockNachweisKonstantStart);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          blockBemessungKonstantStart = val;
          binwr.BaseStream.Seek(posBlockBemessungKonstantStart, SeekOrigin.Begin);
          binwr.Write(blockBemessungKonstantStart);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          blockFZBKonstantStart = val;
          binwr.BaseStream.Seek(posBlockFZBKonstantStart, SeekOrigin.Begin);
          binwr.Write(blockFZBKonstantStart);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          blockOptimierungKonstantStart = val;
          binwr.BaseStream.Seek(posBlockOptimierungKonstantStart, SeekOrigin.Begin);
          binwr.Write(blockOptimierungKonstantStart);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          blockSensitivitaetKonstantStart = val;
          binwr.BaseStream.Seek(posBlockSensitivitaetKonstantStart, SeekOrigin.Begin);
          binwr.Write(blockSensitivitaetKonstantStart);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert den Anfang des ersten Rechenblockes
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Anfangsposition</returns>
    public int GetBlockErsterRechenlaufStart(Simulationstyp simtype)
    {
      // Start of the first run record. It marks the end of the constants block for ReadKonstant
      // and is the base every block size is measured from.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return blockNachweisErsterRechenlaufStart;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.blockBemessungErsterRechenlaufStart;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return this.blockFZBErsterRechenlaufStart;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return this.blockOptimierungErsterRechenlaufStart;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return this.blockSensitivitaetErsterRechenlaufStart;
        default:
          return 0;
      }
    }

    /// <summary>Setzt den Anfang des ersten Rechenblockes
    /// </summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Anfangsposition</param>
    public void SetBlockErsterRechenlaufStart(Simulationstyp simtype, int val)
    {
      // WriteBlock sets this when the first run begins: run 0 for Optimierung, run 1 otherwise.
      // With no run to write for a type it is not set and keeps its earlier value.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          blockNachweisErsterRechenlaufStart = val;
          binwr.BaseStream.Seek(posBlockNachweisErsterRechenlaufStart, SeekOrigin.Begin);
          binwr.Write(blockNachweisErsterRechenlaufStart);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          blockBemessungErsterRechenlaufStart = val; 
          binwr.BaseStream.Seek(posBlockBemessungErsterRechenlaufStart, SeekOrigin.Begin);
          binwr.Write(blockBemessungErsterRechenlaufStart);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          blockFZBErsterRechenlaufStart = val;
          binwr.BaseStream.Seek(posBlockFZBErsterRechenlaufStart, SeekOrigin.Begin);
          binwr.Write(blockFZBErsterRechenlaufStart);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          blockOptimierungErsterRechenlaufStart = val;
          binwr.BaseStream.Seek(posBlockOptimierungErsterRechenlaufStart, SeekOrigin.Begin);
          binwr.Write(blockOptimierungErsterRechenlaufStart);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          blockSensitivitaetErsterRechenlaufStart = val;
          binwr.BaseStream.Seek(posBlockSensitivitaetErsterRechenlaufStart, SeekOrigin.Begin);
          binwr.Write(blockSensitivitaetErsterRechenlaufStart);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Grösse des Bestandsblocks</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Blockgrösse</returns>
    public int GetSizeBlockBestand(Simulationstyp simtype)
    {
      // Length of the first run's Bestand record, counted from its DatenTyp marker to its end, as
      // SetSizeBlockBestand stores it.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return sizeBlockNachweisBestand;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return this.sizeBlockBemessungBestand;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return this.sizeBlockFZBBestand;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return this.sizeBlockOptimierungBestand;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return this.sizeBlockSensitivitaetBestand;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Grösse des Bestandsblocks</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Blockgrösse</param>
    public void SetSizeBlockBestand(Simulationstyp simtype, int val)
    {
      // val is the stream position after the Bestand record, not a length; the stored size is its
      // distance from the first run start. Start 2000 and val 2212 store 212. The other size
      // setters likewise take an end position and subtract whatever precedes their block.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          sizeBlockNachweisBestand = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockNachweisBestand, SeekOrigin.Begin);
          binwr.Write(sizeBlockNachweisBestand);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          sizeBlockBemessungBestand = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockBemessungBestand, SeekOrigin.Begin);
          binwr.Write(sizeBlockBemessungBestand);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          sizeBlockFZBBestand = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockFZBBestand, SeekOrigin.Begin);
          binwr.Write(sizeBlockFZBBestand);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          sizeBlockOptimierungBestand = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockOptimierungBestand, SeekOrigin.Begin);
          binwr.Write(sizeBlockOptimierungBestand);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          sizeBlockSensitivitaetBestand = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockSensitivitaetBestand, SeekOrigin.Begin);
          binwr.Write(sizeBlockSensitivitaetBestand);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Grösse des ProzessblockesJahr</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Blockgrösse</returns>
    public int GetSizeBlockProzessJahr(Simulationstyp simtype)
    {
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return sizeBlockNachweisProzessJahr;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return sizeBlockBemessungProzessJahr;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return sizeBlockFZBProzessJahr;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return sizeBlockOptimierungProzessJahr;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return sizeBlockSensitivitaetProzessJahr;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Grösse des ProzessblockesJahr</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Blockgrösse</param>
    public void SetSizeBlockProzessJahr(Simulationstyp simtype, int val)
    {
      // Subtracts the run start and the stored Bestand size from the end position, so
      // SetSizeBlockBestand must run first. Start 2000, Bestand 212 and val 3012 store 800, which
      // covers all year records of the run together.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          sizeBlockNachweisProzessJahr = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype);
          binwr.BaseStream.Seek(posSizeBlockNachweisProzessJahr, SeekOrigin.Begin);
          binwr.Write(sizeBlockNachweisProzessJahr);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          sizeBlockBemessungProzessJahr = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype);
          binwr.BaseStream.Seek(posSizeBlockBemessungProzessJahr, SeekOrigin.Begin);
          binwr.Write(sizeBlockBemessungProzessJahr);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          sizeBlockFZBProzessJahr = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype);
          binwr.BaseStream.Seek(posSizeBlockFZBProzessJahr, SeekOrigin.Begin);
          binwr.Write(sizeBlockFZBProzessJahr);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          sizeBlockOptimierungProzessJahr = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype);
          binwr.BaseStream.Seek(posSizeBlockOptimierungProzessJahr, SeekOrigin.Begin);
          binwr.Write(sizeBlockOptimierungProzessJahr);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          sizeBlockSensitivitaetProzessJahr = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype);
          binwr.BaseStream.Seek(posSizeBlockSensitivitaetProzessJahr, SeekOrigin.Begin);
          binwr.Write(sizeBlockSensitivitaetProzessJahr);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Grösse des ProzessblockesMJW</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Blockgrösse</returns>
    public int GetSizeBlockProzessMJW(Simulationstyp simtype)
    {
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return sizeBlockNachweisProzessMJW;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return sizeBlockBemessungProzessMJW;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return sizeBlockFZBProzessMJW;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return sizeBlockOptimierungProzessMJW;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return sizeBlockSensitivitaetProzessMJW;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Grösse des ProzessblockesMJW</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Blockgrösse</param>
    public void SetSizeBlockProzessMJW(Simulationstyp simtype, int val)
    {
      // Subtracts run start, Bestand size and Jahr size from val. WriteRechenlauf passes the
      // position after the MJW record, which it writes after the LFZ record. Start 2000, Bestand
      // 212, Jahr 800 and val 3700 store 688.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          sizeBlockNachweisProzessMJW = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype);
          binwr.BaseStream.Seek(posSizeBlockNachweisProzessMJW, SeekOrigin.Begin);
          binwr.Write(sizeBlockNachweisProzessMJW);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          sizeBlockBemessungProzessMJW = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype);
          binwr.BaseStream.Seek(posSizeBlockBemessungProzessMJW, SeekOrigin.Begin);
          binwr.Write(sizeBlockBemessungProzessMJW);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          sizeBlockFZBProzessMJW = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype);
          binwr.BaseStream.Seek(posSizeBlockFZBProzessMJW, SeekOrigin.Begin);
          binwr.Write(sizeBlockFZBProzessMJW);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          sizeBlockOptimierungProzessMJW = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype);
          binwr.BaseStream.Seek(posSizeBlockOptimierungProzessMJW, SeekOrigin.Begin);
          binwr.Write(sizeBlockOptimierungProzessMJW);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          sizeBlockSensitivitaetProzessMJW = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype);
          binwr.BaseStream.Seek(posSizeBlockSensitivitaetProzessMJW, SeekOrigin.Begin);
          binwr.Write(sizeBlockSensitivitaetProzessMJW);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Grösse des ProzessblockesLFZ</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Blockgrösse</returns>
    public int GetSizeBlockProzessLFZ(Simulationstyp simtype)
    {
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return sizeBlockNachweisProzessLFZ;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return sizeBlockBemessungProzessLFZ;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return sizeBlockFZBProzessLFZ;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return sizeBlockOptimierungProzessLFZ;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return sizeBlockSensitivitaetProzessLFZ;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Grösse des ProzessblockesLFZ</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Blockgrösse</param>
    public void SetSizeBlockProzessLFZ(Simulationstyp simtype, int val)
    {
      // Subtracts run start and the stored Bestand, Jahr and MJW sizes from val, so the result
      // depends on the MJW size held at the moment of the call. WriteRechenlauf calls this before
      // SetSizeBlockProzessMJW. Start 2000, Bestand 212, Jahr 800, MJW 0 and val 3300 store 288.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          sizeBlockNachweisProzessLFZ = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype) - GetSizeBlockProzessMJW(simtype);
          binwr.BaseStream.Seek(posSizeBlockNachweisProzessLFZ, SeekOrigin.Begin);
          binwr.Write(sizeBlockNachweisProzessLFZ);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          sizeBlockBemessungProzessLFZ = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype) - GetSizeBlockProzessMJW(simtype);
          binwr.BaseStream.Seek(posSizeBlockBemessungProzessLFZ, SeekOrigin.Begin);
          binwr.Write(sizeBlockBemessungProzessLFZ);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          sizeBlockFZBProzessLFZ = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype) - GetSizeBlockProzessMJW(simtype);
          binwr.BaseStream.Seek(posSizeBlockFZBProzessLFZ, SeekOrigin.Begin);
          binwr.Write(sizeBlockFZBProzessLFZ);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          sizeBlockOptimierungProzessLFZ = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype) - GetSizeBlockProzessMJW(simtype);
          binwr.BaseStream.Seek(posSizeBlockOptimierungProzessLFZ, SeekOrigin.Begin);
          binwr.Write(sizeBlockOptimierungProzessLFZ);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          sizeBlockSensitivitaetProzessLFZ = val - GetBlockErsterRechenlaufStart(simtype) - GetSizeBlockBestand(simtype) - GetSizeBlockProzessJahr(simtype) - GetSizeBlockProzessMJW(simtype);
          binwr.BaseStream.Seek(posSizeBlockSensitivitaetProzessLFZ, SeekOrigin.Begin);
          binwr.Write(sizeBlockSensitivitaetProzessLFZ);
          break;
        default:
          break;
      }
    }

    /// <summary>Liefert die Grösse des Rechenlaufes</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <returns>Blockgrösse</returns>
    public int GetSizeBlockRechenlauf(Simulationstyp simtype)
    {
      // Length of one run: for standard types from the run start to the end of its MJW record, for
      // Optimierung the length of run 0.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          return sizeBlockNachweisRechenlauf;
        case Simulationstyp.KOSIM_BEMESSUNG:
          return sizeBlockBemessungRechenlauf;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          return sizeBlockFZBRechenlauf;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          return sizeBlockOptimierungRechenlauf;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          return sizeBlockSensitivitaetRechenlauf;
        default:
          return 0;
      }
    }

    /// <summary>Setzt die Grösse des Rechenlaufes</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    /// <param name="val">Blockgrösse</param>
    public void SetSizeBlockRechenlauf(Simulationstyp simtype, int val)
    {
      // Stores val minus the first run start. WriteRechenlauf passes the end of the first run's
      // MJW record and WriteRechenlaufOptimierung the end of run 0; start 2000 and val 3700 give
      // 1700.
      switch (simtype)
      {
        case Simulationstyp.KOSIM_NACHWEIS:
          sizeBlockNachweisRechenlauf = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockNachweisRechenlauf, SeekOrigin.Begin);
          binwr.Write(sizeBlockNachweisRechenlauf);
          break;
        case Simulationstyp.KOSIM_BEMESSUNG:
          sizeBlockBemessungRechenlauf = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockBemessungRechenlauf, SeekOrigin.Begin);
          binwr.Write(sizeBlockBemessungRechenlauf);
          break;
        case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
          sizeBlockFZBRechenlauf = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockFZBRechenlauf, SeekOrigin.Begin);
          binwr.Write(sizeBlockFZBRechenlauf);
          break;
        case Simulationstyp.KOSIM_OPTIMIERUNG:
          sizeBlockOptimierungRechenlauf = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockOptimierungRechenlauf, SeekOrigin.Begin);
          binwr.Write(sizeBlockOptimierungRechenlauf);
          break;
        case Simulationstyp.KOSIM_SENSITIVITAET:
          sizeBlockSensitivitaetRechenlauf = val - GetBlockErsterRechenlaufStart(simtype);
          binwr.BaseStream.Seek(posSizeBlockSensitivitaetRechenlauf, SeekOrigin.Begin);
          binwr.Write(sizeBlockSensitivitaetRechenlauf);
          break;
        default:
          break;
      }
    }


    #endregion Properties


    #region Methoden

    #region konstruktoren
    /// <summary>Konstruktor</summary>
    /// <param name="manager">ProcessManager</param>
    internal BINManager(ref ProcessManager manager)
    {
      // Keeps the ProcessManager whose Format, dataset, counts and version fields all read and
      // write paths use. SetExtension runs right away, so the extension matches manager.Format
      // from construction on.
      this.manager = manager;
      SetExtension();
    }
    /// <summary>Setzt die Dateiendung passend zum Format</summary>
    internal void SetExtension()
    {
      // Picks the file extension from manager.Format: BINtmp gives ktsb, while BINfinal and any
      // other format give klsb.
      switch (manager.Format)
      {
        case ProcessManager.Formattyp.BINtmp:
          this.extension = "ktsb";
          break;
        case ProcessManager.Formattyp.BINfinal:
          this.extension = "klsb";
          break;
        default:
          this.extension = "klsb";
          break;
      }
      // Runs after extension has been assigned, so it sees the value just chosen.
      this.Extension();
    }
    #endregion konstruktoren

    #region Public

    /// <summary>
    /// Read the temporary database
    /// </summary>
    internal void ReadTemporaerUndFinal(string tmpBinOutputFile)
    {
      // Reads two files in turn. The first pass switches to the klsb format; if that file exists
      // it checks the header and reads every block present, deletes a file whose version is too
      // old, and only writes exceptions to debug output. The second pass switches to ktsb, opens
      // the named temporary file (or fiFile when the name is empty) and reads only the first block
      // present into the dataset. It then sets manager.simtype and deletes the file.
      System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);
      // Lesen
      KosimSystem.processingOrder.Clear();
      // Format must change before SetExtension, which derives extension from it; fiFile below is
      // used as it stands after that call.
      manager.Format = ProcessManager.Formattyp.BINfinal;
      this.SetExtension();

      // When no klsb file exists, the whole first pass is skipped and only the temporary file is
      // read.
      if (File.Exists(fiFile.FullName)) //Lese die finale Absicherung aus einem evtl. vorhandem Progab-Dump, da die Datenquelle ohne
                                        //Probleme schnell geöffnet werden kann.
      {
        // Writes a progress entry to the manager's timing log before reading starts.
        this.manager.WriteZeitenProtokoll("Lesen der temporären Binärdatei");
        // bestand einlesen
        FileStream bfs = new FileStream(this.fiFile.FullName, System.IO.FileMode.Open);
        // Every BinaryReader in this class uses code page 1252 as its text encoding, matching the
        // encoding the Write methods give the writer.
        BinaryReader bin = new BinaryReader(bfs, cp1252);

        bool wasError = false;
        try
        {
          // False means the file's version is lower than ProcessManager.GetVersion(). The reader
          // and stream are closed first, because the file was opened with FileShare.Read and could
          // not be deleted while this stream held it.
          if (!this.ReadHeader(ref bin)) // Header lesen und Version prüfen
          {
            bin.BaseStream.Dispose();
            bin.Close();
            if (bin.BaseStream != null)
              bin.BaseStream.Dispose();
            bin = null;
            bfs.Close();
            bfs.Dispose();
            bfs = null;
            // After this deletion nothing from the klsb file reaches the dataset, and the
            // temporary file is read alone in the second pass.
            File.Delete(fiFile.FullName);
            wasError = true;
          }
          // bin and bfs were set to null on the failure path, so the finally block below skips its
          // own cleanup in that case.
          if (!wasError)
          {
            // Einlesen der Daten
            if (this.blockNachweisSystemStart != 0)
            {
              // Each present block is read in turn. ReadBlock seeks to absolute positions from the
              // header, so each block is found wherever the previous read stopped.
              this.ReadBlock(ref bin, Simulationstyp.KOSIM_NACHWEIS);
            }
            if (this.blockBemessungSystemStart != 0)
            {
              this.ReadBlock(ref bin, Simulationstyp.KOSIM_BEMESSUNG);
            }
            if (this.blockFZBSystemStart != 0)
            {
              this.ReadBlock(ref bin, Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN);
            }
            // Optimierung and Sensitivitaet are detected by their first-run start, not by their
            // system start as the three blocks above.
            if (this.blockOptimierungErsterRechenlaufStart != 0)
            {
              this.ReadBlock(ref bin, Simulationstyp.KOSIM_OPTIMIERUNG);
            }
            if (this.blockSensitivitaetErsterRechenlaufStart != 0)
            {
              this.ReadBlock(ref bin, Simulationstyp.KOSIM_SENSITIVITAET);
            }
            // Only reached when the header passed and no block raised an exception.
            manager.WriteZeitenProtokoll("Fertig");
          }
        }
        catch(Exception e)
        {
          // First-pass errors are written to debug output and not rethrown, so the second pass
          // still runs.
          System.Diagnostics.Debug.WriteLine(e.ToString());
        }
        finally
        {
          // Runs on success and on error; closing the reader and disposing the stream releases the
          // klsb file.
          if (bin != null)
          {
            bin.Close();
            if (bin.BaseStream != null)
              bin.BaseStream.Dispose();
            bin = null;
          }
          if (bfs != null)
          {
            bfs.Close();
            bfs.Dispose();
            bfs = null;
          }
        }
      }

      // read final data
      KosimSystem.processingOrder.Clear();
      // Switches to the temporary format; SetExtension then sets extension to ktsb.
      manager.Format = ProcessManager.Formattyp.BINtmp;
      this.SetExtension();
      FileInfo fi = null;
      // An empty name selects fiFile itself. Any other name is joined with fiFile's directory and
      // ".ktsb", so "lauf2" becomes that directory plus "\lauf2.ktsb".
      if (tmpBinOutputFile.Length < 1)
      {
        fi = new FileInfo(this.fiFile.FullName);
      }
      else
      {
        fi = new FileInfo(new DirectoryInfo(this.fiFile.DirectoryName).FullName+"\\"+tmpBinOutputFile+".ktsb");
      }

      // Opened read-only with FileShare.Read, so other readers may hold the file open at the same
      // time.
      FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
      BinaryReader br =  new System.IO.BinaryReader(fs,cp1252);
        try
        {
          // Fills the header fields from the temporary file; SetProgrammInformations then hands
          // its program type and version to the manager.
          this.ReadHeader(ref br);
          this.SetProgrammInformations();
          // An else-if chain: only the first present block, in the order Nachweis, Bemessung, FZB,
          // Optimierung, Sensitivitaet, is read from the temporary file.
          if (this.blockNachweisSystemStart  != 0)
          {
            // ClearBlockInDataset runs for this type before ReadBlock adds the temporary file's
            // records to manager.dsKosimProcess.
            manager.ClearBlockInDataset(Simulationstyp.KOSIM_NACHWEIS);
            this.ReadBlock(ref  br,Simulationstyp.KOSIM_NACHWEIS );
            // Records which simulation type the temporary file held; ReadFinal later reads only
            // the block matching manager.simtype.
            manager.simtype = Simulationstyp.KOSIM_NACHWEIS;
          }
          else if (this.blockBemessungSystemStart  != 0)
          {
            manager.ClearBlockInDataset(Simulationstyp.KOSIM_BEMESSUNG);
            this.ReadBlock(ref  br,Simulationstyp.KOSIM_BEMESSUNG );
            manager.simtype = Simulationstyp.KOSIM_BEMESSUNG;
          }
          else if (this.blockFZBSystemStart != 0)
          {
            manager.ClearBlockInDataset(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN);
            this.ReadBlock(ref br,Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN );
            manager.simtype = Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN;
          }
          else if (this.blockOptimierungErsterRechenlaufStart != 0)
          {
            manager.ClearBlockInDataset(Simulationstyp.KOSIM_OPTIMIERUNG);
            this.ReadBlock(ref  br,Simulationstyp.KOSIM_OPTIMIERUNG );
            manager.simtype = Simulationstyp.KOSIM_OPTIMIERUNG;
          }
          else if (this.blockSensitivitaetErsterRechenlaufStart != 0)
          {
            manager.ClearBlockInDataset(Simulationstyp.KOSIM_SENSITIVITAET);
            this.ReadBlock(ref  br,Simulationstyp.KOSIM_SENSITIVITAET);
            manager.simtype = Simulationstyp.KOSIM_SENSITIVITAET;
          }
        }
        catch (Exception e)
        {
          // Unlike the first pass, errors here are rethrown after the debug print, so the
          // fi.Delete below is not reached.
          System.Diagnostics.Debug.WriteLine(e.ToString());
          throw;
        }
        finally
        {
          // Runs on success and on error, so the temporary file is released before fi.Delete or
          // before the exception leaves the method.
          br.BaseStream.Dispose();
          br.Close();
          if (br.BaseStream != null)
            br.BaseStream.Dispose();
          br = null;
          fs.Close();
          fs.Dispose();
          fs = null;
        }

        // The temporary file is deleted only once it has been read without error.
        fi.Delete();
        // Logs the end of reading the final data to the manager's timing log.
        this.manager.WriteZeitenProtokoll("Lesen der Finalen Binärdatei");

        // Removes the last five characters of the name, a dot and a four-letter extension, before
        // passing it on: "Netz.ktsb" becomes "Netz".
        Rechenlaufdaten.SetFileName(this.fiFile.Name.Remove(this.fiFile.Name.Length - 5, 5), manager.dsKosimProcess);
    }

    /// <summary>
    /// Read the final database.
    /// </summary>
    internal void ReadFinal()
    {
      // Reads only the block of manager.simtype from fiFile, so manager.simtype must be set before
      // the call. Blocks of the other types are passed over even when present. A header older than
      // the current version ends the method without touching the dataset.
      System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);
      // Opened with FileMode.Open, so a missing fiFile throws FileNotFoundException out of this
      // method.
      FileStream bfs = new FileStream(this.fiFile.FullName, System.IO.FileMode.Open);
      BinaryReader bin = new BinaryReader(bfs, cp1252);

      // Header lesen und Version prüfen
      KosimSystem.processingOrder.Clear();
      // On a rejected version the reader and stream are closed and nothing is copied to the
      // manager or the dataset.
      if (!this.ReadHeader(ref bin))
      {
        bin.Close();
        if (bin.BaseStream != null)
          bin.BaseStream.Dispose();
        bin = null;
        bfs.Close();
        bfs.Dispose();
        bfs = null;
        return;
      }

      // Copies the accepted header's program type and version to the manager before any block is
      // read.
      this.SetProgrammInformations();
      
      // Each condition needs both a present block and a matching manager.simtype, so at most one
      // block is read.
      if (this.blockNachweisSystemStart != 0 && manager.simtype == Simulationstyp.KOSIM_NACHWEIS)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_NACHWEIS );
      }
      if (this.blockBemessungSystemStart != 0 && manager.simtype == Simulationstyp.KOSIM_BEMESSUNG)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_BEMESSUNG );
      }
      if (this.blockFZBSystemStart != 0 && manager.simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN );
      }
      if (this.blockOptimierungErsterRechenlaufStart != 0 && manager.simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
      {
        this.ReadBlock(ref bin, Simulationstyp.KOSIM_OPTIMIERUNG);
      }
      if (this.blockSensitivitaetErsterRechenlaufStart != 0 && manager.simtype == Simulationstyp.KOSIM_SENSITIVITAET)
      {
        this.ReadBlock(ref bin, Simulationstyp.KOSIM_SENSITIVITAET);
      }
      // Closing the reader also closes its stream; bfs is then closed again and disposed.
      bin.Close();

      if (bin.BaseStream != null)
        bin.BaseStream.Dispose();
      bin = null;
      bfs.Close();
      bfs.Dispose();
      bfs = null;

      // Same five-character strip of the file name as in ReadTemporaerUndFinal.
      Rechenlaufdaten.SetFileName(this.fiFile.Name.Remove(this.fiFile.Name.Length - 5, 5), manager.dsKosimProcess);
    }

    /// <summary>
    /// Read one run
    /// </summary>
    internal void ReadproRechenlauf()
    {
      // Reads every block present in fiFile, like the first pass of ReadTemporaerUndFinal, but
      // without clearing processingOrder or copying program information. A header older than the
      // current version ends it after closing the reader.
      System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);
      FileStream bfs = new FileStream(this.fiFile.FullName, System.IO.FileMode.Open);
      BinaryReader bin = new BinaryReader(bfs, cp1252);

      // Header lesen und Version prüfen
      if (!this.ReadHeader(ref bin))
      {
        // Closing the reader closes its stream too, so the file is released before returning.
        bin.Close();
        bin = null;
        return;
      }

      // Einlesen der Daten
      if (this.blockNachweisSystemStart  != 0)
      {
        // Block presence is tested exactly as in the first pass of ReadTemporaerUndFinal.
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_NACHWEIS );
      }
      if (this.blockBemessungSystemStart  != 0)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_BEMESSUNG );
      }
      if (this.blockFZBSystemStart  != 0)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN );
      }
      if (this.blockOptimierungErsterRechenlaufStart  != 0)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_OPTIMIERUNG );
      }
      if (this.blockSensitivitaetErsterRechenlaufStart  != 0)
      {
        this.ReadBlock(ref bin,Simulationstyp.KOSIM_SENSITIVITAET );
      }
      // Closing the reader also closes bfs, its underlying stream.
      bin.Close();
      bin = null;
    }

    #endregion Public

    #region Ausgelagert

    /// <summary>Liest den Header der Binärendatei</summary>
    /// <param name="bin">BinaryReader</param>
    private bool ReadHeader(ref BinaryReader bin)
    {

      // Kopfdaten
      typProgramm = bin.ReadInt32();
      // Reads the header strictly in sequence: five program ints (bytes 0 to 19), 11 filler ints
      // up to 64, then for each of the five types eleven values and filler (5 ints, 37 after the
      // last), so the reader ends at byte 512. On a too-old version it returns false at byte 20
      // and leaves the block fields as they were.
      versionMajor = bin.ReadInt32();
      versionMinor = bin.ReadInt32();
      versionRevision = bin.ReadInt32();
      versionBuild = bin.ReadInt32();
      version = new System.Version(versionMajor, versionMinor, versionRevision, versionBuild);
      // Version dieser Datei aktuell
      if (version < ProcessManager.GetVersion())
        return false;
      
      // Leeren Filler
      for (int i=0;i<11;i++)
        bin.ReadInt32();
      
      // Simulation Nachweis
      blockNachweisSystemStart = bin.ReadInt32();       // Beginn des Systemblocks
      // The reads before this point consumed bytes 20 to 67: 44 bytes of filler and the Nachweis
      // system start at 64. The remaining ten Nachweis values follow at 68 to 107.
      blockNachweisKonstantStart = bin.ReadInt32();     // Beginn des Konstantenblocks
      blockNachweisErsterRechenlaufStart = bin.ReadInt32();    // Beginn des ersten Rechenlaufes
      sizeBlockNachweisRechenlauf = bin.ReadInt32();  // Blocklänge eines Rechenlaufes
      sizeBlockNachweisBestand = bin.ReadInt32();     // Blocklänge Bestand
      sizeBlockNachweisProzessJahr = bin.ReadInt32(); // Blocklänge Prozessdaten Jahr
      sizeBlockNachweisProzessMJW = bin.ReadInt32();  // Blocklänge Prozessdaten MJW
      sizeBlockNachweisProzessLFZ = bin.ReadInt32();  // Blocklänge Prozessdaten LFZ
      anzahlNachweisRechenlaeufe = bin.ReadInt32();   // Anzahl der Rechenläufe
      anzahlNachweisSimulierteJahre = bin.ReadInt32(); // Anzahl der simulierten Jahre
      anzahlNachweisStoffgroessen = bin.ReadInt32();   // Anzahl der Stoffgruppen
      // Leeren Filler
      for (int i=0;i<5;i++)
        bin.ReadInt32();

      // Simulation Bemessung
      blockBemessungSystemStart = bin.ReadInt32();       // Beginn des Systemblocks
      // Previous filler took bytes 108 to 127, so the Bemessung values begin exactly at 128.
      blockBemessungKonstantStart = bin.ReadInt32();     // Beginn des Konstantenblocks
      blockBemessungErsterRechenlaufStart = bin.ReadInt32();    // Beginn des ersten Rechenlaufes
      sizeBlockBemessungRechenlauf = bin.ReadInt32();  // Blocklänge eines Rechenlaufes
      sizeBlockBemessungBestand = bin.ReadInt32();     // Blocklänge Bestand
      sizeBlockBemessungProzessJahr = bin.ReadInt32(); // Blocklänge Prozessdaten Jahr
      sizeBlockBemessungProzessMJW = bin.ReadInt32();  // Blocklänge Prozessdaten MJW
      sizeBlockBemessungProzessLFZ = bin.ReadInt32();  // Blocklänge Prozessdaten LFZ
      anzahlBemessungRechenlaeufe = bin.ReadInt32();   // Anzahl der Rechenläufe
      anzahlBemessungSimulierteJahre = bin.ReadInt32(); // Anzahl der simulierten Jahre
      anzahlBemessungStoffgroessen = bin.ReadInt32();   // Anzahl der Stoffgruppen
      // Leeren Filler
      for (int i=0;i<5;i++)
        bin.ReadInt32();

      // KOSIM: Fiktives Zentralbecken
      blockFZBSystemStart = bin.ReadInt32();       // Beginn des Systemblocks
      // Filler after Bemessung ended at 192, the first FZB slot.
      blockFZBKonstantStart = bin.ReadInt32();     // Beginn des Konstantenblocks
      blockFZBErsterRechenlaufStart = bin.ReadInt32();    // Beginn des ersten Rechenlaufes
      sizeBlockFZBRechenlauf = bin.ReadInt32();  // Blocklänge eines Rechenlaufes
      sizeBlockFZBBestand = bin.ReadInt32();     // Blocklänge Bestand
      sizeBlockFZBProzessJahr = bin.ReadInt32(); // Blocklänge Prozessdaten Jahr
      sizeBlockFZBProzessMJW = bin.ReadInt32();  // Blocklänge Prozessdaten MJW
      sizeBlockFZBProzessLFZ = bin.ReadInt32();  // Blocklänge Prozessdaten LFZ
      anzahlFZBRechenlaeufe = bin.ReadInt32();   // Anzahl der Rechenläufe
      anzahlFZBSimulierteJahre = bin.ReadInt32();   // Anzahl der simulierten Jahre
      anzahlFZBStoffgroessen = bin.ReadInt32();   // Anzahl der Stoffgruppen
      
      // Leeren Filler
      for (int i=0;i<5;i++)
        bin.ReadInt32();

      // Optimierung
      blockOptimierungSystemStart = bin.ReadInt32();       // Beginn des Systemblocks
      // Filler after FZB ended at 256, the first Optimierung slot.
      blockOptimierungKonstantStart = bin.ReadInt32();     // Beginn des Konstantenblocks
      blockOptimierungErsterRechenlaufStart = bin.ReadInt32();    // Beginn des ersten Rechenlaufes
      sizeBlockOptimierungRechenlauf = bin.ReadInt32();  // Blocklänge eines Rechenlaufes
      sizeBlockOptimierungBestand = bin.ReadInt32();     // Blocklänge Bestand
      sizeBlockOptimierungProzessJahr = bin.ReadInt32(); // Blocklänge Prozessdaten Jahr
      sizeBlockOptimierungProzessMJW = bin.ReadInt32();  // Blocklänge Prozessdaten MJW
      sizeBlockOptimierungProzessLFZ = bin.ReadInt32();  // Blocklänge Prozessdaten LFZ
      anzahlOptimierungRechenlaeufe = bin.ReadInt32();   // Anzahl der Rechenläufe
      anzahlOptimierungSimulierteJahre = bin.ReadInt32(); // Anzahl der simulierten Jahre
      anzahlOptimierungStoffgroessen = bin.ReadInt32();   // Anzahl der Stoffgruppen
      // Leeren Filler
      for (int i=0;i<5;i++)
        bin.ReadInt32();

      // Sensitivität
      blockSensitivitaetSystemStart = bin.ReadInt32();       // Beginn des Systemblocks
      // Filler after Optimierung ended at 320, the first Sensitivitaet slot.
      blockSensitivitaetKonstantStart = bin.ReadInt32();     // Beginn des Konstantenblocks
      blockSensitivitaetErsterRechenlaufStart = bin.ReadInt32();    // Beginn des ersten Rechenlaufes
      sizeBlockSensitivitaetRechenlauf = bin.ReadInt32();  // Blocklänge eines Rechenlaufes
      sizeBlockSensitivitaetBestand = bin.ReadInt32();     // Blocklänge Bestand
      sizeBlockSensitivitaetProzessJahr = bin.ReadInt32(); // Blocklänge Prozessdaten Jahr
      sizeBlockSensitivitaetProzessMJW = bin.ReadInt32();  // Blocklänge Prozessdaten MJW
      sizeBlockSensitivitaetProzessLFZ = bin.ReadInt32();  // Blocklänge Prozessdaten LFZ
      anzahlSensitivitaetRechenlaeufe = bin.ReadInt32();   // Anzahl der Rechenläufe
      anzahlSensitivitaetSimulierteJahre = bin.ReadInt32(); // Anzahl der simulierten Jahre
      anzahlSensitivitaetStoffgroessen = bin.ReadInt32();   // Anzahl der Stoffgruppen
      // Leeren Filler
      for (int i=0;i<37;i++)
        bin.ReadInt32();
      // The 37 filler ints take the reader from 364 to 512, the start of the data area.
      return true;
    }

    /// <summary>Lesen der einzelnen Blöcke</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="simtype"> Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder Sensitivität</param>
    private void ReadBlock(ref BinaryReader bin, Simulationstyp simtype)
    {
      // Reads system, constants and then runs of one type. ReadSystem and ReadKonstant seek to
      // absolute positions from the header, so a block can be read no matter where the previous
      // read stopped.
      this.ReadSystem(ref bin, simtype);
      this.ReadKonstant(ref bin, simtype);
      this.GetBlockErsterRechenlaufStart(simtype);
      // Passes the header's run count to the manager before any run is read.
      manager.SetRechenlaufanzahl(simtype,this.GetAnzahlRechenlaeufe(simtype));
      if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
      {
        // Optimierung runs are numbered from 0, so count + 1 runs are read, matching WriteBlock; a
        // count of 3 reads runs 0 to 3.
        for (int i = 0; i <= this.GetAnzahlRechenlaeufe(simtype); i++)
          this.ReadRechenlauf(ref bin, simtype);

        // After the runs an optional trailing record may follow. It is read only if more than one
        // byte remains: type 3204 goes to OptimierungStatus.ReadBin, and any other type is skipped
        // by its size.
        if (bin.BaseStream.Position + 1 < bin.BaseStream.Length)
        {
          int typ = bin.ReadInt32();
          int size = bin.ReadInt32();
          if (typ == 3204)
          {
            OptimierungStatus.ReadBin(ref bin, ref manager.dsKosimProcess, simtype);
          }
          else
            bin.BaseStream.Seek(size, SeekOrigin.Current);
        }
      }
      else
      {
        // Run records are read until fewer than two bytes remain in the stream; the header's run
        // count does not limit this loop.
        while (bin.BaseStream.Position + 1 < bin.BaseStream.Length)
          this.ReadRechenlauf(ref bin, simtype);
      }
    }

    /// <summary>Lesen des Systemdatenblockes</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    internal void ReadSystem(ref BinaryReader bin, Simulationstyp simtype)
    {
      // 512 ist die Länge des Headers
      if (this.GetBlockSystemStart(simtype) >= 512)
      {
        // Reads system records from the block start up to one byte before the constants block.
        // Each step reads one int32 without using it and leaves the rest of the record to
        // KosimSystem.ReadBin, which must end at the record's end. A start of 0 fails the check
        // above and skips the block.
        bin.BaseStream.Seek(GetBlockSystemStart(simtype), SeekOrigin.Begin);
        while (bin.BaseStream.Position < this.GetBlockKonstantStart(simtype) - 1)
        {
          bin.ReadInt32();
          // KosimSystem.ReadBin receives the manager too, not only its dataset.
          KosimSystem.ReadBin(ref bin,   ref manager.dsKosimProcess, ref manager, simtype);
        }
      }
    }

    /// <summary>Lesen des Konstantendatenblockes</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    internal void ReadKonstant(ref BinaryReader bin, Simulationstyp simtype)
    {
      // Reads tagged constant records from the block start up to one byte before the first run.
      // Each record has an int32 type and an int32 size, where size is the byte count after the
      // size field, as the skip for unknown types shows. With a first-run start of 0 the loop
      // condition fails at once and no constant is read.
      bin.BaseStream.Seek(GetBlockKonstantStart(simtype), SeekOrigin.Begin);
      while (bin.BaseStream.Position < this.GetBlockErsterRechenlaufStart(simtype) - 1)
      {
        int typ = bin.ReadInt32();
        int size = bin.ReadInt32();
        // Known types leave consuming the record body to their ReadBin, which must stop at the
        // record's end, since the next type is read from wherever it leaves the stream.
        switch (typ)
        {
          case 1030:
            Stoffgroessen.ReadBin(ref bin,  ref manager.dsKosimProcess,  simtype);
            break;
          case 1060:
            Firmendaten.ReadBin(ref bin,  ref manager.dsKosimProcess,  simtype);
            break;
          case 1061:
            Projektdaten.ReadBin(ref bin,  ref manager.dsKosimProcess,  simtype);
            break;
          case 1062:
            Rechenlaufdaten.ReadBin(ref bin,  ref manager.dsKosimProcess,  simtype);
            break;
          case 1063:
            // Simulationsgrunddaten.ReadBin receives the whole manager instead of the dataset.
            Simulationsgrunddaten.ReadBin(ref bin,  ref manager, simtype);
            break;
          case 1040:
            // Both codes go to PGanglinie: 1040 with 1 and 1041 with 0 as the third argument.
            PGanglinie.ReadBin(ref bin,  ref manager.dsKosimProcess,  1, simtype);
            break;
          case 1041:
            PGanglinie.ReadBin(ref bin,  ref manager.dsKosimProcess,  0, simtype);
            break;
          case 3200:
            ChromosomKonstant.ReadBin(ref bin,  ref manager.dsKosimProcess, simtype);
            break;
          case 3202:
            RestriktionKonstant.ReadBin(ref bin,  ref manager.dsKosimProcess, simtype);
            break;
          case 3201:
            OptimierungParameterKonstant.ReadBin(ref bin,  ref manager.dsKosimProcess, simtype);
            break;
          default:
            // Hinweismeldung ausgeben
            this.TraceUnknownType("ReadKonstant", typ);
            // Unknown types are logged and skipped by their size, so the rest of the block still
            // reads.
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
        }
      }
    }


    /// <summary>Lesen eines Rechenlaufes</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void ReadRechenlauf(ref BinaryReader bin, Simulationstyp simtype)
    {
      // Reads one record of a run. For standard types a DatenTyp marker selects Bestand, the
      // series of year records, LFZ or MJW, and each record then holds a length and the run number
      // before its body. Optimierung records carry no marker and are always read as LFZ.
      int sizeB;
      int sizeJ;
      int sizeLFZ;
      int sizeMJW;
      int rechenlaufnr = 0;
      // EndOfStreamException is caught silently below, so a record cut off by the end of the file
      // is simply dropped.
      try
      {
        if (simtype != Simulationstyp.KOSIM_OPTIMIERUNG)
        {
          int typ = bin.ReadInt32();
          // A marker of 0 consumes only those four bytes. A value matching no case is consumed the
          // same way, with nothing more read, so the next call reads the following four bytes as a
          // marker.
          switch ((DatenTyp)typ)
          {
            case (DatenTyp.Nicht_definiert):
              // do nothing
              break;
            // The length counts from the length field itself, so the 8 bytes of length and run
            // number lie inside it; ReadBestand subtracts them.
            case (DatenTyp.Bestand):
              // Lesen Block Bestand
              sizeB = bin.ReadInt32();
              rechenlaufnr = bin.ReadInt32();
              this.ReadBestand(ref bin, sizeB, rechenlaufnr, simtype);
              break;
            case (DatenTyp.Jahr):
              // Lesen Prozesse Jahr
              int totalsizeJ = 0;
              // One Jahr marker introduces each year, and the header's year count decides how many
              // are read in a row. With 3 years this reads three length and run-number pairs and
              // bodies; the second and third each start with their own marker.
              for (int j = 0; j < this.GetAnzahlSimulierteJahre(simtype); j++)
              {
                // The first Jahr marker was already consumed as typ; each further year starts
                // with its own marker, which is read and dropped here.
                if (j > 0)
                  bin.ReadInt32();
                // Each year carries its own length; bodies may differ in size from year to year.
                sizeJ = bin.ReadInt32();
                rechenlaufnr = bin.ReadInt32();
                totalsizeJ += sizeJ;
                // Sensitivitaet skips the year bodies; sizeJ - 8 because the length and run
                // number, already read, count in sizeJ.
                if (simtype != Simulationstyp.KOSIM_SENSITIVITAET)
                  this.ReadProzessJahr(ref bin, sizeJ, rechenlaufnr, simtype);
                else
                  bin.BaseStream.Seek(sizeJ - 8, SeekOrigin.Current);
              }
              break;
            case (DatenTyp.LFZ):
              // Lesen Prozesse LFZ
              sizeLFZ = bin.ReadInt32();
              // Same layout as Bestand: length, then run number, then a body of length - 8 bytes.
              rechenlaufnr = bin.ReadInt32();
              this.ReadProzessLFZ(ref bin, sizeLFZ, rechenlaufnr, simtype);
              break;
            case (DatenTyp.MJW):
              // Lesen Prozesse MJW
              sizeMJW = bin.ReadInt32();
              // MJW record with the same layout as LFZ; because each record is chosen by its
              // marker, the order of LFZ and MJW in the file does not matter to this reader.
              rechenlaufnr = bin.ReadInt32();
              this.ReadProzessMJW(ref bin, sizeMJW, rechenlaufnr, simtype);
              break;
          }
        }
        else
        {
          // Lesen Prozesse LFZ
          sizeLFZ = bin.ReadInt32();
          // Optimierung: length and run number come first, as WriteRechenlaufOptimierung writes
          // them. The body holds chromosome, restriction and individual records, which
          // ReadProzessLFZ dispatches.
          rechenlaufnr = bin.ReadInt32();
          this.ReadProzessLFZ(ref bin, sizeLFZ, rechenlaufnr, simtype);
        }
      }
      catch (System.IO.EndOfStreamException)
      {
      }
      catch (Exception f)
      {
        // Other errors are shown to the user and rethrown, ending the read. ReadTemporaerUndFinal
        // writes them to debug output; its second pass passes them on.
        MessageBox.Show(KosimObjektY.LesenRechenlauf + "\n" + f.Message, KosimObjektY.LesenErgebnisdatei, MessageBoxButtons.OK, MessageBoxIcon.Error);
        throw f;
      }

    }


    /// <summary>Lesen des Bestands</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="sizeB">Datensatzgrösse</param>
    /// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    internal void ReadBestand(ref BinaryReader bin, int sizeB, int rechenlaufnr, Simulationstyp simtype)
    {
      // sizeDS is the position after the run number; the body ends sizeB - 8 bytes later, because
      // sizeB counts from the length field 8 bytes earlier. With the length field at 2004 and
      // sizeB 208, the body runs from 2012 to 2212.
      int sizeDS = (int)bin.BaseStream.Position;
      while (bin.BaseStream.Position < sizeDS + sizeB - 8)
      {
        int typ = bin.ReadInt32();
        int size = bin.ReadInt32();
        // Several codes share one reader: 3010 to 3015 go to FlaecheBestand, 3046 and 3050 to 3056
        // to MischwasserbauwerkBestand, 3030 to 3033 to TransportBestand. Argument order differs
        // between readers: the Parametersatz readers take the run number before the Stoffgroessen
        // count, while Einzeleinleiter, Gebiet and similar take the count first.
        switch (typ)
        {
          case 3010:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3011:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3013:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3012:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3014:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3015:
            FlaecheBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;

          case 1001:
				{ParametersatzAbflussBefestigtBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, GetAnzahlStoffgroessen(simtype), simtype);}
				break;

          case 1002:
				{ParametersatzAbflussUnbefestigtBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, GetAnzahlStoffgroessen(simtype), simtype);}
				break;

          case 1003:
            ParametersatzAbflussNatuerlichBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, GetAnzahlStoffgroessen(simtype), simtype);
            break;
          case 1010:
            ParametersatzTWAbflussspendeBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3039:
            EinleitstelleBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3020:
            EinzeleinleiterBestand.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3100:
            GebietBestand.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype );
            break;
          case 3101:
            AussengebietBestand.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3038:
            KlaeranlageBestand.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3046:
            // MischwasserbauwerkBestand and RegenwasserbehandlungBestand receive the whole manager
            // instead of only its dataset.
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3050:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3051:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3052:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3053:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3054:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3055:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3056:
            MischwasserbauwerkBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3065:
            MuldeBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3036:
            PumpeBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3060:
            RegenrueckhaltebeckenBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3062:
            RegenwasserbehandlungBestand.ReadBin(ref bin, ref manager, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3061:
            RegenwassernutzungBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3066:
            RigoleBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3035:
            SchachtBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3030:
            TransportBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3032:
            TransportBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3033:
            TransportBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3031:
            TransportBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 1051:
            VerdunstungBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3037:
            VerzweigungBestand.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          // Code 3200 means ChromosomBestand here, ChromosomKonstant in ReadKonstant and
          // ChromosomProzess in ReadProzessLFZ, so a code only has meaning together with the
          // section it appears in.
          case 3200:
            ChromosomBestand.ReadBin(ref bin, ref manager.dsKosimProcess,  rechenlaufnr, simtype);
            break;
          case 3300:
            BilanzGlobalBestand.ReadBin(ref bin, ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 1045:
            // Code 1045 is skipped by size without a log entry, unlike unknown codes.
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
          default:
            // Hinweismeldung ausgeben
            this.TraceUnknownType("ReadBestand", typ);
            // Skips an unknown record by its size after logging it, so the rest of the Bestand
            // block is still read.
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
        }
      }
    }


     /// <summary>Lesen Prozessdaten Jahr</summary>
     /// <param name="bin">BinaryReader</param>
     /// <param name="sizeJ">Datensatzgrösse</param>
     /// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
     /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
     /// Sensitivität</param>
    internal void ReadProzessJahr(ref BinaryReader bin, int sizeJ, int rechenlaufnr, Simulationstyp simtype)
    {
      // Uses the same bounds as ReadBestand: a year's body ends sizeJ - 8 bytes after the run
      // number. ReadRechenlauf calls it once per year, so every year's rows come from a separate
      // call with the same run number.
      int sizeDS = (int)bin.BaseStream.Position;
      while (bin.BaseStream.Position < sizeDS + sizeJ - 8)
      {
        int typ = bin.ReadInt32();
        int size = bin.ReadInt32();
        // Codes 3048 and 3047 both go to Einstau, with false and true respectively as its last
        // argument.
        switch (typ)
        {
          case 3048:
            Einstau.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype, false);
            break;
          case 3047:
            Einstau.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype, true);
            break;
          case 3010:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3011:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3013:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3012:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3014:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3015:
            FlaecheProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1010:
            ParametersatzTWAbflussspendeProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1004:
            NiederschlagProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3039:
            EinleitstelleProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3020:
            EinzeleinleiterProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3100:
            GebietProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3101:
            AussengebietProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype );
            break;
          case 3038:
            KlaeranlageProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3046:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3050:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3051:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3052:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3055:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3053:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3054:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3056:
            MischwasserbauwerkProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3065:
            MuldeProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3036:
            PumpeProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3060:
            RegenrueckhaltebeckenProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3062:
            RegenwasserbehandlungProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3061:
            RegenwassernutzungProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3066:
            RigoleProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3035:
            SchachtProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3030:
            TransportProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3032:
            TransportProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3033:
            TransportProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3031:
            TransportProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3037:
            VerzweigungProzessJahr.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3300:
            BilanzGlobalProzessJahr.ReadBin(ref bin, ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3121:
            // The KA readers take bin and the dataset without ref, and get 0 where other readers
            // get the Stoffgroessen count.
            KAProzessMitlMwFrachtenJahr.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype );
            break;
          case 3122:
            KAProzessMitlMwKonzJahr.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3123:
            KAProzessMitlTsGehaltBBJahr.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3124:
            KAProzessMitlSchlammalterJahrBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3125:
            KAProzessMitlSchlammprodJahrBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          default:
            // Hinweismeldung ausgeben
            this.TraceUnknownType("ReadProzessJahr", typ);
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
        }
      }
    }

   /// <summary>Lesen Prozessdaten LFZ</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="sizeLFZ">Datensatzgrösse</param>
    /// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    internal void ReadProzessLFZ(ref BinaryReader bin, int sizeLFZ, int rechenlaufnr, Simulationstyp simtype)
    {
      // Reads the LFZ body of a standard run or the whole body of an Optimierung run, with the
      // same length arithmetic as ReadBestand.
      int sizeDS = (int)bin.BaseStream.Position;
      while (bin.BaseStream.Position < sizeDS + sizeLFZ - 8)
      {
        int typ = bin.ReadInt32();
        int size = bin.ReadInt32();
        switch (typ)
        {
          case 3010:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3011:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3013:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3012:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3014:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3015:
            FlaecheProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1010:
            ParametersatzTWAbflussspendeProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1004:
            NiederschlagProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3039:
            EinleitstelleProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3020:
            EinzeleinleiterProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3100:
            GebietProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3101:
            AussengebietProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype );
            break;
          case 3038:
            KlaeranlageProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3046:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3050:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3051:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype );
            break;
          case 3052:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3055:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3053:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3054:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3056:
            MischwasserbauwerkProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3065:
            MuldeProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3036:
            PumpeProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3060:
            RegenrueckhaltebeckenProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3062:
            RegenwasserbehandlungProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3061:
            RegenwassernutzungProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3066:
            RigoleProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3035:
            SchachtProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3030:
            TransportProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3032:
            TransportProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3033:
            TransportProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3031:
            TransportProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3037:
            VerzweigungProzessLFZ.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3200:
            // Codes 3200, 3203 and 3202 are the records WriteRechenlaufOptimierung writes; they
            // arrive here through ReadRechenlauf's Optimierung branch.
            ChromosomProzess.ReadBin(ref bin,ref manager.dsKosimProcess,rechenlaufnr, simtype);
            break;
          case 3203:
            IndividuumProzess.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3202:
            RestriktionProzess.ReadBin(ref bin,ref manager.dsKosimProcess, rechenlaufnr, simtype);
            break;
          case 3300:
            BilanzGlobalProzessLFZ.ReadBin(ref bin, ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3119:
            // KAProzessAllgemein takes no Stoffgroessen argument; the same code 3119 is also
            // accepted in MJW bodies.
            KAProzessAllgemein.ReadBin(bin, manager.dsKosimProcess, rechenlaufnr, simtype );
            break;
          case 3120:
            KAProzessLFZMwFrachten.ReadBin(bin, manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          default:
            // Hinweismeldung ausgeben
            this.TraceUnknownType("ReadProzessLFZ", typ);
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
        }
      }
    }

    /// <summary>Lesen Prozessdaten MJW</summary>
    /// <param name="bin">BinaryReader</param>
    /// <param name="sizeMJW">Datensatzgrösse</param>
    /// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    internal void ReadProzessMJW(ref BinaryReader bin, int sizeMJW, int rechenlaufnr, Simulationstyp simtype)
    {
      // MJW body. Besides the area, node and balance records shared with LFZ, it takes the widest
      // set of KA codes: 3119, 3121 to 3130 and 3138.
      int sizeDS = (int)bin.BaseStream.Position;
      while (bin.BaseStream.Position < sizeDS + sizeMJW - 8)
      {
        int typ = bin.ReadInt32();
        int size = bin.ReadInt32();
        switch (typ)
        {
          case 3010:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3011:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3013:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3012:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3014:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3015:
            FlaecheProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1010:
            ParametersatzTWAbflussspendeProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 1004:
            NiederschlagProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3039:
            EinleitstelleProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3020:
            EinzeleinleiterProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3100:
            GebietProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3101:
            AussengebietProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype );
            break;
          case 3038:
            KlaeranlageProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3046:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype );
            break;
          case 3050:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3051:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3052:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3055:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3053:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3054:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3056:
            MischwasserbauwerkProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3065:
            MuldeProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3036:
            PumpeProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3060:
            RegenrueckhaltebeckenProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3062:
            RegenwasserbehandlungProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3061:
            RegenwassernutzungProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3066:
            RigoleProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3035:
            SchachtProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3030:
            TransportProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3032:
            TransportProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3033:
            TransportProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3031:
            TransportProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3037:
            VerzweigungProzessMJW.ReadBin(ref bin,ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype),rechenlaufnr, simtype);
            break;
          case 3300:
            BilanzGlobalProzessMJW.ReadBin(ref bin, ref manager.dsKosimProcess, GetAnzahlStoffgroessen(simtype), rechenlaufnr, simtype);
            break;
          case 3121:
            // Codes 3121 to 3125 use the MJW variants of the KA classes here, while
            // ReadProzessJahr maps the same codes to the per-year variants.
            KAProzessMitlMwFrachten.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3122:
            KAProzessMitlMwKonz.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3125:
            KAProzessMitlSchlammprodBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3124:
            KAProzessMitlSchlammalterBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3123:
            KAProzessMitlTsGehaltBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3128:
            KAProzessTwTsGehalt.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3129:
            KAProzessSchlammalterBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3130:
            KAProzessSchlammprodBB.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3126:
            KAProzessTwFrachten.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3127:
            KAProzessTwKonzentrationen.ReadBin(bin, manager.dsKosimProcess, 0, rechenlaufnr, simtype);
            break;
          case 3119:
            KAProzessAllgemein.ReadBin(bin, manager.dsKosimProcess, rechenlaufnr, simtype );
            break;
          case 3138:
            KAProzessFehlerMeldungen.ReadBin(bin, manager.dsKosimProcess, rechenlaufnr, simtype );
            break;
          default:
            // Hinweismeldung ausgeben
            this.TraceUnknownType("ReadProzessMJW", typ);
            bin.BaseStream.Seek(size, SeekOrigin.Current);
            break;
        }
      }
    }

    /// <summary>Hinweis auf einen unbekannten Datentyp ins Protokoll</summary>
    /// <param name="method">Method</param>
    /// <param name="type">Type</param>
    private void TraceUnknownType(string method, int type)
    {
      // Logs method name, record code and file name; the caller then skips the record by its size
      // and reading continues.
      Logger.Log.Message(string.Format("{0}: unbekannte Satzkennung {1} in {2} übersprungen", method, type, this.fiFile.Name));
    }
    #endregion Ausgelagert 

    #region Schreibroutinen
    /// <summary>Schreiben eines Binärdatenfiles</summary>
    /// <param name="filename">Dateiname</param>
    /// <param name="manager">ProcessManager</param>
    internal void Write(string filename, ref ProcessManager manager)
    {
      // Writes a complete file in one pass: header first, then the five blocks in the fixed order
      // Nachweis, Bemessung, FZB, Optimierung, Sensitivitaet. Before each block its Stoffgroessen
      // count and run count go into the header, and posWo brings the writer back to the end of the
      // data, because each Set* call leaves it in the header. In this method manager means the
      // parameter, while WriteBlock and the helpers use the instance's manager field.
      System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);
      // FileMode.Create replaces an existing file. The writer goes into the shared static binwr
      // that every helper writes through.
      binwr = new BINWriter(new System.IO.FileStream(filename, System.IO.FileMode.Create), cp1252);
      // Writes the full 512-byte header from the current field values; the start, size and count
      // slots get their final values later through the Set* methods. The version fields are
      // written as this instance holds them, since this overload does not call
      // GetProgrammInformations.
      this.WriteHeader();

      // Nachweis

      // StartPosition der Verwaltungswerte Nachweis merken
      int posWo = (int)binwr.BaseStream.Position;
     
      // Anzahl der Stoffgruppen speichern
      SetAnzahlStoffgroessen(Simulationstyp.KOSIM_NACHWEIS , Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_NACHWEIS));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_NACHWEIS, manager.countRLNw); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_NACHWEIS);

      // Bemessung

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_BEMESSUNG, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_BEMESSUNG)); // Anzahl Stoffgruppen
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_BEMESSUNG, manager.countRLBem); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_BEMESSUNG);

      // Fiktives Zentralbecken

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, manager.countRLFZB);

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN);

      // Optimierung

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_OPTIMIERUNG, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_OPTIMIERUNG));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_OPTIMIERUNG, manager.countRLOptimierung); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_OPTIMIERUNG);

      // Sensitivität

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_SENSITIVITAET, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess, Simulationstyp.KOSIM_SENSITIVITAET));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_SENSITIVITAET, manager.countRLSensitivitaet); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_SENSITIVITAET);

      // Flushes and closes binwr, which also closes its file stream; no Set* call can write after
      // this.
      this.WriteFinish();

    }


    /// <summary>Schreiben eines Binärdatenfiles</summary>
    internal void Write()
    {
      // Follows the same sequence as the Write overload above, but writes to fiFile and uses the
      // instance's manager throughout.
      System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);
      // FileMode.Create replaces any existing file at fiFile.
      binwr = new BINWriter(new System.IO.FileStream(this.fiFile.FullName, System.IO.FileMode.Create), cp1252);
      // Copies version values from the manager so that WriteHeader writes them. The program type
      // copied here is replaced in WriteHeader, which chooses it from KfWert.
      this.GetProgrammInformations();
      this.WriteHeader();

      // Nachweis

      // StartPosition der Verwaltungswerte Nachweis merken
      int posWo = (int)binwr.BaseStream.Position;
     
      // Anzahl der Stoffgruppen speichern
      SetAnzahlStoffgroessen(Simulationstyp.KOSIM_NACHWEIS , Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_NACHWEIS));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_NACHWEIS , manager.countRLNw); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_NACHWEIS);

      // Bemessung

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_BEMESSUNG , Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_BEMESSUNG)); // Anzahl Stoffgruppen
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_BEMESSUNG , manager.countRLBem); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_BEMESSUNG);

      // Fiktives Zentralbecken

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN , manager.countRLFZB);

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN);

      // Optimierung

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_OPTIMIERUNG , Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess ,Simulationstyp.KOSIM_OPTIMIERUNG));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_OPTIMIERUNG, manager.countRLOptimierung); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_OPTIMIERUNG);

      // Sensitivität

      // StartPosition der Verwaltungswerte merken
      posWo = (int)binwr.BaseStream.Position;

      // Anzahl der Stoffgruppen speichern
      this.SetAnzahlStoffgroessen(Simulationstyp.KOSIM_SENSITIVITAET, Stoffgroessen.GetAnzahl(ref manager.dsKosimProcess, Simulationstyp.KOSIM_SENSITIVITAET));
      // Anzahl der Rechenläufe speichern
      this.SetAnzahlRechenlaeufe(Simulationstyp.KOSIM_SENSITIVITAET, manager.countRLSensitivitaet); // Anzahl der Rechenläufe

      // Header überschreiben
      binwr.Seek(posWo, SeekOrigin.Begin);

      // Schreiben Block   
      this.WriteBlock(Simulationstyp.KOSIM_SENSITIVITAET);

      // Flushes and closes binwr and its file.
      this.WriteFinish();
    }

    /// <summary>Schreibt den Header</summary>
    private void WriteHeader()
    {
      // The program type is set from manager.KfWert, 901 when set and 101 otherwise, whatever
      // value was read or copied before.
      if (this.manager.KfWert)
      {
        typProgramm = 901;
      }
      else
      {
        typProgramm = 101;
      }

      // Kopfdaten
      binwr.Write(typProgramm);                                   //  0
      // The trailing numbers give each value's byte offset. This sequence must stay aligned with
      // the pos constants, since the Set* methods later overwrite these slots by offset.
      binwr.Write(versionMajor);                                  //  4
      binwr.Write(versionMinor);                                  //  8
      binwr.Write(versionRevision);                               // 12
      binwr.Write(versionBuild);                                  // 16

      // Leeren Filler
      for (int i=0;i<11;i++) 
        binwr.Write(0);

      // Simulation Nachweis
      binwr.Write(blockNachweisSystemStart);                             // 64
      // The 11 filler ints above moved the writer from 20 to 64, the first Nachweis slot.
      binwr.Write(blockNachweisKonstantStart);                           // 68
      binwr.Write(blockNachweisErsterRechenlaufStart);       // 72            
      binwr.Write(sizeBlockNachweisRechenlauf);                           // 76
      binwr.Write(sizeBlockNachweisBestand);                              // 80
      binwr.Write(sizeBlockNachweisProzessJahr);                          // 84
      binwr.Write(sizeBlockNachweisProzessMJW);                           // 88
      binwr.Write(sizeBlockNachweisProzessLFZ);                           // 92
      binwr.Write(anzahlNachweisRechenlaeufe); // 96   
      binwr.Write(anzahlNachweisSimulierteJahre); // 100
      binwr.Write(anzahlNachweisStoffgroessen); // 104

      // Leeren Filler
      for (int i=0;i<5;i++) 
        binwr.Write(0);

      // Simulation Bemessung
      binwr.Write(blockBemessungSystemStart);                             // 128
      // The 5 filler ints after the Nachweis values moved the writer from 108 to 128.
      binwr.Write(blockBemessungKonstantStart);                           // 132
      binwr.Write(blockBemessungErsterRechenlaufStart);       // 136          
      binwr.Write(sizeBlockBemessungRechenlauf);                           // 140
      binwr.Write(sizeBlockBemessungBestand);                              // 144 
      binwr.Write(sizeBlockBemessungProzessJahr);                          // 148
      binwr.Write(sizeBlockBemessungProzessMJW);                           // 152 
      binwr.Write(sizeBlockBemessungProzessLFZ);                           // 156
      binwr.Write(anzahlBemessungRechenlaeufe); // 160
      binwr.Write(anzahlBemessungSimulierteJahre); // 164
      binwr.Write(anzahlBemessungStoffgroessen); // 168
      // Leeren Filler
      for (int i=0;i<5;i++) 
        binwr.Write(0);

      // Simulation Fiktives Zentralbecken
      binwr.Write(blockFZBSystemStart);                             // 192
      // Filler after Bemessung moved the writer from 172 to 192.
      binwr.Write(blockFZBKonstantStart);                           // 196
      binwr.Write(blockFZBErsterRechenlaufStart);       // 200            
      binwr.Write(sizeBlockFZBRechenlauf);                           // 204
      binwr.Write(sizeBlockFZBBestand);                              // 208
      binwr.Write(sizeBlockFZBProzessJahr);                          // 212
      binwr.Write(sizeBlockFZBProzessMJW);                           // 216
      binwr.Write(sizeBlockFZBProzessLFZ);                           // 220
      binwr.Write(anzahlFZBRechenlaeufe); // 224
      binwr.Write(anzahlFZBSimulierteJahre); // 228
      binwr.Write(anzahlFZBStoffgroessen); // 232
      
      // Leeren Filler
      for (int i=0;i<5;i++) 
        binwr.Write(0);

      // Simulation Optimierung
      binwr.Write(blockOptimierungSystemStart);                             // 256
      // Filler after FZB moved the writer from 236 to 256.
      binwr.Write(blockOptimierungKonstantStart);                           // 260
      binwr.Write(blockOptimierungErsterRechenlaufStart);       // 264              
      binwr.Write(sizeBlockOptimierungRechenlauf);                           // 268
      binwr.Write(sizeBlockOptimierungBestand);                              // 272
      binwr.Write(sizeBlockOptimierungProzessJahr);                          // 276
      binwr.Write(sizeBlockOptimierungProzessMJW);                           // 280
      binwr.Write(sizeBlockOptimierungProzessLFZ);                           // 284
      binwr.Write(anzahlOptimierungRechenlaeufe); // 288
      binwr.Write(anzahlOptimierungSimulierteJahre); // 292
      binwr.Write(anzahlOptimierungStoffgroessen); // 296

      // Leeren Filler
      for (int i=0;i<5;i++) 
        binwr.Write(0);

      // Simulation Sensitivität
      binwr.Write(blockSensitivitaetSystemStart);                             // 320
      // Filler after Optimierung moved the writer from 300 to 320.
      binwr.Write(blockSensitivitaetKonstantStart);                           // 324
      binwr.Write(blockSensitivitaetErsterRechenlaufStart);       // 328            
      binwr.Write(sizeBlockSensitivitaetRechenlauf);                           // 332
      binwr.Write(sizeBlockSensitivitaetBestand);                              // 336
      binwr.Write(sizeBlockSensitivitaetProzessJahr);                          // 340
      binwr.Write(sizeBlockSensitivitaetProzessMJW);                           // 344
      binwr.Write(sizeBlockSensitivitaetProzessLFZ);                           // 348
      binwr.Write(anzahlSensitivitaetRechenlaeufe); // 352
      binwr.Write(anzahlSensitivitaetSimulierteJahre); // 356
      // After this value the 37 filler ints bring the writer to 512, where the first system block
      // begins.
      binwr.Write(anzahlSensitivitaetStoffgroessen); // 360
     
      // Leeren Filler
      for (int i = 0; i < 37; i++)
        binwr.Write(0);


    }

    /// <summary>Schreiben der einzelnen Blöcke</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void WriteBlock(Simulationstyp simtype)
    {

      // Writes the system and constants blocks, then the run records. Optimierung writes runs 0 to
      // count and then the OptimierungStatus record; the other types write runs 1 to count. The
      // first run's position is stored as ErsterRechenlaufStart, and the writer is sent back there
      // before that run is written.
      this.WriteSystem(simtype);
      this.WriteKonstant(simtype);

      // the optimiser is a special case
      if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
      {
        // Optimierung runs start at 0, so a count of 2 writes runs 0, 1 and 2, matching what
        // ReadBlock reads.
        for (int i = 0; i <= this.GetAnzahlRechenlaeufe(simtype); i++)
        {
          // Run 0 starts at the current position. Set writes that position into the header slot,
          // and the Seek returns the writer to it.
          if (i == 0)
          {
            // Erste Rechenläufe mit RL-Nr. 0 (Basislauf) und StartPosition merken
            this.SetBlockErsterRechenlaufStart(simtype, (int)binwr.BaseStream.Position);
            // Einsprung
            binwr.Seek(this.GetBlockErsterRechenlaufStart(simtype), SeekOrigin.Begin);
          }
          this.WriteRechenlaufOptimierung(simtype, i);
        }
        // Written after the last run. ReadBlock reads it as the trailing record and hands it to
        // OptimierungStatus when its type is 3204.
        OptimierungStatus.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
      }
      else
      {
        // With a count of 0 the loop body never runs, so no run is written and the first-run start
        // for this type is not updated.
        for (int i = 1; i <= this.GetAnzahlRechenlaeufe(simtype); i++)
        {
          if (i == 1)
          {
            // Erste Rechenläufe mit RL-Nr. 1 und StartPosition merken
            this.SetBlockErsterRechenlaufStart(simtype, (int)binwr.BaseStream.Position);
            // Einsprung
            binwr.Seek(this.GetBlockErsterRechenlaufStart(simtype), SeekOrigin.Begin);
          }
          this.WriteRechenlauf(simtype, i);
        }
      }




    }

    /// <summary>Schreiben des Systemblockes</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void WriteSystem(Simulationstyp simtype)
    {
      // True for all five simulation types; any other value writes nothing and leaves SystemStart
      // unchanged.
      if (simtype == Simulationstyp.KOSIM_NACHWEIS | simtype == Simulationstyp.KOSIM_BEMESSUNG | 
        simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN | simtype == Simulationstyp.KOSIM_SENSITIVITAET | simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
      {
        // Stores the block start in the header, then seeks back to it so the system data follow
        // directly.
        this.SetBlockSystemStart(simtype, (int)binwr.BaseStream.Position);
        binwr.Seek(this.GetBlockSystemStart(simtype), SeekOrigin.Begin);

        // Schreiben Daten; wurden keine Systemdaten geschrieben, wird der Beginn des Systemblocks auf 0 gesetzt
        if (!KosimSystem.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype))
        {
          // When KosimSystem.WriteBin reports that nothing was written, the start slot is reset to
          // 0 so readers skip the block. posConst keeps the current position, where the constants
          // then begin.
          int posConst = (int)binwr.BaseStream.Position;
          this.SetBlockSystemStart(simtype, 0);
          binwr.Seek(posConst, SeekOrigin.Begin);
        }
      }
    }

    /// <summary>Schreiben des Konstantendatenblockes</summary>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void WriteKonstant(Simulationstyp simtype)
    {
      // The constants start at the current position, right after any system data; the start is
      // stored in the header before the writer returns to it.
      this.SetBlockKonstantStart(simtype, (int)binwr.BaseStream.Position);
      binwr.Seek(this.GetBlockKonstantStart(simtype), SeekOrigin.Begin);
      if (simtype == Simulationstyp.KOSIM_NACHWEIS | simtype == Simulationstyp.KOSIM_BEMESSUNG | simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN || simtype == Simulationstyp.KOSIM_SENSITIVITAET)
      {
        // The first four types get firm, project, base-data, run-data, Stoffgroessen and
        // PGanglinie records, plus the three optimisation constant records. Optimierung gets only
        // those three.
        Firmendaten.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        Projektdaten.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        Simulationsgrunddaten.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        Rechenlaufdaten.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        Stoffgroessen.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        PGanglinie.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        ChromosomKonstant.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        RestriktionKonstant.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        OptimierungParameterKonstant.WriteBin(ref binwr,  ref manager.dsKosimProcess, simtype);
      }
      else if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
      {
        // Optimierung blocks carry only the chromosome, restriction and parameter constants, so
        // ReadKonstant meets only codes 3200 to 3202 there.
        ChromosomKonstant.WriteBin(ref binwr,  ref manager.dsKosimProcess, simtype);
        RestriktionKonstant.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype);
        OptimierungParameterKonstant.WriteBin(ref binwr,  ref manager.dsKosimProcess, simtype);
      }
      
    }

    /// <summary>Schreiben eines Rechenlaufes</summary>
    /// <param name="rl">Rechenlaufnummer</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void WriteRechenlauf(Simulationstyp simtype, int rl)
    {
      #region Varablen
      // Writes one standard run as Bestand, one Jahr record per simulated year, LFZ and MJW. Each
      // record has a DatenTyp marker, a length placeholder and the run number, then the data
      // classes' WriteBin output; the real length is written into the placeholder afterwards. For
      // the first run this instance writes, it also stores the block sizes in the header.
      int posEnde;
      int posEndeDs;
      #endregion Varablen

      
      // The marker lets ReadRechenlauf choose the reader for this record.
      binwr.Write((int)DatenTyp.Bestand);
      // posEndeDs marks the length field. The length written later is measured from here, so it
      // includes the length and run-number fields but not the marker.
      posEndeDs = (int)binwr.BaseStream.Position;
      binwr.Write(0);
      binwr.Write(rl);
      // Flächen
      FlaecheBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);

      // Parametersätze
      ParametersatzAbflussBefestigtBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      // The record codes these WriteBin calls emit decide which case of ReadBestand reads them;
      // the reader dispatches by code, so the call order here is not needed for reading.
      ParametersatzAbflussUnbefestigtBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      ParametersatzAbflussNatuerlichBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      ParametersatzTWAbflussspendeBestand.WriteBin(ref binwr,  ref manager.dsKosimProcess, simtype, rl );

      // Knoten
      EinleitstelleBestand.WriteBin(ref binwr,ref manager.dsKosimProcess, simtype, rl);
      EinzeleinleiterBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      GebietBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      AussengebietBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl); 
      KlaeranlageBestand.WriteBin(ref binwr,  ref manager.dsKosimProcess, simtype, rl);
      MischwasserbauwerkBestand.WriteBin(ref binwr,  ref manager.dsKosimProcess,simtype, rl);
      MuldeBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      PumpeBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      RegenrueckhaltebeckenBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      RegenwasserbehandlungBestand.WriteBin(ref binwr,  ref manager.dsKosimProcess,simtype, rl);
      RegenwassernutzungBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      RigoleBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      SchachtBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      TransportBestand.WriteBin(ref binwr,ref manager.dsKosimProcess, simtype, rl);
      VerdunstungBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype,rl);
      VerzweigungBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);

      // Chromosom
      ChromosomBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);

      // BilanzGlobatl
      BilanzGlobalBestand.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);

      // Anzahl der gechriebenen Datensätze ermitteln
      posEnde = (int)binwr.BaseStream.Position;
      // Länge an StartPos schreiben
      binwr.Seek(posEndeDs, SeekOrigin.Begin);
      // With the length field at 2004 and the end at 2212, 208 is written at 2004, then the writer
      // returns to 2212.
      binwr.Write(posEnde - posEndeDs);
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Länge des Datensatzes in die Verwaltungsdaten übernehmen
      // besteht nur beim ersten Durchlauf
      if (this.writeHeaderinfos)
      {
        // Set takes the position after the record and stores its distance from the run start. The
        // Seek then comes back from the header slot to start + Bestand size, the end of the
        // Bestand record: 2000 + 212 = 2212.
        this.SetSizeBlockBestand(simtype, (int)binwr.BaseStream.Position);
        binwr.Seek(this.GetBlockErsterRechenlaufStart(simtype) + this.GetSizeBlockBestand(simtype), SeekOrigin.Begin);
      }
      // Write Jaerhceies Datensätze

      System.Collections.ArrayList simulierteJahre = Simulationsgrunddaten.GetSimulierteJahre(ref manager.dsKosimProcess, simtype);
      // With null, no Jahr record is written for this run, and the year count stays unchanged.
      if (simulierteJahre != null)
      {
        foreach (int refJahr in simulierteJahre)
        {
          // Remembers where this year's marker goes, because the count update below moves the
          // writer to the header.
          posEndeDs = (int)binwr.BaseStream.Position;
          if (rl == 1)
          {
            // Only run 1 counts years. Each increment writes the header slot, so the writer
            // returns to posEndeDs, the place for the year's marker.
            this.SetAnzahlSimulierteJahre(simtype);
            binwr.Seek(posEndeDs, SeekOrigin.Begin);
          }
          // Every year gets its own marker; ReadRechenlauf consumes the first one as the run
          // record's type and reads the others itself.
          binwr.Write((int)DatenTyp.Jahr);
          posEndeDs = (int)binwr.BaseStream.Position;
          binwr.Write(0);
          binwr.Write(rl);



          // These calls write the year's records, each limited to refJahr by its WriteBin.
          FlaecheProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,          simtype, rl, refJahr);
          ParametersatzTWAbflussspendeProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl, refJahr);
          NiederschlagProzessJahr.WriteBin(ref binwr,  ref manager.dsKosimProcess,    simtype, rl, refJahr);

          EinleitstelleProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,    simtype, rl, refJahr);
          EinzeleinleiterProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,  simtype, rl, refJahr);
          GebietProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,           simtype, rl, refJahr);
          AussengebietProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl, refJahr);
          KlaeranlageProzessJahr.WriteBin(ref binwr,  ref manager.dsKosimProcess,     simtype, rl, refJahr);
          MischwasserbauwerkProzessJahr.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl, refJahr);
          MuldeProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl, refJahr);
          PumpeProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl, refJahr);
          RegenrueckhaltebeckenProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl, refJahr);
          RegenwasserbehandlungProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl, refJahr);
          RegenwassernutzungProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl, refJahr);
          RigoleProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl, refJahr);
          SchachtProzessJahr.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl, refJahr);
          TransportProzessJahr.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl, refJahr);
          VerzweigungProzessJahr.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl, refJahr);
          Einstau.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl, refJahr);
          BilanzGlobalProzessJahr.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl, refJahr);
          KAProzessMitlMwFrachtenJahr.WriteBin(ref binwr, manager.dsKosimProcess,simtype, rl, refJahr );
          KAProzessMitlMwKonzJahr.WriteBin(binwr, manager.dsKosimProcess, simtype, rl, refJahr);
          KAProzessMitlSchlammalterJahrBB.WriteBin(binwr, manager.dsKosimProcess, simtype, rl, refJahr);
          KAProzessMitlSchlammprodJahrBB.WriteBin(binwr, manager.dsKosimProcess, simtype, rl, refJahr);
          KAProzessMitlTsGehaltBBJahr.WriteBin(binwr, manager.dsKosimProcess, simtype, rl, refJahr);

          // Anzahl der gechriebenen Datensätze ermitteln
          posEnde = (int)binwr.BaseStream.Position;
          // Länge an StartPos schreiben
          binwr.Seek(posEndeDs, SeekOrigin.Begin);
          // Each year's length is written separately, measured from that year's length field.
          binwr.Write(posEnde - posEndeDs);
          binwr.Seek(posEnde, SeekOrigin.Begin);
        }
      }
      // Letzte Prozess-Datenblock wird immer gesetzt
      if (this.writeHeaderinfos)
      {
        // The stored Jahr size covers all year records of the run together; the Seek returns to
        // their end.
        this.SetSizeBlockProzessJahr(simtype, (int)binwr.BaseStream.Position);
        binwr.Seek(this.GetBlockErsterRechenlaufStart(simtype) + this.GetSizeBlockBestand(simtype) + this.GetSizeBlockProzessJahr(simtype), SeekOrigin.Begin);
      }

      // LFZ-Datensätze schreiben
      binwr.Write((int)DatenTyp.LFZ);
      // The LFZ record is written before MJW, with the same marker, length and run-number layout.
      posEndeDs =(int) binwr.BaseStream.Position;
      binwr.Write(0);
      binwr.Write(rl);



      // These calls fill the LFZ body that ReadProzessLFZ reads back by record code.
      FlaecheProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,          simtype, rl);
      ParametersatzTWAbflussspendeProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl);
      NiederschlagProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl);

      EinleitstelleProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,    simtype, rl);
      EinzeleinleiterProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,  simtype, rl);
      GebietProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,           simtype, rl);
      AussengebietProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl);
      KlaeranlageProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,      simtype, rl);
      MischwasserbauwerkProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      MuldeProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl);
      PumpeProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl);
      RegenrueckhaltebeckenProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      RegenwasserbehandlungProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      RegenwassernutzungProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,  simtype, rl);
      RigoleProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,              simtype, rl);
      SchachtProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,             simtype, rl);
      TransportProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,           simtype, rl);
      VerzweigungProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,         simtype, rl);
      BilanzGlobalProzessLFZ.WriteBin(ref binwr, ref manager.dsKosimProcess,        simtype, rl);
      KAProzessLFZMwFrachten.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);


      // Anzahl der gechriebenen Datensätze ermitteln
      posEnde = (int)binwr.BaseStream.Position;
      // Länge an StartPos schreiben
      binwr.Seek(posEndeDs, SeekOrigin.Begin);
      // Writes the LFZ length at its length field and returns to the end of the record.
      binwr.Write(posEnde - posEndeDs);
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Länge des Datensatzes in die Verwaltungsdaten übernehmen
      // besteht nur beim ersten Durchlauf
      if (this.writeHeaderinfos)
      {
        // Called before SetSizeBlockProzessMJW, so it subtracts the MJW size stored at this
        // moment.
        this.SetSizeBlockProzessLFZ(simtype, (int)binwr.BaseStream.Position);
        binwr.Seek(this.GetBlockErsterRechenlaufStart(simtype) + this.GetSizeBlockBestand(simtype) + this.GetSizeBlockProzessJahr(simtype) + this.GetSizeBlockProzessLFZ(simtype), SeekOrigin.Begin);
      }

      // MJW-Datensätze schreiben
      binwr.Write((int)DatenTyp.MJW);
      // posEndeDs now marks the MJW length field.
      posEndeDs = (int)binwr.BaseStream.Position;
      binwr.Write(0);
      binwr.Write(rl);



      // These calls fill the MJW body, including the KA records that ReadProzessMJW accepts.
      FlaecheProzessMJW.WriteBin(ref binwr,ref manager.dsKosimProcess,          simtype, rl);
      ParametersatzTWAbflussspendeProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl);
      NiederschlagProzessMJW.WriteBin(ref binwr,  ref manager.dsKosimProcess,    simtype, rl);

      EinleitstelleProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,    simtype, rl);
      EinzeleinleiterProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,  simtype, rl);
      GebietProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,           simtype, rl);
      AussengebietProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,     simtype, rl);
      KlaeranlageProzessMJW.WriteBin(ref binwr,  ref manager.dsKosimProcess,     simtype, rl);
      MischwasserbauwerkProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      MuldeProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl);
      PumpeProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,            simtype, rl);
      RegenrueckhaltebeckenProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      RegenwasserbehandlungProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess,simtype, rl);
      RegenwassernutzungProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      RigoleProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      SchachtProzessMJW.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      TransportProzessMJW.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl);
      VerzweigungProzessMJW.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl);
      BilanzGlobalProzessMJW.WriteBin(ref binwr,ref manager.dsKosimProcess,simtype, rl);
      KAProzessMitlMwFrachten.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl );
      KAProzessMitlMwKonz.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessMitlSchlammalterBB.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessMitlSchlammprodBB.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessMitlTsGehaltBB.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessTwTsGehalt.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessSchlammalterBB.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessSchlammprodBB.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessTwFrachten.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessTwKonzentrationen.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessAllgemein.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);
      KAProzessFehlerMeldungen.WriteBin(ref binwr, manager.dsKosimProcess, simtype, rl);

      // Anzahl der gechriebenen Datensätze ermitteln
      posEnde = (int)binwr.BaseStream.Position;
      // Länge an StartPos schreiben
      binwr.Seek(posEndeDs, SeekOrigin.Begin);
      // Writes the MJW length at its length field and returns to the end of the run.
      binwr.Write(posEnde - posEndeDs);
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Länge des Datensatzes in die Verwaltungsdaten übernehmen
      // besteht nur beim ersten Durchlauf

      if (this.writeHeaderinfos)
      {
        // Both sizes come from the same end position: SetSizeBlockProzessMJW stores the MJW size
        // and SetSizeBlockRechenlauf the full run length.
        posEnde = (int)binwr.BaseStream.Position;
        this.SetSizeBlockProzessMJW(simtype, posEnde);
        this.SetSizeBlockRechenlauf(simtype, posEnde);
      }
      // posEnde is the end of the run in either branch; the Seek brings the writer back there
      // after any header writes.
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Rechenlauf permanent setzen
      this.writeHeaderinfos = false;
    }


    /// <summary>Schreiben eines Rechenlaufes</summary>
    /// <param name="rl">Rechenlaufnummer</param>
    /// <param name="simtype">Nachweis, Bemessung, Fiktives Zentralbecken, Optimierung oder
    /// Sensitivität</param>
    private void WriteRechenlaufOptimierung(Simulationstyp simtype, int rl)
    {
      #region Varablen
      // Optimierung runs have no DatenTyp marker: just a length placeholder, the run number, then
      // chromosome, restriction and individual records, after which the length is written in.
      // ReadRechenlauf's Optimierung branch reads exactly this layout.
      int posEnde;
      int posEndeDs;
      #endregion Varablen

      #region Code

      // The length field comes first, as ReadRechenlauf expects for Optimierung.
      posEndeDs = (int)binwr.BaseStream.Position;
      binwr.Write(0);
      binwr.Write(rl);

      // These three calls give the codes 3200, 3202 and 3203 that ReadProzessLFZ dispatches.
      ChromosomProzess.WriteBin(ref binwr, ref manager.dsKosimProcess,   simtype, rl);
      RestriktionProzess.WriteBin(ref binwr, ref manager.dsKosimProcess, simtype, rl);
      IndividuumProzess.WriteBin(ref binwr, ref manager.dsKosimProcess,  simtype, rl);

      // Anzahl der gechriebenen Datensätze ermitteln
      posEnde = (int)binwr.BaseStream.Position;
      // Länge an StartPos schreiben
      binwr.Seek(posEndeDs, SeekOrigin.Begin);
      // The length is measured from the length field: a field at 3000 and an end at 3150 give 150.
      binwr.Write(posEnde - posEndeDs);
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Länge des Datensatzes in die Verwaltungsdaten übernehmen
      // besteht nur beim ersten Durchlauf
      posEnde = (int)binwr.BaseStream.Position;
      // Only the first run records its size, which under WriteBlock is run 0.
      if (this.writeHeaderinfos)
        this.SetSizeBlockRechenlauf(simtype, posEnde);
      binwr.Seek(posEnde, SeekOrigin.Begin);

      // Rechenlauf permanent setzen
      this.writeHeaderinfos = false;
      #endregion Code
    }

    /// <summary>Schreibt Endemarkierung
    /// </summary>
    private void WriteFinish()
    {
      // Flushes pending data, then closes the writer and its stream; binwr cannot be written to
      // afterwards.
      binwr.Flush();
      binwr.Close();
    }

    /// <summary>Kopiert die Programminformationen</summary>
    private void SetProgrammInformations()
    {
      // Copies the header's program type and version to the manager. ReadTemporaerUndFinal and
      // ReadFinal call it after ReadHeader.
      manager.TypProgramm = this.typProgramm;
      manager.VersionMajor = this.versionMajor;
      manager.VersionMinor = this.versionMinor;
      manager.VersionBuild = this.versionBuild;
      manager.VersionRevision = this.versionRevision;
    }
    
    /// <summary>Holt die Programminformationen</summary>
    private void GetProgrammInformations()
    {
      // The reverse of SetProgrammInformations; Write() calls it before WriteHeader so the
      // manager's version is written.
      this.typProgramm = manager.TypProgramm;
      this.versionMajor = manager.VersionMajor;
      this.versionMinor = manager.VersionMinor;
      this.versionBuild = manager.VersionBuild;
      this.versionRevision = manager.VersionRevision;
    }
    #endregion Schreibroutinen

    #region Enum
    /// <summary>Reihenfolge der Datentypen</summary>
    private enum DatenTyp 
    { 
       /// <summary>
       /// Markers written before each standard run record and switched on by ReadRechenlauf. A 0
       /// marker is read as filler and nothing more is consumed.
       /// </summary>
       Nicht_definiert  =   0,
       Bestand          =1111,
       Jahr             =2222,
       LFZ              =3333,
       MJW = 4444
    }

    /// <summary>welche Datei</summary>
    public enum ExtensionType { temp=1, final };

    #endregion


    #endregion Methoden
  }
}
