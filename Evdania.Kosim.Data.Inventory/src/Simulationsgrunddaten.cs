/*
 * Keeps one row of simulation settings in the Simulationsgrunddaten table and reads, writes and
 * validates it. Accessors read or set row 0 of manager.dsKosimInventory and return a fixed
 * fallback when the table is empty. The CSV, binary and XML readers each fill a new row with
 * RowInit defaults and then overwrite it from the stream, adding it to dsMerge when manager.Merge
 * is set and to dsKosimInventory otherwise; the writers emit every row of dsKosimInventory.
 * ReadCheck fills static check settings that the Check* methods pass to Check.Compare or use for
 * their messages, and Column_Changing reruns the period check while the start or end is edited.
 */
namespace Evdania.Kosim.Data.Inventory
{
  using System;
  using System.Data;
  using System.Windows.Forms;
  using System.Globalization;
  using System.Xml;

  using Evdania.IO;

  using Evdania.Kosim.Data.Inventory;

  using Evdania.Kosim.Data.Tools;
  using System.Linq;

  #region Klasse Simulationsgrunddaten

  /// <summary>
  /// Has only static members and an empty constructor, so all state sits in the manager's dataset
  /// and in the static fields below.
  /// </summary>
  public class Simulationsgrunddaten : KosimObjekt
  {
    /// <summary>
    /// Static and set by Create, so it is shared by every manager in the process, not kept per
    /// dataset.
    /// </summary>
    public static bool bIsCreated = false;
    /// <summary>
    /// German culture used to format and parse every date in all three file formats, so saved text
    /// reads back the same whatever the machine's culture is.
    /// </summary>
    public static CultureInfo DATACULTURE = CultureInfo.CreateSpecificCulture("de-DE");

    public Simulationsgrunddaten()
    {
    }

    #region private statics-Methoden
    /// <summary>
    /// Sets defaults for a new row: a 5-minute step, a one-year simulation span, and an output span
    /// equal to the simulation span. The snow, temperature, wind and height fields are not set
    /// here, so they keep whatever NewSimulationsgrunddatenRow gives them until a reader sets them.
    /// </summary>
    private static void RowInit(ref KosimInventory.SimulationsgrunddatenRow row)
    {
      row.id = 0;
      row.DeltaT = 5;
      row.TypDeltaT = (int)DeltaTKind.m;
      row.ProzentEinstauwasserstand = 120.0;
      row.TypAusgabeEinstau = 0;
      row.Simulationsbeginn = new System.DateTime(1980, 1, 1);
      row.Simulationsende = new System.DateTime(1980, 12, 31);
      row.IDRegen = 0;
      row.Retentionsberechnung = 0;
      row.TypUeberregnung = (int)UeberregnungKind.gleichmaessig;
      row.VerdunstungBeiEreignis = false;
      row.Ganglinienausgabe = false;
      // Copies the dates just set on the row, so the default output span matches the default
      // simulation span exactly.
      row.Ganglinienbeginn = row.Simulationsbeginn;
      row.Ganglinienende = row.Simulationsende;
      row.StatRueckstauInHaltung = false;
      row.MindestDNBeiRueckstau = 800.0;
      row.StatVolumenVerringerungQt24 = false;
      row.Regenintensitaet = 0.0;
      row.BemessungsgroesseKlaeranlage = 0.0;
      row.MaxTageHochfahrenKA = 200;
    }

    /// <summary>
    /// Checks whether a row with this id exists. The query is deferred and runs when the loop below
    /// starts.
    /// </summary>
    internal static bool Exist(ref InventoryManager manager, int id)
    {
      // Prüfen, ob Simulationsgrunddaten mit der gesuchten ID bereits existieren.
      var eRows =
               from c in manager.dsKosimInventory.Simulationsgrunddaten
               where c.id == id
               select c;
      // Returns true on the first match, so at most one row is looked at past the filter; an empty
      // result falls through to false.
      foreach (KosimInventory.SimulationsgrunddatenRow row in eRows)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Adds the one settings row with defaults. Calls after the first do nothing while bIsCreated
    /// stays set, unless the manager's table is empty.
    /// </summary>
    public static void Create(ref InventoryManager manager)
    {
      // Example: the first call adds a row and sets the flag; a second call on the same populated
      // table does nothing; if the table has since been emptied, the count test adds a fresh
      // default row even though the flag is set.
      if (!bIsCreated || manager.dsKosimInventory.Simulationsgrunddaten.Count == 0)
      {
        KosimInventory.SimulationsgrunddatenRow row = manager.dsKosimInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
        RowInit(ref row);
        manager.dsKosimInventory.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
        bIsCreated = true;
      }
    }

    /// <summary>
    /// Gibt die initale Zeile zurück.
    /// </summary>
    /// <returns></returns>
    public static KosimInventory.SimulationsgrunddatenRow Get(ref InventoryManager manager)
    {
      // Returns the first row in table order, or null when the table is empty; the other accessors
      // index row 0 instead and fall back to fixed values.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
        return (row);
      return null;
    }

    /// <summary>
    /// Prüft eindeutigkeit der Einheit...
    /// </summary>
    /// <param name="TypDeltaT"></param>
    /// <returns></returns>
    public static bool IsUnique(ref InventoryManager manager, string TypDeltaT)
    {
      // Doubles any single quote so the value stays one quoted literal in the RowFilter
      // expression, e.g. a'b becomes 'a''b'. A null argument yields an empty literal.
      var filter = $"TypDeltaT = '{TypDeltaT?.Replace("'", "''")}'";

      // The view is sorted on TypDeltaT because FindRows searches the sort key of the view; it
      // holds only current rows, so deleted rows do not count.
      var view = new DataView(manager.dsKosimInventory.Simulationsgrunddaten,
                              filter,
                              "TypDeltaT ASC",
                              DataViewRowState.CurrentRows);
      // Any row that survives the filter and is found by key means the value is already in use.
      if (view.FindRows(TypDeltaT).Length > 0)
        return false;

      return true;
    }

    public static int MaxTageHochfahrenKA(ref InventoryManager manager)
    {
      // Has no empty-table guard, unlike the other accessors, so a settings row must exist before
      // this is called; Create supplies it.
      return manager.dsKosimInventory.Simulationsgrunddaten[0].MaxTageHochfahrenKA;
    }

    /// <summary>
    /// Converts the stored step into seconds from its unit; returns 1 when there is no settings
    /// row.
    /// </summary>
    public static double DeltaT_Sek(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
      {
        KosimInventory.SimulationsgrunddatenRow row = manager.dsKosimInventory.Simulationsgrunddaten[0];
        // Example: DeltaT 5 in minutes gives 300 seconds; 500 in milliseconds gives 0.5 seconds;
        // any other unit is returned unchanged.
        double deltaT = row.DeltaT;

        // Faktoren einarbeiten...
        if (row.TypDeltaT == (int)DeltaTKind.m)
          deltaT = deltaT * 60;
        else if (row.TypDeltaT == (int)DeltaTKind.ms)
          deltaT = deltaT / 1000;

        return deltaT;
      }
      else
        return 1;
    }
    /// <summary>
    /// Falls back to the current time when there is no settings row; Simulationsende below does the
    /// same.
    /// </summary>
    public static DateTime Simulationsbeginn(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        return manager.dsKosimInventory.Simulationsgrunddaten[0].Simulationsbeginn;
      else
        return DateTime.Now;
    }
    public static DateTime Simulationsende(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        return manager.dsKosimInventory.Simulationsgrunddaten[0].Simulationsende;
      else
        return DateTime.Now;
    }
    /// <summary>
    /// Both conditions are needed: an empty table or a false flag gives false.
    /// </summary>
    public static bool Ganglinienausgabe(ref InventoryManager manager)
    {
      if ((manager.dsKosimInventory.Simulationsgrunddaten.Count > 0) && manager.dsKosimInventory.Simulationsgrunddaten[0].Ganglinienausgabe)
        return true;
      return false;
    }

    /// <summary>
    /// Does nothing when the table is empty, so the flag is only stored once a row exists.
    /// </summary>
    public static void SetGanglinienausgabe(ref InventoryManager manager, bool bGanglinienausgabe)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        manager.dsKosimInventory.Simulationsgrunddaten[0].Ganglinienausgabe = bGanglinienausgabe;
    }

    /// <summary>
    /// Casts the stored integer straight to the enum, with uniform rainfall as the fallback for an
    /// empty table.
    /// </summary>
    public static UeberregnungKind Ueberregnung(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        return ((UeberregnungKind)manager.dsKosimInventory.Simulationsgrunddaten[0].TypUeberregnung);
      return UeberregnungKind.gleichmaessig;
    }
    /// <summary>
    /// Same lookup as the overload above, but on a dataset passed in directly instead of the
    /// manager's.
    /// </summary>
    public static UeberregnungKind Ueberregnung(ref KosimInventory invent)
    {
      if (invent.Simulationsgrunddaten.Count > 0)
        return ((UeberregnungKind)invent.Simulationsgrunddaten[0].TypUeberregnung);
      return UeberregnungKind.gleichmaessig;
    }

    /// <summary>
    /// Also accepts a null manager, returning false for it.
    /// </summary>
    public static bool StatischerRueckstau(ref InventoryManager manager)
    {
      if (manager == null)
        return false;
      if ((manager.dsKosimInventory.Simulationsgrunddaten.Count > 0) && manager.dsKosimInventory.Simulationsgrunddaten[0].StatRueckstauInHaltung)
        return true;
      return false;
    }

    public static void SetStatischerRueckstau(ref InventoryManager manager, bool bRueckstau)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        manager.dsKosimInventory.Simulationsgrunddaten[0].StatRueckstauInHaltung = bRueckstau;
    }


    /// <summary>
    /// Returns 0 when there is no settings row; 0 is also the value RowInit gives and the one
    /// SetIDRegenNull uses when a gauge is gone.
    /// </summary>
    public static int GetIDRegen(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        return manager.dsKosimInventory.Simulationsgrunddaten[0].IDRegen;
      else
        return 0;
    }

    /// <summary>
    /// Returns 0 when there is no settings row, the same value RowInit gives.
    /// </summary>
    public static int GetAusgabeEinstau(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        return manager.dsKosimInventory.Simulationsgrunddaten[0].TypAusgabeEinstau;
      else
        return 0;
    }

    /// <summary>
    /// Writes only to row 0 and does nothing when the table is empty.
    /// </summary>
    public static void SetIDRegen(ref InventoryManager manager, int idRegen)
    {
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0)
        manager.dsKosimInventory.Simulationsgrunddaten[0].IDRegen = idRegen;
    }

    /// <summary>
    /// Clears every reference to the given rain gauge id across all settings rows.
    /// </summary>
    public static void SetIDRegenNull(ref InventoryManager manager, int idRegen)
    {
      foreach (KosimInventory.SimulationsgrunddatenRow myRow in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
      {
        // Only rows pointing at the removed gauge change; other ids are left alone.
        if (idRegen == myRow.IDRegen)
        {
          // Regenschreiber existiert nicht mehr, ID auf NULL setzen...
          myRow.IDRegen = 0;
        }
      }
    }

    /// <summary>
    /// Methode speichert den Simulationszeitraum.
    /// </summary>
    public static void SetSimulationszeitraum(ref InventoryManager manager,
                                              string von,
                                              string bis)
    {
      // Stores the period only when a settings row exists and fewer than two rain gauges are
      // present.
      if (manager.dsKosimInventory.Simulationsgrunddaten.Count > 0 && manager.dsKosimInventory.Regenschreiber.Count < 2)
      {
        KosimInventory.SimulationsgrunddatenRow row = manager.dsKosimInventory.Simulationsgrunddaten[0];

        // Any exception here is swallowed, so a failure after the start was set leaves the start
        // changed and the end unchanged.
        try
        {
          System.DateTime d1 = new DateTime(1980, 1, 1);
          System.DateTime d2 = new DateTime(1980, 12, 31);

          // Parses with the current culture, not DATACULTURE; text that does not parse leaves the
          // stored start as it was.
          if (DateTime.TryParse(von, out d1))
            row.Simulationsbeginn = d1;

          if (DateTime.TryParse(bis, out d2))
          {
            // Moves the end to the last step of that day. Example: with DeltaT 5 the end date gets
            // 23 hours plus 55 minutes, i.e. 23:55; DeltaT is taken as minutes here whatever its
            // unit is.
            d2 = d2.AddHours(23.0);
            d2 = d2.AddMinutes(60.0 - row.DeltaT);
            row.Simulationsende = d2;
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Methode liest die Daten aus CSV-File.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref CSVReader csv, string dateikennung)
    {
      // Reads one CSV record into a new row. Write puts the record identifier before DeltaT, but
      // reading starts at DeltaT, so the reader must already be past the identifier.
      KosimInventory.SimulationsgrunddatenRow row;
      // Neuer Datensatz anlegen...
      if (manager.Merge)
        row = manager.dsMerge.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
      else
        row = manager.dsKosimInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();

      // Defaults come first so any field left unset still holds a valid value.
      RowInit(ref row);

      // read data...
      row.DeltaT = csv.ReadInt32();
      // The stored unit is read past and discarded; the unit is then always set to minutes.
      csv.ReadInt32();
      row.TypDeltaT = (int)DeltaTKind.m;
      row.ProzentEinstauwasserstand = csv.ReadDouble();
      row.TypAusgabeEinstau = csv.ReadInt32();
      // Field order must match Write exactly; DateTime.Parse with DATACULTURE throws on text in
      // another format, and the row is then never added.
      row.Simulationsbeginn = DateTime.Parse(csv.ReadString(), DATACULTURE);
      row.Simulationsende = DateTime.Parse(csv.ReadString(), DATACULTURE);
      row.IDRegen = csv.ReadInt32();
      row.TypUeberregnung = csv.ReadInt32();
      row.VerdunstungBeiEreignis = csv.ReadBoolean();
      row.Ganglinienausgabe = csv.ReadBoolean();
      row.Ganglinienbeginn = DateTime.Parse(csv.ReadString(), DATACULTURE);
      row.Ganglinienende = DateTime.Parse(csv.ReadString(), DATACULTURE);
      row.StatRueckstauInHaltung = csv.ReadBoolean();
      row.MindestDNBeiRueckstau = csv.ReadDouble();
      row.StatVolumenVerringerungQt24 = csv.ReadBoolean();
      row.Retentionsberechnung = csv.ReadInt32();
      row.Regenintensitaet = csv.ReadDouble();
      row.BemessungsgroesseKlaeranlage = csv.ReadDouble();
      row.MaxTageHochfahrenKA = csv.ReadInt32();
      row.Schneeschmelze = csv.ReadBoolean();
      row.TemperaturDatei = csv.ReadString();
      row.TemperaturOrt = csv.ReadString();
      row.TemperaturgrenzeSchnee = csv.ReadDouble();
      row.WindGeschwindigkeit = csv.ReadInt32();
      row.JahresgangwindVerwenden = csv.ReadBoolean();
      row.IDJahresgangWind = csv.ReadInt32();
      row.Hoehe = csv.ReadInt32();
      // add row to table...
      if (manager.Merge)
        manager.dsMerge.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
      else
        manager.dsKosimInventory.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
    }

    /// <summary>
    /// Methode schreibt die Daten zum CSV-File.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
    {
      if (withHeader)
        WriteHeader(ref manager, ref csv);

      // The identifier is a resource string, written as the first field of every data line.
      string kennung = manager.rm.GetString("CSVKennungSimulationsgrunddaten");

      // Writes one line per settings row, in the same field order Read expects.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
      {
        csv.WriteString(kennung);
        csv.WriteInt32(row.DeltaT);
        csv.WriteInt32(row.TypDeltaT);
        csv.WriteDouble(row.ProzentEinstauwasserstand);
        csv.WriteInt32(row.TypAusgabeEinstau);
        csv.WriteString(row.Simulationsbeginn.ToString(DATACULTURE));
        csv.WriteString(row.Simulationsende.ToString(DATACULTURE));
        csv.WriteInt32(row.IDRegen);
        csv.WriteInt32(row.TypUeberregnung);
        csv.WriteBoolean(row.VerdunstungBeiEreignis);
        csv.WriteBoolean(row.Ganglinienausgabe);
        csv.WriteString(row.Ganglinienbeginn.ToString(DATACULTURE));
        csv.WriteString(row.Ganglinienende.ToString(DATACULTURE));
        csv.WriteBoolean(row.StatRueckstauInHaltung);
        csv.WriteDouble(row.MindestDNBeiRueckstau);
        csv.WriteBoolean(row.StatVolumenVerringerungQt24);
        csv.WriteInt32(row.Retentionsberechnung);
        csv.WriteDouble(row.Regenintensitaet);
        csv.WriteDouble(row.BemessungsgroesseKlaeranlage);
        csv.WriteInt32(row.MaxTageHochfahrenKA);
        csv.WriteBoolean(row.Schneeschmelze);
        csv.WriteString(row.TemperaturDatei);
        csv.WriteString(row.TemperaturOrt);
        csv.WriteDouble(row.TemperaturgrenzeSchnee);
        csv.WriteDouble(row.WindGeschwindigkeit);
        csv.WriteBoolean(row.JahresgangwindVerwenden);
        csv.WriteInt32(row.IDJahresgangWind);
        csv.WriteInt32(row.Hoehe);

        csv.NextLine();
      }
    }

    /// <summary>
    /// Methode schreibt die Datei_Header zum CSV-File
    /// </summary>
    /// <param name="csv"></param>
    /// <param name="manager"></param>
    private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
    {
      // A scratch row that is never added to the table; it only supplies each column's value type
      // for the header.
      KosimInventory.SimulationsgrunddatenRow row = manager.dsKosimInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
      RowInit(ref row);

      // Each header cell is the resource label, an underscore and the name of the value's
      // TypeCode, e.g. the DeltaT label followed by _Int32.
      csv.WriteString(manager.rm.GetString("DeltaT") + "_" + row.DeltaT.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("TypDeltaT") + "_" + row.TypDeltaT.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("ProzentEinstauwasserstand") + "_" + row.ProzentEinstauwasserstand.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("TypDeltaT") + "_" + row.TypAusgabeEinstau.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Simulationsbeginn") + "_" + row.Simulationsbeginn.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Simulationsende") + "_" + row.Simulationsende.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDRegen") + "_" + row.IDRegen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("TypUeberregnung") + "_" + row.TypUeberregnung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("VerdunstungBeiEreignis") + "_" + row.VerdunstungBeiEreignis.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Ganglinienausgabe") + "_" + row.Ganglinienausgabe.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Ganglinienbeginn") + "_" + row.Ganglinienbeginn.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Ganglinienende") + "_" + row.Ganglinienende.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("StatRueckstauInHaltung") + "_" + row.StatRueckstauInHaltung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("MindestDNBeiRueckstau") + "_" + row.MindestDNBeiRueckstau.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("StatVolumenVerringerungQt24") + "_" + row.StatVolumenVerringerungQt24.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Retentionsberechnung") + "_" + row.Retentionsberechnung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Regenintensitaet") + "_" + row.Regenintensitaet.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("BemessungsgroesseKlaeranlage") + "_" + row.BemessungsgroesseKlaeranlage.GetTypeCode().ToString());
      // From here the header uses fixed German names rather than resource lookups.
      csv.WriteString("Schneeschmelze" + "_" + row.Schneeschmelze.GetTypeCode().ToString());
      csv.WriteString("TemperaturDatei" + "_" + row.TemperaturDatei.GetTypeCode().ToString());
      csv.WriteString("TemperaturOrt" + "_" + row.TemperaturOrt.GetTypeCode().ToString());
      csv.WriteString("TemperaturgrenzeSchnee" + "_" + row.TemperaturgrenzeSchnee.GetTypeCode().ToString());
      csv.WriteString("WindGeschwindigkeit" + "_" + row.WindGeschwindigkeit.GetTypeCode().ToString());
      csv.WriteString("JahresgangwindVerwenden" + "_" + row.JahresgangwindVerwenden.GetTypeCode().ToString());
      csv.WriteString("IDJahresgangWind" + "_" + row.IDJahresgangWind.GetTypeCode().ToString());
      csv.WriteString("Hoehe" + "_" + row.Hoehe.GetTypeCode().ToString());
      csv.NextLine();
    }

    /// <summary>
    /// Methode liest die Daten aus einem BIN-File.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, Version versionFile)
    {
      // File-version thresholds; each block of fields below is read only from files at or above
      // its version, and absent fields keep their RowInit defaults.
      Version ver72 = new Version(7, 2);
      Version ver73 = new Version(7, 3);
      Version ver74 = new Version(7, 4);
      Version ver764 = new Version(7, 6, 1, 4);
      Version ver781 = new Version(7, 8, 1);

      KosimInventory.SimulationsgrunddatenRow row;
      // Neuer Datensatz anlegen...
      if (manager.Merge)
        row = manager.dsMerge.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
      else
        row = manager.dsKosimInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();

      // initialisierung row...
      RowInit(ref row);

      // read data...
      row.DeltaT = bin.ReadInt32();
      // As in the CSV reader, the stored unit is skipped and the unit is forced to minutes.
      bin.ReadInt32();
      row.TypDeltaT = (int)DeltaTKind.m;
      row.ProzentEinstauwasserstand = bin.ReadDouble();

      // Example: a 7.1 file has no TypAusgabeEinstau, so the default 0 stays and the next read is
      // the start date.
      if (versionFile >= ver72)
        row.TypAusgabeEinstau = bin.ReadInt32();

      row.Simulationsbeginn = DateTime.Parse(bin.ReadString(), DATACULTURE);
      row.Simulationsende = DateTime.Parse(bin.ReadString(), DATACULTURE);
      row.IDRegen = bin.ReadInt32();
      row.TypUeberregnung = bin.ReadInt32();
      row.VerdunstungBeiEreignis = bin.ReadBoolean();
      row.Ganglinienausgabe = bin.ReadBoolean();
      row.Ganglinienbeginn = DateTime.Parse(bin.ReadString(), DATACULTURE);
      row.Ganglinienende = DateTime.Parse(bin.ReadString(), DATACULTURE);
      row.StatRueckstauInHaltung = bin.ReadBoolean();
      row.MindestDNBeiRueckstau = bin.ReadDouble();
      row.StatVolumenVerringerungQt24 = bin.ReadBoolean();

      if (versionFile >= ver73)
        row.Retentionsberechnung = bin.ReadInt32();
      if (versionFile >= ver74)
      {
        row.Regenintensitaet = bin.ReadDouble();
        row.BemessungsgroesseKlaeranlage = bin.ReadDouble();
      }
      if (versionFile >= ver764)
        row.MaxTageHochfahrenKA = bin.ReadInt32();
      // The snow, temperature, wind and height fields exist only from 7.8.1 on; older files leave
      // them as the new row had them.
      if (versionFile >= ver781)
      {
        row.Schneeschmelze = bin.ReadBoolean();
        row.TemperaturDatei = bin.ReadString();
        row.TemperaturOrt = bin.ReadString();
        row.TemperaturgrenzeSchnee = bin.ReadDouble();
        row.WindGeschwindigkeit = bin.ReadInt32();
        row.JahresgangwindVerwenden = bin.ReadBoolean();
        row.IDJahresgangWind = bin.ReadInt32();
        row.Hoehe = bin.ReadInt32();
      }

      // add row to table...
      if (manager.Merge)
        manager.dsMerge.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
      else
        manager.dsKosimInventory.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
    }


    /// <summary>
    /// Methode schreibt die Daten zum BIN-File.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref BINWriter bin)
    {
      // Writes all fields unconditionally, so output is always in the newest layout that the
      // version-gated reader handles.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
      {
        // Each row starts with this block size; the binary reader above starts at DeltaT, so
        // whoever calls it must consume the size first.
        bin.Write(168); // Blockgröße
        bin.Write(row.DeltaT);
        bin.Write(row.TypDeltaT);
        bin.Write(row.ProzentEinstauwasserstand);

        bin.Write(row.TypAusgabeEinstau);

        bin.Write(row.Simulationsbeginn.ToString(DATACULTURE));
        bin.Write(row.Simulationsende.ToString(DATACULTURE));
        bin.Write(row.IDRegen);
        bin.Write(row.TypUeberregnung);
        bin.Write(row.VerdunstungBeiEreignis);
        bin.Write(row.Ganglinienausgabe);
        bin.Write(row.Ganglinienbeginn.ToString(DATACULTURE));
        bin.Write(row.Ganglinienende.ToString(DATACULTURE));
        bin.Write(row.StatRueckstauInHaltung);
        bin.Write(row.MindestDNBeiRueckstau);
        bin.Write(row.StatVolumenVerringerungQt24);
        bin.Write(row.Retentionsberechnung);
        bin.Write(row.Regenintensitaet);
        bin.Write(row.BemessungsgroesseKlaeranlage);
        bin.Write(row.MaxTageHochfahrenKA);
        bin.Write(row.Schneeschmelze);
        bin.Write(row.TemperaturDatei);
        bin.Write(row.TemperaturOrt);
        bin.Write(row.TemperaturgrenzeSchnee);
        bin.Write(row.WindGeschwindigkeit);
        bin.Write(row.JahresgangwindVerwenden);
        bin.Write(row.IDJahresgangWind);
        bin.Write(row.Hoehe);
      }
    }

    /// <summary>
    /// Methode liest die Daten aus dem XML-File.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
    {
      // Reads child elements until the closing Simulationsgrunddaten tag; the row is added only
      // there, so a stream that ends first adds nothing.
      KosimInventory.SimulationsgrunddatenRow row;
      // Neuer Datensatz anlegen...
      if (manager.Merge)
        row = manager.dsMerge.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
      else
        row = manager.dsKosimInventory.Simulationsgrunddaten.NewSimulationsgrunddatenRow();

      // initialisierung row...
      RowInit(ref row);

      // Only element starts and end tags are handled; text and other node types are passed over by
      // the loop.
      while (tr.Read())
      {
        switch (tr.NodeType)
        {
          case XmlNodeType.Element: // The node is an element.
            string.Intern(tr.Name);
            // Each element name is matched to one field; names not listed are ignored and leave
            // their defaults.
            if (tr.Name.CompareTo("DeltaT") == 0)
              row.DeltaT = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("EinheitDeltaT") == 0)
              row.TypDeltaT = (int)DeltaTKind.m;
            else if (tr.Name.CompareTo("ProzentEinstauwasserstand") == 0)
              row.ProzentEinstauwasserstand = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("TypAusgabeEinstau") == 0)
              row.TypAusgabeEinstau = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Simulationsbeginn") == 0)
              row.Simulationsbeginn = DateTime.Parse(XMLHelper.getElementString(tr), DATACULTURE);
            else if (tr.Name.CompareTo("Simulationsende") == 0)
              row.Simulationsende = DateTime.Parse(XMLHelper.getElementString(tr), DATACULTURE);
            else if (tr.Name.CompareTo("IDRegen") == 0)
              row.IDRegen = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("TypUeberregnung") == 0)
              row.TypUeberregnung = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("VerdunstungBeiEreignis") == 0)
              row.VerdunstungBeiEreignis = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("Ganglinienausgabe") == 0)
              row.Ganglinienausgabe = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("Ganglinienbeginn") == 0)
              row.Ganglinienbeginn = DateTime.Parse(XMLHelper.getElementString(tr), DATACULTURE);
            else if (tr.Name.CompareTo("Ganglinienende") == 0)
              row.Ganglinienende = DateTime.Parse(XMLHelper.getElementString(tr), DATACULTURE);
            else if (tr.Name.CompareTo("StatRueckstauInHaltung") == 0)
              row.StatRueckstauInHaltung = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("MindestDNBeiRueckstau") == 0)
              row.MindestDNBeiRueckstau = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("StatVolumenVerringerungQt24") == 0)
              row.StatVolumenVerringerungQt24 = XMLHelper.getElementBoolean(tr);

            else if (tr.Name.CompareTo("Retentionsberechnung") == 0)
              row.Retentionsberechnung = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Regenintensitaet") == 0)
              row.Regenintensitaet = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("BemessungsgroesseKlaeranlage") == 0)
              row.BemessungsgroesseKlaeranlage = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("MaxTageHochfahrenKA") == 0)
              row.MaxTageHochfahrenKA = XMLHelper.getElementInt32(tr);

            else if (tr.Name.CompareTo("Schneeschmelze") == 0)
              row.Schneeschmelze = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("TemperaturDatei") == 0)
              row.TemperaturDatei = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("TemperaturOrt") == 0)
              row.TemperaturOrt = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("TemperaturgrenzeSchnee") == 0)
              row.TemperaturgrenzeSchnee = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("WindGeschwindigkeit") == 0)
              row.WindGeschwindigkeit = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("JahresgangwindVerwenden") == 0)
              row.JahresgangwindVerwenden = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("IDJahresgangWind") == 0)
              row.IDJahresgangWind = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Hoehe") == 0)
              row.Hoehe = XMLHelper.getElementInt32(tr);

            break;
          case XmlNodeType.EndElement: //Display the end of the element.
            // End tags of the child elements fall through; only the enclosing tag completes the
            // row.
            if (tr.Name.CompareTo("Simulationsgrunddaten") == 0)
            {
              if (manager.Merge)
                manager.dsMerge.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
              else
                manager.dsKosimInventory.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
              // Returning here leaves the reader just after this block, for the caller to go on
              // from.
              return;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Methode schreibt die Daten zum XML-File.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
    {
      // Writes one Simulationsgrunddaten element per row, with the unit stored under the name
      // EinheitDeltaT that the reader maps back.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
      {
        tw.WriteStartElement("Simulationsgrunddaten");
        tw.WriteElementString("DeltaT", row.DeltaT.ToString());
        tw.WriteElementString("EinheitDeltaT", row.TypDeltaT.ToString());
        // Floating-point values use the manager's number format, and dates use DATACULTURE, to
        // match how the reader parses them.
        tw.WriteElementString("ProzentEinstauwasserstand", row.ProzentEinstauwasserstand.ToString(manager.nf));
        tw.WriteElementString("TypAusgabeEinstau", row.TypAusgabeEinstau.ToString());
        tw.WriteElementString("Simulationsbeginn", row.Simulationsbeginn.ToString(DATACULTURE));
        tw.WriteElementString("Simulationsende", row.Simulationsende.ToString(DATACULTURE));
        tw.WriteElementString("IDRegen", row.IDRegen.ToString());
        tw.WriteElementString("TypUeberregnung", row.TypUeberregnung.ToString());
        tw.WriteElementString("VerdunstungBeiEreignis", row.VerdunstungBeiEreignis.ToString());
        tw.WriteElementString("Ganglinienausgabe", row.Ganglinienausgabe.ToString());
        tw.WriteElementString("Ganglinienbeginn", row.Ganglinienbeginn.ToString(DATACULTURE));
        tw.WriteElementString("Ganglinienende", row.Ganglinienende.ToString(DATACULTURE));
        tw.WriteElementString("StatRueckstauInHaltung", row.StatRueckstauInHaltung.ToString());
        tw.WriteElementString("MindestDNBeiRueckstau", row.MindestDNBeiRueckstau.ToString(manager.nf));
        tw.WriteElementString("StatVolumenVerringerungQt24", row.StatVolumenVerringerungQt24.ToString());
        tw.WriteElementString("Retentionsberechnung", row.Retentionsberechnung.ToString());
        tw.WriteElementString("Regenintensitaet", row.Regenintensitaet.ToString(manager.nf));
        tw.WriteElementString("BemessungsgroesseKlaeranlage", row.BemessungsgroesseKlaeranlage.ToString(manager.nf));
        tw.WriteElementString("MaxTageHochfahrenKA", row.MaxTageHochfahrenKA.ToString());
        tw.WriteElementString("Schneeschmelze", row.Schneeschmelze.ToString());
        tw.WriteElementString("TemperaturDatei", row.TemperaturDatei.ToString());
        tw.WriteElementString("TemperaturOrt", row.TemperaturOrt.ToString());
        tw.WriteElementString("TemperaturgrenzeSchnee", row.TemperaturgrenzeSchnee.ToString(manager.nf));
        tw.WriteElementString("WindGeschwindigkeit", row.WindGeschwindigkeit.ToString());
        tw.WriteElementString("JahresgangwindVerwenden", row.JahresgangwindVerwenden.ToString());
        tw.WriteElementString("IDJahresgangWind", row.IDJahresgangWind.ToString());
        tw.WriteElementString("Hoehe", row.Hoehe.ToString());
        tw.WriteEndElement();
      }
    }
    #endregion

    #region check-Methoden
    /// <summary>
    /// Caption read by ReadCheck and used as the object label in every message below.
    /// </summary>
    public static string chObjectCaption = "";

    /// <summary>
    /// Check settings filled from the check XML by ReadCheck and shared by all check methods; they
    /// must be read before checks run to carry their configured messages and limits.
    /// </summary>
    public static CheckSim chSimulationsbeginn = new CheckSim();
    public static CheckString chDeltaT = new CheckString();
    public static CheckString chDeltaT2 = new CheckString();
    public static CheckString chEinheitDeltaT = new CheckString();
    public static CheckString chIntervallbreite = new CheckString();
    public static CheckString chIntervallbreiteMitRegendaten = new CheckString();
    public static CheckReferenz chIDRegen = new CheckReferenz();
    public static CheckDouble chRegenintensitaet = new CheckDouble();
    public static CheckDouble chBemessungsgroesseKlaeranlage = new CheckDouble();

    /// <summary>
    /// Methode liest die zu prüfenden Daten aus dem XML-File und trägt sie in das check-Dataset.
    /// </summary>
    public static void ReadCheck(ref XmlTextReader tr)
    {
      // The caption is read before the loop, which then walks the Element entries.
      chObjectCaption = Check.ReadObjectCaption(ref tr);

      while (tr.Read())
      {
        switch (tr.NodeType)
        {
          case XmlNodeType.Element: // The node is an element.
            string.Intern(tr.Name);
            // Each Element names its target by the typ attribute; unknown typ values are ignored,
            // and typ TypDeltaT maps to chEinheitDeltaT.
            if (tr.Name.CompareTo("Element") == 0)
            {
              string typ = tr.GetAttribute("typ");
              if (typ == "Simulationsbeginn")
                chSimulationsbeginn.GetAttribute(ref tr);
              else if (typ == "DeltaT")
                chDeltaT.GetAttribute(ref tr);
              else if (typ == "DeltaT2")
                chDeltaT2.GetAttribute(ref tr);
              else if (typ == "TypDeltaT")
                chEinheitDeltaT.GetAttribute(ref tr);
              else if (typ == "Intervallbreite")
                chIntervallbreite.GetAttribute(ref tr);
              else if (typ == "IntervallbreiteMitRegendaten")
                chIntervallbreiteMitRegendaten.GetAttribute(ref tr);
              else if (typ == "IDRegen")
                chIDRegen.GetAttribute(ref tr);
              else if (typ == "Regenintensitaet")
                chRegenintensitaet.GetAttribute(ref tr);
              else if (typ == "BemessungsgroesseKlaeranlage")
                chBemessungsgroesseKlaeranlage.GetAttribute(ref tr);
            }
            break;
          // The first end tag ends reading, so Element entries are expected to be empty tags that
          // produce no end tag of their own.
          case XmlNodeType.EndElement: // Display the end of the element.
            return;
        }
      }
    }

    /// <summary>
    /// Pürft ob alle notwendigen Textelemente enthalten sind in ihrem Kontext.
    /// </summary>
    /// <returns></returns>
    public static int CheckAllElements(ref KosimInventory invent, bool moduswechsel)
    {
      int errorCount = 0;
      // Runs every check on each settings row and adds up the counts each returns.
      foreach (KosimInventory.SimulationsgrunddatenRow row in invent.Simulationsgrunddaten.Rows)
      {
        errorCount += CheckSimzeitraum("Simulationszeitraum", row.Simulationsbeginn, row.Simulationsende, ProtokollKind.DataSet);
        errorCount += CheckIDRegen("Regenschreiber", row.IDRegen, ProtokollKind.DataSet);
        errorCount += CheckDeltaT("Simulationszeitschritt", row.DeltaT, row.TypDeltaT, ProtokollKind.DataSet);
        errorCount += CheckRegenintensitaet(row.Regenintensitaet.ToString(), row.Regenintensitaet, ProtokollKind.DataSet);
        errorCount += CheckAusgabezeitraum(null, row, ProtokollKind.DataSet);
        errorCount += CheckDeltaT2("Simulationszeitschritt", row.DeltaT, row.TypDeltaT, ProtokollKind.DataSet);
        errorCount += BemessungsgroesseKlaeranlage(row.BemessungsgroesseKlaeranlage.ToString(), row.BemessungsgroesseKlaeranlage, ProtokollKind.DataSet);
        // Temperature and wind checks apply only when snowmelt is switched on.
        if (row.Schneeschmelze)
        {
          errorCount += CheckTemperaturzeitraum("", row, ProtokollKind.DataSet);
          errorCount += CheckWindGanglinie("", row, ProtokollKind.DataSet);
        }
      }
      return errorCount;
    }

    public static int CheckAusgabezeitraum(string bezeichnung, KosimInventory.SimulationsgrunddatenRow row, ProtokollKind pK)
    {
      int errorCount = 0;
      // Only checked when curve output is enabled; otherwise nothing is reported.
      if (row.Ganglinienausgabe)
      {
        // Example: with a whole-year simulation, an output span starting one day before the
        // simulation start triggers the warning.
        if (row.Ganglinienbeginn < row.Simulationsbeginn || row.Ganglinienende > row.Simulationsende)
        {
          if (pK == ProtokollKind.DataSet)
          {
            Protokoll.SetRow(Meldungstyp.Warnung, KosimObjektX.Simulationsgrunddaten, KosimObjektX.Simulationsgrunddaten, KosimObjektX.Zeitpunkt, Properties.KosimCheck.AusgabeZeitraumAbdeckungSimZeitraum);
          }
        }
      }
      // The warning goes to the protocol only in DataSet mode and is not counted; this always
      // returns 0.
      return errorCount;
    }

    public static int CheckRegenintensitaet(string bezeichnung, double regenintensitaet, ProtokollKind pK)
    {
      // The displayed label is the value's own text, as CheckAllElements passes it.
      return Check.Compare(chObjectCaption, bezeichnung, KosimObjektX.Regenintensitaet, regenintensitaet, chRegenintensitaet, pK);
    }

    public static int BemessungsgroesseKlaeranlage(string bezeichnung, double bemessungsgroesseKlaeranlage, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, KosimObjektX.BemessungsgroesseKlaeranlage, bemessungsgroesseKlaeranlage, chBemessungsgroesseKlaeranlage, pK);
    }
    public static int CheckSimzeitraum(string bezeichnung, System.DateTime wert1, System.DateTime wert2, ProtokollKind pK)
    {
      // The label comes from the check resource manager, and both dates are checked together
      // against chSimulationsbeginn.
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Simulationsbeginn"), wert1, wert2, chSimulationsbeginn, pK);
    }

    public static int CheckIDRegen(string bezeichnung, int idRegen, ProtokollKind pK)
    {
      int errorCount = 0;
      // Uses the global manager rather than one passed in, so it checks whichever inventory that
      // points at.
      InventoryManager manager = InventoryManager.Manager;
      // A gauge is required only with uniform rainfall; other kinds skip the check and return 0.
      if (Ueberregnung(ref manager) == UeberregnungKind.gleichmaessig)
      {
        // Der Regenschreiber wird nur benötigt, wenn Flächen oder
        // Einzeleinleiter mit Regenbezug vorhanden sind.
        if ((manager.dsKosimInventory.Flaeche.Count > 0) ||
            (Einzeleinleiter.RegenschreiberNotwendig(ref manager)))
        {
          // Runs only if there is at least one area or a single discharger that needs a gauge; it
          // checks that the id refers to a rain gauge.
          errorCount = Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Regenstation"), idRegen, KosimObjekt.Objekttyp.REGENSCHREIBER, chIDRegen, pK);
        }
      }
      return errorCount;
    }

    public static int CheckTemperaturzeitraum(string bezeichnung, KosimInventory.SimulationsgrunddatenRow row, ProtokollKind pK)
    {
      int errorCount = 0;
      if (row.Schneeschmelze)
      {
        InventoryManager manager = InventoryManager.Manager;

        string datei = row.TemperaturDatei;
        // A blank file name is reported at once and nothing else is checked.
        if (datei.Trim().Length <= 0)
        {
          return Check.CreateMeldung(Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Temperaturgangliniendatei, Properties.KosimCheck.TemperaturgangliniendateiNichtGesetzt, Meldungstyp.Fehler, ProtokollKind.DataSet);
        }

        // A relative path is resolved against the folder of the project file; if the project has
        // no file name yet, it stays relative to the working directory.
        if (!System.IO.Path.IsPathRooted(datei))
        {
          try
          {
            // If resolving throws, the path becomes empty, so the existence test below fails and a
            // missing-file error is reported.
            if (manager.Filename.Length > 0)
            {
              System.IO.FileInfo fi = new System.IO.FileInfo(manager.Filename);
              datei = System.IO.Path.Combine(fi.DirectoryName, datei);
              datei = System.IO.Path.GetFullPath(datei);
            }
          }
          catch (Exception)
          {
            datei = "";
          }
        }

        TemperaturDatei tempDat = new TemperaturDatei(datei);
        try
        {
          // A missing file gives one error naming the resolved path.
          if (!System.IO.File.Exists(datei))
          {
            string meldung = String.Format(Properties.KosimCheck.TemperaturgangliniendateiNichtVorhanden, datei);
            errorCount = Check.CreateMeldung(Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Temperaturgangliniendatei, meldung, Meldungstyp.Fehler, ProtokollKind.DataSet);
          }
          else
          {
            tempDat.Read();
            // The file's data must cover the whole simulation period; starting after the
            // simulation start or ending before its end is an error.
            if (tempDat.Begin > row.Simulationsbeginn || tempDat.End < row.Simulationsende)
            {
              string meldung = String.Format(Properties.KosimCheck.TempGanglinieNichtImZeitraum, tempDat.Begin.ToString(), tempDat.End.ToString());
              errorCount = Check.CreateMeldung(Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Temperaturgangliniendatei, meldung, Meldungstyp.Fehler, ProtokollKind.DataSet);
            }
          }
        }
        catch (Exception exe)
        {
          // Any failure in reading the file becomes an error whose text is the exception message.
          errorCount = Check.CreateMeldung(Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.Temperaturgangliniendatei, exe.Message, Meldungstyp.Fehler, ProtokollKind.DataSet);
        }
      }
      return errorCount;
    }

    public static int CheckWindGanglinie(string bezeichnung, KosimInventory.SimulationsgrunddatenRow row, ProtokollKind pK)
    {
      int errorCount = 0;
      if (row.Schneeschmelze && row.JahresgangwindVerwenden)
      {
        // Wenn soll verwendet werden dann muss Ganglinie definiert sein...
        int idJahresgangWind = 0;
        // A null id is treated as 0, so it fails the test below the same way as an unset id.
        if (!row.IsIDJahresgangWindNull())
          idJahresgangWind = row.IDJahresgangWind;

        // Ids below 1 mean no annual wind curve is assigned while one is to be used.
        if (idJahresgangWind < 1)
        {
          errorCount = Check.CreateMeldung(Properties.KosimCheck.Simulationsgrunddaten, Properties.KosimCheck.JahresgangWind, Properties.KosimCheck.Jahresganglinie, Properties.KosimCheck.JahresgangWindNichtZugeordnet, Meldungstyp.Fehler, ProtokollKind.DataSet);
        }
      }
      return errorCount;
    }

    public static int CheckDeltaT2(string bezeichnung, int deltaT, int einheitDeltaT, ProtokollKind pK)
    {
      int errorCount = 0;
      DeltaTKind kind = (DeltaTKind)einheitDeltaT;
      // Steps over 60 are an error in minutes or seconds; milliseconds are not limited here.
      // Example: 90 seconds is an error, 90 ms is not.
      if (deltaT > 60)
      {
        if (kind == DeltaTKind.m || kind == DeltaTKind.s)
        {
          string meldung = String.Format(chDeltaT2.meldung); return Check.CreateMeldung(chObjectCaption, "", chDeltaT2.caption, meldung, Meldungstyp.Fehler, pK);
        }
      }
      return errorCount;
    }

    public static int CheckDeltaT(string bezeichnung, int deltaT, int einheitDeltaT, ProtokollKind pK)
    {
      int errorCount = 0;
      // Only the minute unit is scaled to seconds; other units are used unchanged.
      int deltaTSek = deltaT;
      if (einheitDeltaT == (int)DeltaTKind.m)
        deltaTSek *= 60;

      // The range test is on the raw value, 1 to 3600, whatever the unit; a value outside it skips
      // the gauge comparisons.
      if (deltaT < 1 || deltaT > 3600)
      {
        string meldung = String.Format(chDeltaT.meldung);
        errorCount = Check.CreateMeldung(chObjectCaption, "", chDeltaT.caption, meldung, Meldungstyp.Fehler, pK);
      }
      else
      {
        // Compares the step with the interval of every rain gauge and adds one message per problem
        // found.
        foreach (KosimInventory.RegenschreiberRow rsRow in InventoryManager.Manager.dsKosimInventory.Regenschreiber.Rows)
        {
          // Gauge intervals are in minutes and are turned into seconds to compare with the step.
          int intervallbreiteSek = rsRow.Intervallbreite * 60;
          int diff = 0;
          // The larger of the two is divided by the smaller; a remainder means the two do not fit
          // into each other. Example: step 7 min is 420 s, gauge 5 min is 300 s, remainder 120, so
          // an error.
          if (intervallbreiteSek >= deltaTSek)
          {
            if (deltaT != 0)
              Math.DivRem(intervallbreiteSek, deltaTSek, out diff);
          }
          else if (intervallbreiteSek != 0)
            Math.DivRem(deltaTSek, intervallbreiteSek, out diff);

          // Example: step 5 min and gauge 10 min give 600 divided by 300, remainder 0, so no
          // error.
          if (diff != 0)
          {
            string meldung = String.Format(chIntervallbreite.meldung); errorCount += Check.CreateMeldung(chObjectCaption, "", chIntervallbreite.caption, meldung, Meldungstyp.Fehler, pK);
          }
          // Any difference is also counted as a warning, so the 10-minute gauge above still gives
          // one; a gauge interval of 0 skips the division and gives only this warning.
          if (intervallbreiteSek != deltaTSek)
          {

            string meldung = String.Format(chIntervallbreiteMitRegendaten.meldung); errorCount += Check.CreateMeldung(chObjectCaption, "", chIntervallbreiteMitRegendaten.caption, meldung, Meldungstyp.Warnung, pK);
          }
        }
      }
      return errorCount;
    }
    #endregion

    #region changeEvents

    //===============
    // Event-Handler
    //===============
    internal static void DataTableColumnChanging(ref InventoryManager manager)
    {
      // Adds the handler each time it is called, so calling it twice runs every check twice.
      manager.dsKosimInventory.Simulationsgrunddaten.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
    }

    private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
    {
      // Clears earlier check information so only this edit's result is shown.
      Check.checkInfo.Init();
      string columnName = e.Column.ColumnName;
      switch (columnName)
      {
        case "Simulationsbeginn":
          // The new start is checked with the stored end; if the end is still DBNull, nothing is
          // checked.
          object dt2 = e.Row["Simulationsende"];
          // The handler only reports through CheckInfo; it never cancels the change.
          if (dt2.GetType() == System.Type.GetType("System.DateTime"))
          {
            CheckSimzeitraum(e.Row["Simulationsbeginn"].ToString(), (DateTime)e.ProposedValue, (DateTime)dt2, ProtokollKind.CheckInfo);
            return;
          }
          break;
        case "Simulationsende":
          object dt1 = e.Row["Simulationsbeginn"];
          if (dt1.GetType() == Type.GetType("System.DateTime"))
          {
            CheckSimzeitraum(e.Row["Simulationsende"].ToString(), (DateTime)dt1, (DateTime)e.ProposedValue, ProtokollKind.CheckInfo);
            return;
          }
          break;
      }
    }

    #endregion


    internal static void SetUeberregnung(ref InventoryManager manager, UeberregnungKind ueberregnung)
    {
      // Applies the rainfall kind to every row, unlike the setters above that change only row 0.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten)
        row.TypUeberregnung = (int)ueberregnung;
    }

    internal static void SetSimZeitraum(ref InventoryManager manager, System.DateTime start, System.DateTime ende)
    {
      // Sets start and end exactly as given, without the end-of-day adjustment that
      // SetSimulationszeitraum makes.
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten)
      {
        row.Simulationsbeginn = start;
        row.Simulationsende = ende;
      }
    }

    internal static void CheckAndSetRS(ref InventoryManager manager)
    {
      foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten)
      {
        // Only a row without a gauge gets one; rows with a gauge are kept.
        if (row.IDRegen == 0)// Wenn IDRegen = 0, ersten vorhandenen Regenschreiber setzen..
        {
          foreach (KosimInventory.RegenschreiberRow trow in manager.dsKosimInventory.Regenschreiber)
          {
            row.IDRegen = trow.id;
            // Takes the first gauge in table order and returns at once, so later rows are not
            // visited; with no gauges the id stays 0.
            return;
          }
        }
      }
    }

    /// <summary>
    /// Rewrites gauge references in the merge dataset when a gauge's id is changed from idOld to
    /// idNew during a merge.
    /// </summary>
    internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
    {
      foreach (KosimInventory.SimulationsgrunddatenRow dr in myInventoryManager.dsMerge.Simulationsgrunddaten)
      {
        if (dr.IDRegen == idOld)
        {
          dr.IDRegen = idNew;
        }
      }
    }
  }
  #endregion
}
