/*
 * Keeps the Mulde table of the KosimInventory dataset: it creates rows from defaults or from a
 * single preset row, finds rows by id or Bezeichnung, and moves them through CSV, binary and XML
 * forms, where each Read must take the fields in the order its Write emits them. When
 * manager.Merge is set, the readers fill dsMerge instead of the main table. CheckAndSet_Merge then
 * renumbers ids that clash, together with every reference to them, and ReadMergeInInventory copies
 * the rows over. ReadCheck loads the static CheckDouble limits that the Check methods,
 * CheckAllElements and the ColumnChanging handler share. The remaining helpers work out GKK
 * extents and screen positions for drawing.
 */
using Evdania.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
  /// <summary>
  /// All members below are static and act on the tables reached through the InventoryManager passed
  /// in, or on the static check settings, so an instance carries no data of its own.
  /// </summary>
  public class Mulde : KosimObjekt
  {
    #region Constructors...
    public Mulde() { }
    #endregion

    #region Methods...

    /// <summary>
    /// Gives every column a value so that a new row never holds a null field; the readers call it
    /// first, so any field a record lacks keeps these defaults.
    /// </summary>
    private static void RowInit(ref KosimInventory.MuldeRow row)
    {
      row.id = 0;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDZiel = 0;
      row.IDUeberlauf = 0;
      row.UeberlaufEntkoppeln = false;
      row.IDBauwerkSteuerung = 0;
      // Default geometry of a new Mulde is 10 long, 2.5 wide, 0.3 maximum ponding depth and 2.5
      // slope; changing these changes every row created without a preset and every XML record that
      // omits the element.
      row.Laenge = 10.0;
      row.Breite = 2.5;
      row.MaxEinstautiefe = 0.3;
      row.Boeschungsneigung = 2.5;
      row.NutzbaresMuldenvolumen = 4.91;
      row.KfWert = 0.00001;
      row.NutzbareFeldkapazitaet = 20.0;
      row.Maechtigkeit = 0.3;
      row.Ueberlaufhoehe = 0.0;
      row.MaxUeberlauf = 0.0;
      row.TypMaxUeberlauf = 0;
      row.Anfangsvolumen = 0.0;
      row.VolumenkennlinieBenDef = false;
      row.VersickerungskennlinieBenDef = false;
      row.UeberlaufkennlinieBenDef = false;
      row.GanglinieVersickerung = false;
      row.GanglinieUeberlauf = false;
      row.GanglinieZulauf = false;
      row.GanglinieAblauf = false;
      row.GanglinieWasserstand = false;
      row.BemessungshaeufigkeitSoll = 1.0;
      row.BeckenOffen = true;
      row.Hilf1 = 0.0;
      row.Hilf2 = 0.0;
      row.GKKRechts = 0.0;
      row.GKKHoch = 0.0;
      row.mNN = 0.0;
    }

    /// <summary>
    /// Returns true as soon as a row with the given id appears in the main table; an empty table or
    /// an unknown id gives false.
    /// </summary>
    internal static bool Exist(ref InventoryManager manager, int id)
    {
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Where(c => c.id == id))
        return true;
      return false;
    }

    /// <summary>
    /// Creates a row in the main table (Kosimdaten) or in the preset table (Vorbelegung) and
    /// returns the new id; for Vorbelegung and for any other kind the result is 0.
    /// </summary>
    public static int Create(ref InventoryManager manager, DatenKind datenKind)
    {
      int objid = 0;

      if (datenKind == DatenKind.Kosimdaten)
      {
        // The id comes from KosimSystem.Create, and a matching KosimSystemScreen entry is made,
        // before the Mulde row exists, so all three tables share the same id.
        KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.MULDE, out objid);
        KosimSystemScreen.Create(ref manager, objid);

        KosimInventory.MuldeRow mulde = manager.dsKosimInventory.Mulde.NewMuldeRow();
        // The preset row is copied only when dsVorbelegung holds exactly one Mulde row; with none,
        // or with two or more, the hard-coded RowInit defaults are used instead.
        if (manager.dsVorbelegung.Mulde.Rows.Count == 1)
        {
          KosimInventory.MuldeRow vblg_mulde = (KosimInventory.MuldeRow)manager.dsVorbelegung.Mulde.Rows[0];
          RowVorbelegung(ref mulde, ref vblg_mulde);
        }
        else
          RowInit(ref mulde);
        // Set after the copy because the ItemArray copy also brings over the preset's own id and
        // Bezeichnung.
        mulde.id = objid;
        // For example, objid 17 gives manager.rm.GetString("Mulde") followed by " 17".
        mulde.Bezeichnung = manager.rm.GetString("Mulde") + " " + objid.ToString();
        manager.dsKosimInventory.Mulde.AddMuldeRow(mulde);
      }
      else if (datenKind == DatenKind.Vorbelegung)
      {
        // A preset row keeps id 0 from RowInit and gets no KosimSystem entry; each call adds
        // another one, and once there are two, Create stops copying presets.
        KosimInventory.MuldeRow mulde = manager.dsVorbelegung.Mulde.NewMuldeRow();
        RowInit(ref mulde);
        manager.dsVorbelegung.Mulde.AddMuldeRow(mulde);
      }

      return objid;
    }

    /// <summary>
    /// Does nothing when no row has the id; otherwise the row is removed from the main table only,
    /// while entries in other tables for that id stay.
    /// </summary>
    public static void Delete(ref InventoryManager manager, int id)
    {
      KosimInventory.MuldeRow row = Get(ref manager, id);
      if (row != null)
        manager.dsKosimInventory.Mulde.RemoveMuldeRow(row);
    }

    /// <summary>
    /// Overwrites every column of row, id included, with the preset's values in column order; both
    /// rows must belong to tables with the same schema.
    /// </summary>
    private static void RowVorbelegung(ref KosimInventory.MuldeRow row, ref KosimInventory.MuldeRow vblg_row)
    {
      row.ItemArray = vblg_row.ItemArray;
    }

    /// <summary>
    /// Get DataRow of table Mulde by id
    /// </summary>
    /// <param name="id">id of object to recieve data</param>
    /// <returns>Datarow</returns>
    public static KosimInventory.MuldeRow Get(ref InventoryManager manager, int id)
    {
      // Linear scan over the main table, returning the first row whose id matches, or null when
      // none does.
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Rows)
      {
        if (row.id == id)
        {
          return row;
        }
      }
      return null;
    }
    /// <summary>
    /// Looks the name up through a DataView filter and returns the id of the first match in sort
    /// order, or 0 when no current row has that Bezeichnung.
    /// </summary>
    public static int GetID(ref InventoryManager manager, string bezeichnung)
    {
      // Single quotes are doubled so that the filter expression stays valid, e.g. Mulde's becomes
      // 'Mulde''s'; a null name is searched as the empty string.
      string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
      string sort = "Bezeichnung";
      // The row state flags keep added, unchanged and modified rows, so deleted rows are not
      // found.
      DataView dv = new DataView(manager.dsKosimInventory.Tables["Mulde"], filter, sort, DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);
      if (dv.Count == 0)
        return 0;

      return (int)dv[0]["id"];
    }
    /// <summary>
    /// Returns null, not an empty string, when no current row has the id.
    /// </summary>
    public static string GetBezeichnung(ref InventoryManager manager, int id)
    {
      string filter = "id = " + id.ToString();
      string sort = "id";
      DataView dv = new DataView(manager.dsKosimInventory.Tables["Mulde"], filter, sort, DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);
      if (dv.Count == 0)
        return null;

      return (string)dv[0]["Bezeichnung"];
    }

    /// <summary>
    /// Projects each Mulde row into a Systemelement that carries its id, name, type MULDE and
    /// IDZiel, in table order.
    /// </summary>
    public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
    {
      return manager.dsKosimInventory.Mulde.Select(item => new Systemelement
        {
          id = item.id,
          bez = item.Bezeichnung,
          typ = Objekttyp.MULDE,
          idZiel = item.IDZiel
        }).ToList();
    }
    /// <summary>
    /// Selektiert manager.dsKosimInventory.Tables["Mulde"] nach Systemelement-Bezeichnung
    /// und prüft, ob das ausgewählte Element ein bereits verbundenes Element ist
    /// </summary>
    /// <param name="bezeichnung"> ausgewählt Systemelement-Bezeichnung</param>
    /// <returns> TRUE : bereits verbundenes Element; FALSE : leeres Element</returns>
    public static bool MuldeIstVerbunden(KosimInventory invent, string bezeichnung)
    {
      // Only the first row with that name decides: it is connected when its IDZiel is greater than
      // 0; an unknown name gives false.
      EnumerableRowCollection<KosimInventory.MuldeRow> q = invent.Mulde.AsEnumerable().Where(y =>
        y.Field<string>("bezeichnung") == bezeichnung);
      if (q.Count() > 0)
      {
        if (q.ElementAt(0).IDZiel > 0)
          return true;
      }
      return false;
    }

    /// <summary>
    /// True when no row's Bezeichnung equals the corrected name under ordinal, case-sensitive
    /// comparison; a name already held by a row in the table, even the row being checked, gives
    /// false.
    /// </summary>
    public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
    {
      var res = manager.dsKosimInventory.Mulde.FirstOrDefault(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal));
      if (res == null)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Allows one existing holder of the name: the count of ordinal matches must stay below 2, e.g.
    /// two rows named "Mulde 3" give false, one gives true.
    /// </summary>
    public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
    {
      if (manager.dsKosimInventory.Mulde.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal)).Count() < 2)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Reads one CSV record; the type marker that Write puts first is not read here, so the reader
    /// must already be positioned on the id field.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref CSVReader csv)
    {
      KosimInventory.MuldeRow row;

      // While merging, rows are built in and added to dsMerge, so they do not clash with ids in
      // the main table until CheckAndSet_Merge has run.
      if (manager.Merge == false)
        row = manager.dsKosimInventory.Mulde.NewMuldeRow();
      else
        row = manager.dsMerge.Mulde.NewMuldeRow();

      // Fills defaults first; the explicit reads below then overwrite every column that RowInit
      // sets.
      Mulde.RowInit(ref row);
      // The read order and types must match Write field by field; inserting a column in only one
      // of the two shifts every later value.
      row.id = csv.ReadInt32();
      row.Bezeichnung = csv.ReadString();
      row.Beschreibung = csv.ReadString();
      row.IDZiel = csv.ReadInt32();
      row.IDUeberlauf = csv.ReadInt32();
      row.UeberlaufEntkoppeln = csv.ReadBoolean();
      row.IDBauwerkSteuerung = csv.ReadInt32();
      row.Laenge = csv.ReadDouble();
      row.Breite = csv.ReadDouble();
      row.MaxEinstautiefe = csv.ReadDouble();
      row.Boeschungsneigung = csv.ReadDouble();
      row.NutzbaresMuldenvolumen = csv.ReadDouble();
      row.KfWert = csv.ReadDouble();
      row.NutzbareFeldkapazitaet = csv.ReadDouble();
      row.Maechtigkeit = csv.ReadDouble();
      row.Ueberlaufhoehe = csv.ReadDouble();
      row.MaxUeberlauf = csv.ReadDouble();
      row.TypMaxUeberlauf = csv.ReadInt32();
      row.Anfangsvolumen = csv.ReadDouble();
      row.VolumenkennlinieBenDef = csv.ReadBoolean();
      row.VersickerungskennlinieBenDef = csv.ReadBoolean();
      row.UeberlaufkennlinieBenDef = csv.ReadBoolean();
      row.GanglinieVersickerung = csv.ReadBoolean();
      row.GanglinieUeberlauf = csv.ReadBoolean();
      row.GanglinieZulauf = csv.ReadBoolean();
      row.GanglinieAblauf = csv.ReadBoolean();
      row.GanglinieWasserstand = csv.ReadBoolean();
      row.BemessungshaeufigkeitSoll = csv.ReadDouble();
      row.BeckenOffen = csv.ReadBoolean();
      row.Hilf1 = csv.ReadDouble();
      row.Hilf2 = csv.ReadDouble();
      row.GKKRechts = csv.ReadDouble();
      row.GKKHoch = csv.ReadDouble();
      row.mNN = csv.ReadDouble();

      // The row is added only after all fields are read, so a read that fails part way leaves no
      // partial row in the table.
      if (manager.Merge == false)
        manager.dsKosimInventory.Mulde.AddMuldeRow(row);
      else
        manager.dsMerge.Mulde.AddMuldeRow(row);

    }
        /// <summary>
        /// Writes all dataRows from table Mulde
        /// with csv.WriteLine(Mulde, ...)
        /// </summary>
        /// <param name="manager">InventoryManager to identify table Mulde</param>
        /// <param name="csv">CSVWriter to write to</param>
        /// <param name="withHeader">Write a Header in the CSVFile</param>
    public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
    {
      // The header line, when requested, comes first and carries one label per data column in the
      // same order.
      if (withHeader)
        WriteHeader(ref manager, ref csv);

      // Every data line starts with this marker string, which lets a mixed file tell Mulde lines
      // apart.
      string kennungObjektART = manager.rm.GetString("CSVKennungMulde");

      // Writes all rows of the main table; rows waiting in dsMerge are not written.
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Rows)
      {
        csv.WriteString(kennungObjektART);
        csv.WriteInt32(row.id);
        csv.WriteString(row.Bezeichnung);
        csv.WriteString(row.Beschreibung);
        csv.WriteInt32(row.IDZiel);
        csv.WriteInt32(row.IDUeberlauf);
        csv.WriteBoolean(row.UeberlaufEntkoppeln);
        csv.WriteInt32(row.IDBauwerkSteuerung);
        csv.WriteDouble(row.Laenge);
        csv.WriteDouble(row.Breite);
        csv.WriteDouble(row.MaxEinstautiefe);
        csv.WriteDouble(row.Boeschungsneigung);
        csv.WriteDouble(row.NutzbaresMuldenvolumen);
        csv.WriteDouble(row.KfWert);
        csv.WriteDouble(row.NutzbareFeldkapazitaet);
        csv.WriteDouble(row.Maechtigkeit);
        csv.WriteDouble(row.Ueberlaufhoehe);
        csv.WriteDouble(row.MaxUeberlauf);
        csv.WriteInt32(row.TypMaxUeberlauf);
        csv.WriteDouble(row.Anfangsvolumen);
        csv.WriteBoolean(row.VolumenkennlinieBenDef);
        csv.WriteBoolean(row.VersickerungskennlinieBenDef);
        csv.WriteBoolean(row.UeberlaufkennlinieBenDef);
        csv.WriteBoolean(row.GanglinieVersickerung);
        csv.WriteBoolean(row.GanglinieUeberlauf);
        csv.WriteBoolean(row.GanglinieZulauf);
        csv.WriteBoolean(row.GanglinieAblauf);
        csv.WriteBoolean(row.GanglinieWasserstand);
        csv.WriteDouble(row.BemessungshaeufigkeitSoll);
        csv.WriteBoolean(row.BeckenOffen);
        csv.WriteDouble(row.Hilf1);
        csv.WriteDouble(row.Hilf2);
        csv.WriteDouble(row.GKKRechts);
        csv.WriteDouble(row.GKKHoch);
        csv.WriteDouble(row.mNN);
        // Ends the record, so each Mulde occupies exactly one line.
        csv.NextLine();
      }

    }

    /// <summary>
    /// Writes one line of labels, each built as the text for the column key plus an underscore and
    /// the .NET type code of the column value.
    /// </summary>
    private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
    {

      // A detached row is used only to obtain the value types; it is never added to the table, and
      // RowInit is needed because reading an unset column would fail.
      KosimInventory.MuldeRow row = manager.dsKosimInventory.Mulde.NewMuldeRow();
      Mulde.RowInit(ref row); // Werte vorbelegen, damit alle Spalten im Dataset sind

      csv.WriteString("HEADER_Mulde");
      // For example, the id column gives the looked-up text, then "_Int32"; Bezeichnung ends in
      // "_String", Laenge in "_Double" and the flags in "_Boolean".
      csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDUeberlauf") + "_" + row.IDUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + row.UeberlaufEntkoppeln.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Breite") + "_" + row.Breite.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("MaxEinstautiefe") + "_" + row.MaxEinstautiefe.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Boeschungsneigung") + "_" + row.Boeschungsneigung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("NutzbaresMuldenvolumen") + "_" + row.NutzbaresMuldenvolumen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("KfWert") + "_" + row.KfWert.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("NutzbareFeldkapazitaet") + "_" + row.NutzbareFeldkapazitaet.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Maechtigkeit") + "_" + row.Maechtigkeit.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Ueberlaufhoehe") + "_" + row.Ueberlaufhoehe.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("MaxUeberlauf") + "_" + row.MaxUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("TypMaxUeberlauf") + "_" + row.TypMaxUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Anfangsvolumen") + "_" + row.Anfangsvolumen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("VolumenkennlinieBenutzerdefiniert") + "_" + row.VolumenkennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("VersickerungskennlinieBenutzerdefiniert") + "_" + row.VersickerungskennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("UeberlaufkennlinieBenutzerdefiniert") + "_" + row.UeberlaufkennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieVersickerung") + "_" + row.GanglinieVersickerung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieUeberlauf") + "_" + row.GanglinieUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + row.GanglinieWasserstand.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("BemessungshaeufigkeitSoll") + "_" + row.BemessungshaeufigkeitSoll.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + row.BeckenOffen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
      csv.NextLine();
    }

    /// <summary>
    /// Binary counterpart of the CSV reader; the leading int type code that Write emits is not read
    /// here, so the caller must have consumed it.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref BinaryReader bin)
    {
      KosimInventory.MuldeRow row;

      if (manager.Merge == false)
        row = manager.dsKosimInventory.Mulde.NewMuldeRow();
      else
        row = manager.dsMerge.Mulde.NewMuldeRow();

      Mulde.RowInit(ref row);
      // Types and order must mirror the binary Write exactly, because a binary stream carries no
      // field names to resynchronise on.
      row.id = bin.ReadInt32();
      row.Bezeichnung = bin.ReadString();
      row.Beschreibung = bin.ReadString();
      row.IDZiel = bin.ReadInt32();
      row.IDUeberlauf = bin.ReadInt32();
      row.UeberlaufEntkoppeln = bin.ReadBoolean();
      row.IDBauwerkSteuerung = bin.ReadInt32();
      row.Laenge = bin.ReadDouble();
      row.Breite = bin.ReadDouble();
      row.MaxEinstautiefe = bin.ReadDouble();
      row.Boeschungsneigung = bin.ReadDouble();
      row.NutzbaresMuldenvolumen = bin.ReadDouble();
      row.KfWert = bin.ReadDouble();
      row.NutzbareFeldkapazitaet = bin.ReadDouble();
      row.Maechtigkeit = bin.ReadDouble();
      row.Ueberlaufhoehe = bin.ReadDouble();
      row.MaxUeberlauf = bin.ReadDouble();
      row.TypMaxUeberlauf = bin.ReadInt32();
      row.Anfangsvolumen = bin.ReadDouble();
      row.VolumenkennlinieBenDef = bin.ReadBoolean();
      row.VersickerungskennlinieBenDef = bin.ReadBoolean();
      row.UeberlaufkennlinieBenDef = bin.ReadBoolean();
      row.GanglinieVersickerung = bin.ReadBoolean();
      row.GanglinieUeberlauf = bin.ReadBoolean();
      row.GanglinieZulauf = bin.ReadBoolean();
      row.GanglinieAblauf = bin.ReadBoolean();
      row.GanglinieWasserstand = bin.ReadBoolean();
      row.BemessungshaeufigkeitSoll = bin.ReadDouble();
      row.BeckenOffen = bin.ReadBoolean();
      row.Hilf1 = bin.ReadDouble();
      row.Hilf2 = bin.ReadDouble();
      row.GKKRechts = bin.ReadDouble();
      row.GKKHoch = bin.ReadDouble();
      row.mNN = bin.ReadDouble();

      // Added to dsMerge or to the main table depending on the same Merge flag used when the row
      // was created.
      if (manager.Merge == false)
        manager.dsKosimInventory.Mulde.AddMuldeRow(row);
      else
        manager.dsMerge.Mulde.AddMuldeRow(row);

    }

    /// <summary>
    /// Schreibt alle Einträge der Tabelle Mulde
    /// mit bin.Write(Mulde, ...)
    /// </summary>
    /// <param name="bin">BINWriter für die Ausgabe</param>
    public static void Write(ref InventoryManager manager, ref BINWriter bin)
    {

      // Each row is written as the int value of Objekttyp.MULDE followed by its fields; no
      // separator is written between rows.
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Rows)
      {
        // Lets the reading side dispatch on the type before calling the matching Read.
        bin.Write((int)Objekttyp.MULDE);

        bin.Write(row.id);
        bin.Write(row.Bezeichnung);
        bin.Write(row.Beschreibung);
        bin.Write(row.IDZiel);
        bin.Write(row.IDUeberlauf);
        bin.Write(row.UeberlaufEntkoppeln);
        bin.Write(row.IDBauwerkSteuerung);
        bin.Write(row.Laenge);
        bin.Write(row.Breite);
        bin.Write(row.MaxEinstautiefe);
        bin.Write(row.Boeschungsneigung);
        bin.Write(row.NutzbaresMuldenvolumen);
        bin.Write(row.KfWert);
        bin.Write(row.NutzbareFeldkapazitaet);
        bin.Write(row.Maechtigkeit);
        bin.Write(row.Ueberlaufhoehe);
        bin.Write(row.MaxUeberlauf);
        bin.Write(row.TypMaxUeberlauf);
        bin.Write(row.Anfangsvolumen);
        bin.Write(row.VolumenkennlinieBenDef);
        bin.Write(row.VersickerungskennlinieBenDef);
        bin.Write(row.UeberlaufkennlinieBenDef);
        bin.Write(row.GanglinieVersickerung);
        bin.Write(row.GanglinieUeberlauf);
        bin.Write(row.GanglinieZulauf);
        bin.Write(row.GanglinieAblauf);
        bin.Write(row.GanglinieWasserstand);
        bin.Write(row.BemessungshaeufigkeitSoll);
        bin.Write(row.BeckenOffen);
        bin.Write(row.Hilf1);
        bin.Write(row.Hilf2);
        bin.Write(row.GKKRechts);
        bin.Write(row.GKKHoch);
        bin.Write(row.mNN);

      }

    }

    /// <summary>
    /// Reads one Mulde element whose id is an attribute and whose other fields are child elements,
    /// in any order; unknown child elements are ignored and missing ones keep their RowInit
    /// defaults.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
    {
      KosimInventory.MuldeRow row;

      if (manager.Merge == false)
        row = manager.dsKosimInventory.Mulde.NewMuldeRow();
      else
        row = manager.dsMerge.Mulde.NewMuldeRow();


      // Defaults matter here more than in the other readers, because an XML record may omit any
      // field.
      Mulde.RowInit(ref row);

      // The id is taken from the attribute before the loop moves the reader away from the start
      // element.
      row.id = XMLHelper.getAttributeInt32(tr, "id");

      // Reads until the closing Mulde tag; if the input ends first, the loop exits without adding
      // the row.
      while (tr.Read())
      {
        string NodeName = string.Intern(tr.Name);
        switch (tr.NodeType)
        {
          case XmlNodeType.Element:
            // Names are compared case-sensitively; the three flag columns use the long names
            // ending in "Benutzerdefiniert", as the XML Write emits them.
            if (tr.Name.CompareTo("Bezeichnung") == 0)
              row.Bezeichnung = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("Beschreibung") == 0)
              row.Beschreibung = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("IDZiel") == 0)
              row.IDZiel = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("IDUeberlauf") == 0)
              row.IDUeberlauf = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("UeberlaufEntkoppeln") == 0)
              row.UeberlaufEntkoppeln = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("IDBauwerkSteuerung") == 0)
              row.IDBauwerkSteuerung = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Laenge") == 0)
              row.Laenge = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Breite") == 0)
              row.Breite = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("MaxEinstautiefe") == 0)
              row.MaxEinstautiefe = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Boeschungsneigung") == 0)
              row.Boeschungsneigung = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("NutzbaresMuldenvolumen") == 0)
              row.NutzbaresMuldenvolumen = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("KfWert") == 0)
              row.KfWert = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("NutzbareFeldkapazitaet") == 0)
              row.NutzbareFeldkapazitaet = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Maechtigkeit") == 0)
              row.Maechtigkeit = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Ueberlaufhoehe") == 0)
              row.Ueberlaufhoehe = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("MaxUeberlauf") == 0)
              row.MaxUeberlauf = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("TypMaxUeberlauf") == 0)
              row.TypMaxUeberlauf = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Anfangsvolumen") == 0)
              row.Anfangsvolumen = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("VolumenkennlinieBenutzerdefiniert") == 0)
              row.VolumenkennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("VersickerungskennlinieBenutzerdefiniert") == 0)
              row.VersickerungskennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("UeberlaufkennlinieBenutzerdefiniert") == 0)
              row.UeberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieVersickerung") == 0)
              row.GanglinieVersickerung = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieUeberlauf") == 0)
              row.GanglinieUeberlauf = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
              row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
              row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieWasserstand") == 0)
              row.GanglinieWasserstand = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("BemessungshaeufigkeitSoll") == 0)
              row.BemessungshaeufigkeitSoll = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("BeckenOffen") == 0)
              row.BeckenOffen = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("Hilf1") == 0)
              row.Hilf1 = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Hilf2") == 0)
              row.Hilf2 = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("GKKRechts") == 0)
              row.GKKRechts = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("GKKHoch") == 0)
              row.GKKHoch = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("mNN") == 0)
              row.mNN = XMLHelper.getElementDouble(tr);
            break;

          // The first end tag named Mulde completes the record; end tags of other names only leave
          // the switch and reading continues.
          case XmlNodeType.EndElement:
            if (tr.Name.CompareTo("Mulde") == 0)
            {
              // The row is added at the closing tag and the method returns at once, leaving the
              // reader on that end tag for the caller.
              if (manager.Merge == false)
                manager.dsKosimInventory.Mulde.AddMuldeRow(row);
              else
                manager.dsMerge.Mulde.AddMuldeRow(row);

              return;
            }
            break;
        }
      }

    }

    /// <summary>
    /// Writes one Mulde element per row of the main table, with id as an attribute and every other
    /// field as a child element named as in the XML Read.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
    {
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Rows)
      {
        tw.WriteStartElement("Mulde");
        tw.WriteAttributeString("id", row.id.ToString());
        tw.WriteElementString("Bezeichnung", row.Bezeichnung);
        tw.WriteElementString("Beschreibung", row.Beschreibung);
        tw.WriteElementString("IDZiel", row.IDZiel.ToString());
        tw.WriteElementString("IDUeberlauf", row.IDUeberlauf.ToString());
        // Booleans are written with ToString, giving True or False.
        tw.WriteElementString("UeberlaufEntkoppeln", row.UeberlaufEntkoppeln.ToString());
        tw.WriteElementString("IDBauwerkSteuerung", row.IDBauwerkSteuerung.ToString());
        // Doubles are formatted with manager.nf, while the int fields use plain ToString.
        tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
        tw.WriteElementString("Breite", row.Breite.ToString(manager.nf));
        tw.WriteElementString("MaxEinstautiefe", row.MaxEinstautiefe.ToString(manager.nf));
        tw.WriteElementString("Boeschungsneigung", row.Boeschungsneigung.ToString(manager.nf));
        tw.WriteElementString("NutzbaresMuldenvolumen", row.NutzbaresMuldenvolumen.ToString(manager.nf));
        tw.WriteElementString("KfWert", row.KfWert.ToString(manager.nf));
        tw.WriteElementString("NutzbareFeldkapazitaet", row.NutzbareFeldkapazitaet.ToString(manager.nf));
        tw.WriteElementString("Maechtigkeit", row.Maechtigkeit.ToString(manager.nf));
        tw.WriteElementString("Ueberlaufhoehe", row.Ueberlaufhoehe.ToString(manager.nf));
        tw.WriteElementString("MaxUeberlauf", row.MaxUeberlauf.ToString(manager.nf));
        tw.WriteElementString("TypMaxUeberlauf", row.TypMaxUeberlauf.ToString());
        tw.WriteElementString("Anfangsvolumen", row.Anfangsvolumen.ToString(manager.nf));
        tw.WriteElementString("VolumenkennlinieBenutzerdefiniert", row.VolumenkennlinieBenDef.ToString());
        tw.WriteElementString("VersickerungskennlinieBenutzerdefiniert", row.VersickerungskennlinieBenDef.ToString());
        tw.WriteElementString("UeberlaufkennlinieBenutzerdefiniert", row.UeberlaufkennlinieBenDef.ToString());
        tw.WriteElementString("GanglinieVersickerung", row.GanglinieVersickerung.ToString());
        tw.WriteElementString("GanglinieUeberlauf", row.GanglinieUeberlauf.ToString());
        tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
        tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
        tw.WriteElementString("GanglinieWasserstand", row.GanglinieWasserstand.ToString());
        tw.WriteElementString("BemessungshaeufigkeitSoll", row.BemessungshaeufigkeitSoll.ToString(manager.nf));
        tw.WriteElementString("BeckenOffen", row.BeckenOffen.ToString());
        tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
        tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
        tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
        tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
        tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));

        // Closes the Mulde element, whose end tag the XML Read uses to finish the record.
        tw.WriteEndElement();
      }
    }

    /// <summary>
    /// Replaces each non-zero IDZiel and IDUeberlauf with the value returned by
    /// SetZielConvertDateaForGraphic for this row; 0 means no link and is left as it is.
    /// </summary>
    public static void ConvertDataForGraphic(ref InventoryManager manager)
    {
      {
        foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.Rows)
        {
          if (row.IDZiel != 0)
            row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
          if (row.IDUeberlauf != 0)
            row.IDUeberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDUeberlauf);
        }
      }
    }

    /// <summary>
    /// Liefert die Anzahl aller Muldenelemente, die aus der POint beim Start vom "Linien legen"
    /// nicht visualisiert werden. Die Information ist abhängig von den hinterlegten GKK-Koordinaten.
    /// </summary>
    /// <param name="manager"></param>
    /// <returns></returns>
    public static int GetElementCountWithoutGKK(ref InventoryManager manager)
    {
      // Counts rows whose GKK pair is exactly (0, 0): (0, 0) counts, (0, 5) does not; the
      // non-short-circuit & gives the same result as && here.
      int anzahl = 0;
      foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
        if (mulde.GKKHoch == 0 & mulde.GKKRechts == 0)
          anzahl += 1;
      return anzahl;
    }

    /// <summary>
    /// Liefert die ArrayList aller ids der Muldenelemente, die mit keinem Transportelement verbunden sind.
    /// </summary>
    /// <param name="manager"></param>
    /// <returns></returns>
    public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
    {
      // Collects into an ArrayList of boxed ints the ids of rows for which
      // Transport.GetLinkedObjects returns an empty array, whatever their coordinates.
      ArrayList al = new ArrayList();
      foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
        if (Transport.GetLinkedObjects(ref manager, mulde.id).Length == 0)
          al.Add(mulde.id);
      return al;
    }

    /// <summary>
    /// Setzt Bindingname für IDZiel
    /// </summary>
    /// <param name="manager">KosimInventory</param>
    public static void SetZielDorrinex(InventoryManager manager)
    {

      // Fills the NameZiel column of every row: a positive IDZiel is first resolved through
      // Transport.GetIDZiel, and the resulting id is then turned into a Bezeichnung.
      foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde.AsEnumerable())
      {
        if (row.IDZiel > 0)
        {
          // IDZiel is passed to Transport, and the id it returns, not IDZiel itself, is named, so
          // the name shown belongs to the element behind the link.
          int i = Transport.GetIDZiel(ref manager, row.IDZiel);
          row.NameZiel = KosimSystem.GetBezeichnung(ref manager, i);
        }
        else
        {
          // Rows with IDZiel 0 or negative get the NichtDefiniert resource text.
          row.NameZiel = (Properties.Resources.NichtDefiniert);
        }
      }
    }

    /// <summary>
    /// Richtet die Muldenelemente beim automatischen Zeichnen an den Transportelementen aus.
    /// </summary>
    /// <param name="manager"></param>
    /// <param name="id"></param>
    /// <param name="loc"></param>
    /// <param name="ebeneY"></param>
    /// <param name="ebeneX"></param>
    /// <param name="objectsize"></param>
    /// <param name="richtung"></param>
    public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
    {
      // Elevation data is stored from loc before loc is changed below, so it receives the incoming
      // position.
      KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
      KosimInventory.MuldeRow row = Get(ref manager, id);

      // For a row with a target, loc is overwritten with grid coordinates and the caller sees them
      // through ref; without a row or a target, loc stays as it came in.
      if (row != null)
        if (row.IDZiel != 0)
        {
          // For example, ebeneX 3, ebeneY 2 and objectsize 40 give X = 120 and Y = 80.
          loc.Y = ebeneY * objectsize;
          loc.X = ebeneX * objectsize;
          // Returns the IDZiel of the linked Transport row, the element after it, so the caller
          // can go on placing downstream; 0 when either lookup fails.
          KosimInventory.TransportRow transportRow = Transport.Get(ref manager, row.IDZiel);
          if (transportRow != null)
            return transportRow.IDZiel;
        }
      return 0;

    }

    /// <summary>
    /// Liefert den kleinsten GKK-Rechtswert für alle Mulden XYElemente
    /// </summary>
    /// <param name="manager">InventoryManager</param>
    /// <returns></returns>
    public static double GetMinGKKRechts(ref InventoryManager manager)
    {
      // Seeds the search with the first row and scans all rows; for GKKRechts values 5, 2 and 8
      // the result is 2, and an empty table returns -1.
      if (manager.dsKosimInventory.Mulde.Rows.Count > 0)
      {
        double min = ((KosimInventory.MuldeRow)manager.dsKosimInventory.Mulde.Rows[0]).GKKRechts;
        foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
          if (mulde.GKKRechts < min)
            min = mulde.GKKRechts;
        return min;
      }
      else
        return -1;
    }

    /// <summary>
    /// Liefert den kleinsten GKK-Hochwert für alle Mulden XYElemente
    /// </summary>
    /// <param name="manager">InventoryManager</param>
    /// <returns></returns>
    public static double GetMinGKKHoch(ref InventoryManager manager)
    {
      // Same scan as GetMinGKKRechts, over GKKHoch; -1 for an empty table.
      if (manager.dsKosimInventory.Mulde.Rows.Count > 0)
      {
        double min = ((KosimInventory.MuldeRow)manager.dsKosimInventory.Mulde.Rows[0]).GKKHoch;
        foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
          if (mulde.GKKHoch < min)
            min = mulde.GKKHoch;
        return min;
      }
      else
        return -1;
    }

    /// <summary>
    /// Liefert den größten GKK-Rechtswert für alle Mulden XYElemente
    /// </summary>
    /// <param name="manager">InventoryManager</param>
    /// <returns></returns>
    public static double GetMaxGKKRechts(ref InventoryManager manager)
    {
      // Seeds with the first row and keeps the larger value; for 5, 2 and 8 the result is 8, and
      // an empty table returns -1.
      if (manager.dsKosimInventory.Mulde.Rows.Count > 0)
      {
        double max = ((KosimInventory.MuldeRow)manager.dsKosimInventory.Mulde.Rows[0]).GKKRechts;
        foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
          if (mulde.GKKRechts > max)
            max = mulde.GKKRechts;
        return max;
      }
      else
        return -1;
    }

    /// <summary>
    /// Liefert den größten GKK-Hochwert für alle Mulden XYElemente
    /// </summary>
    /// <param name="manager">InventoryManager</param>
    /// <returns></returns>
    public static double GetMaxGKKHoch(ref InventoryManager manager)
    {
      // Same scan as GetMaxGKKRechts, over GKKHoch; -1 for an empty table.
      if (manager.dsKosimInventory.Mulde.Rows.Count > 0)
      {
        double max = ((KosimInventory.MuldeRow)manager.dsKosimInventory.Mulde.Rows[0]).GKKHoch;
        foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
          if (mulde.GKKHoch > max)
            max = mulde.GKKHoch;
        return max;
      }
      else
        return -1;
    }

    /// <summary>
    /// Passes each row's own GKK pair, together with the shared faktor and the minimums supplied by
    /// the caller, to KosimSystemScreen.SetScreenKoordinates under that row's id.
    /// </summary>
    public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
    {
      foreach (KosimInventory.MuldeRow mulde in manager.dsKosimInventory.Mulde.Rows)
        KosimSystemScreen.SetScreenKoordinates(ref manager, mulde.id, faktor, mulde.GKKRechts, mulde.GKKHoch, minGKKRechts, minGKKHoch);
    }

    #endregion

    #region Checkmethoden
    /// <summary>
    /// Static check settings, shared by every caller in the process; ReadCheck fills them, and
    /// until it runs the caption is empty and each CheckDouble holds its parameterless defaults.
    /// </summary>
    public static string chObjectCaption = "";
    public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
    public static CheckDouble chLaenge = new CheckDouble();
    public static CheckDouble chBreite = new CheckDouble();
    public static CheckDouble chMaxEinstautiefe = new CheckDouble();
    public static CheckDouble chKfWert = new CheckDouble();
    public static CheckDouble chNutzbareFeldkapazitaet = new CheckDouble();
    public static CheckDouble chNutzbaresMuldenvolumen = new CheckDouble();
    public static CheckDouble chBoeschungsneigung = new CheckDouble();
    public static CheckDouble chMaechtigkeit = new CheckDouble();
    public static CheckDouble chUeberlaufhoehe = new CheckDouble();
    public static CheckDouble chAnfangsvolumen = new CheckDouble();
    public static CheckDouble chBemessungshaeufigkeitSoll = new CheckDouble();

    /// <summary>
    /// Reads Element children of the current check node and passes each to the CheckDouble whose
    /// key matches its typ attribute; typ values without a match are skipped.
    /// </summary>
    public static void ReadCheck(ref System.Xml.XmlTextReader tr)
    {
      // The object caption is taken first and is later used as the leading text of every message
      // these checks produce.
      chObjectCaption = Check.ReadObjectCaption(ref tr);

      while (tr.Read())
      {
        string NodeName = string.Intern(tr.Name);
        switch (tr.NodeType)
        {
          case XmlNodeType.Element:
            if (tr.Name.CompareTo("Element") == 0)
            {
              string typ = tr.GetAttribute("typ");
              // The keys are compared exactly; the field capacity entry is matched as
              // "NutzbareFeldkapazität" with ä, unlike the column name.
              if (typ == "Laenge")
                chLaenge.GetAttribute(ref tr);
              else if (typ == "Breite")
                chBreite.GetAttribute(ref tr);
              else if (typ == "MaxEinstautiefe")
                chMaxEinstautiefe.GetAttribute(ref tr);
              else if (typ == "KfWert")
                chKfWert.GetAttribute(ref tr);
              else if (typ == "NutzbareFeldkapazität")
                chNutzbareFeldkapazitaet.GetAttribute(ref tr);
              else if (typ == "NutzbaresMuldenvolumen")
                chNutzbaresMuldenvolumen.GetAttribute(ref tr);
              else if (typ == "Boeschungsneigung")
                chBoeschungsneigung.GetAttribute(ref tr);
              else if (typ == "Maechtigkeit")
                chMaechtigkeit.GetAttribute(ref tr);
              else if (typ == "Ueberlaufhoehe")
                chUeberlaufhoehe.GetAttribute(ref tr);
              else if (typ == "Anfangsvolumen")
                chAnfangsvolumen.GetAttribute(ref tr);
              else if (typ == "BemessungshaeufigkeitSoll")
                chBemessungshaeufigkeitSoll.GetAttribute(ref tr);
            }
            break;

          // Returns at the first end tag of any name, so an Element written with a separate
          // closing tag ends the read there.
          case XmlNodeType.EndElement:
            return;
        }
      }

    }

    /// <summary>
    /// Runs 17 checks on every row of the given dataset and returns the total number of messages,
    /// e.g. two rows with one message each give 2.
    /// </summary>
    public static int CheckAllElements(ref KosimInventory invent)
    {
      int meldungsAnzahl = 0;
      foreach (KosimInventory.MuldeRow row in invent.Mulde.Rows)
      {
        // Each row's Bezeichnung identifies the element in its messages.
        meldungsAnzahl += Mulde.CheckNameVorhanden(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
        // Uses CheckBezeichnung2 because each row is already in the table, so its own name counts
        // once and only a second holder fails.
        meldungsAnzahl += Mulde.CheckBezeichnung2(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckLaenge(row.Bezeichnung.ToString(), row.Laenge, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckBreite(row.Bezeichnung.ToString(), row.Breite, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckMaxEinstautiefe(row.Bezeichnung.ToString(), row.MaxEinstautiefe, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckKfWert(row.Bezeichnung.ToString(), row.KfWert, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckNutzbareFeldkapazitaet(row.Bezeichnung.ToString(), row.NutzbareFeldkapazitaet, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckNutzbaresMuldenvolumen(row.Bezeichnung.ToString(), row.NutzbaresMuldenvolumen, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckBoeschungsneigung(row.Bezeichnung.ToString(), row.Boeschungsneigung, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckMaechtigkeit(row.Bezeichnung.ToString(), row.Maechtigkeit, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckUeberlaufhoehe(row.Bezeichnung.ToString(), row.Ueberlaufhoehe, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckAnfangsvolumen(row.Bezeichnung.ToString(), row.Anfangsvolumen, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckBemessungshaeufigkeitSoll(row.Bezeichnung.ToString(), row.BemessungshaeufigkeitSoll, ProtokollKind.DataSet);
        meldungsAnzahl += Mulde.CheckKennlinieVolumen(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
        meldungsAnzahl += Mulde.CheckKennlinieUeberlauf(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.UeberlaufkennlinieBenDef);
        meldungsAnzahl += Mulde.CheckKennlinieVersickerung(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VersickerungskennlinieBenDef);
      }
      return meldungsAnzahl;
    }

    /// <summary>
    /// Builds its own CheckDouble with fixed values instead of using chMaechtigkeit, so ReadCheck's
    /// "Maechtigkeit" entry does not affect this check.
    /// </summary>
    private static int CheckMaechtigkeit(string bezeichnung, double dMaechtigkeit, ProtokollKind protokollKind)
    {
      CheckDouble checkDouble = new CheckDouble(false, true);
      checkDouble.bru = true;
      checkDouble.ru = 0.01;
      checkDouble.bgu = true;
      checkDouble.gu = 0.30;
      checkDouble.caption = Evdania.Kosim.Data.Inventory.Properties.KosimCheck.MaeM;
      return Check.Compare(chObjectCaption, bezeichnung, Evdania.Kosim.Data.Inventory.Properties.KosimCheck.MaeM, dMaechtigkeit, checkDouble, protokollKind);
    }

    /// <summary>
    /// Passes the description to the shared check with a CheckBeschreibung built from the fixed
    /// value 127; the local manager is not used.
    /// </summary>
    public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      CheckBeschreibung cb = new CheckBeschreibung(127);
      return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, cb, pK);
    }

    /// <summary>
    /// The three curve checks pass the row id, the curve kind and its user-defined flag to
    /// Kennlinie.CheckElementAnzahl, with a label taken from chrm.
    /// </summary>
    private static int CheckKennlinieVolumen(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Volumenkennlinie"), id, Objekttyp.MULDE, KennlinienartKind.Volumen, protokollKind, bendef);
    }

    private static int CheckKennlinieUeberlauf(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Ueberlaufkennlinie"), id, Objekttyp.MULDE, KennlinienartKind.Ueberlauf, protokollKind, bendef);
    }

    private static int CheckKennlinieVersickerung(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Versickerungskennlinie"), id, Objekttyp.MULDE, KennlinienartKind.Versickerung, protokollKind, bendef);
    }

    /// <summary>
    /// Prüft ob ein Element mit Bezeichnung und Sondenrand vorhanden ist
    /// </summary>
    /// <param name="bezeichnung">Sondenname</param>
    /// <param name="elementbezeichnung">zu prüfender Elementname</param>
    /// <param name="pK">Protokollart</param>
    /// <returns>Anzahl der Meldungen</returns>
    public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      // A name made only of spaces counts as missing, e.g. "  " trims to empty and yields one
      // error message; any other name gives 0.
      if (elementbezeichnung.Trim() == string.Empty)
        return Check.CreateMeldung(KosimObjektX.Mulde, bezeichnung, KosimObjektX.Bezeichnung, Evdania.Kosim.Data.Inventory.Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
      else
        return 0;
    }

    /// <summary>
    /// Prüft auf die Eindeutigkeit der Bezeichnung
    /// </summary>
    /// <param name="bezeichnung">Sondenname</param>
    /// <param name="elementbezeichnung">Name des zu prüfenden Elementes</param>
    /// <param name="pK">Protokollart</param>
    /// <returns>Anzahl der Meldungen</returns>
    public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      // The manager comes from the static InventoryManager.Manager, not from a parameter.
      InventoryManager manager = InventoryManager.Manager;
      // IsUnique is called twice, once for CheckEindeutigkeit and once for the comparison; a name
      // already held by any row, this one included, counts as not unique.
      manager.CheckEindeutigkeit(Mulde.IsUnique(
                                    ref manager,
                                    elementbezeichnung),
                                    manager.dsKosimInventory.Mulde,
                                    elementbezeichnung);

      return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Mulde.IsUnique(
                                                                                    ref manager,
                                                                                    elementbezeichnung),
                                                                        chBezeichnung,
                                                                        pK);
    }

    /// <summary>
    /// Like CheckBezeichnung, but through IsUnique2, so exactly one existing holder of the name
    /// still passes.
    /// </summary>
    public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Mulde.IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
    }

    /// <summary>
    /// Prüft den Muldeneintrag gegen Vorgaben in der CheckInventory.strm
    /// </summary>
    /// <param name="bezeichnung">Mulden Bezeichnung</param>
    /// <param name="laenge">Muldenlänge</param>
    /// <param name="pK">Protokollart</param>
    /// <returns>Anzahl der Meldungen</returns>
    public static int CheckLaenge(string bezeichnung, double laenge, ProtokollKind pK)
    {
      // The plain value checks below all compare one value against the CheckDouble that ReadCheck
      // filled, with the column label taken from chrm and the object caption as prefix.
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Laenge"), laenge, chLaenge, pK);
    }
    public static int CheckBreite(string bezeichnung, double breite, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Breite"), breite, chBreite, pK);
    }
    public static int CheckMaxEinstautiefe(string bezeichnung, double maxEinstautiefe, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("MaxEinstautiefe"), maxEinstautiefe, chMaxEinstautiefe, pK);
    }
    public static int CheckKfWert(string bezeichnung, double kfWert, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("KfWert"), kfWert, chKfWert, pK);
    }
    public static int CheckNutzbareFeldkapazitaet(string bezeichnung, double nutzbareFeldkapazitaet, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("NutzbareFeldkapazitaet"), nutzbareFeldkapazitaet, chNutzbareFeldkapazitaet, pK);
    }
    public static int CheckNutzbaresMuldenvolumen(string bezeichnung, double nutzbaresMuldenvolumen, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("NutzbaresMuldenvolumen"), nutzbaresMuldenvolumen, chNutzbaresMuldenvolumen, pK);
    }
    public static int CheckBoeschungsneigung(string bezeichnung, double boeschungsneigung, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Boeschungsneigung"), boeschungsneigung, chBoeschungsneigung, pK);
    }
    public static int CheckUeberlaufhoehe(string bezeichnung, double ueberlaufhoehe, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Ueberlaufhoehe"), ueberlaufhoehe, chUeberlaufhoehe, pK);
    }
    public static int CheckAnfangsvolumen(string bezeichnung, double anfangsvolumen, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Anfangsvolumen"), anfangsvolumen, chAnfangsvolumen, pK);
    }
    public static int CheckBemessungshaeufigkeitSoll(string bezeichnung, double bemessungshaeufigkeitSoll, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("BemessungshaeufigkeitSoll"), bemessungshaeufigkeitSoll, chBemessungshaeufigkeitSoll, pK);
    }

    #endregion

    #region Inhalt prüfen, die sofortige Reaktion auf das Ereignis

    #region EreignisKlassen erzeugen und initialisieren

    /// <summary>
    /// Attaches Column_Changing to the Mulde table; each call adds one more subscription, so
    /// calling it twice runs the handler twice per change.
    /// </summary>
    internal static void DataTableColumnChanging(ref InventoryManager manager)
    {
      ((DataTable)manager.dsKosimInventory.Mulde).ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
    }

    /// <summary>
    /// Runs before a new value is stored, so the checks see ProposedValue rather than the value
    /// still in the row; the message counts returned are discarded.
    /// </summary>
    private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
    {
      // Resets checkInfo on every column change, so only the messages from the latest edit remain
      // there.
      Evdania.Kosim.Data.Inventory.Check.checkInfo.Init();

      // Only the listed double columns are checked; id and Bezeichnung break out at once, and
      // other columns have no case.
      switch (e.Column.ColumnName)
      {
        case "id":
          break;
        case "Bezeichnung":
          break;
        case "Laenge":
          CheckLaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "Breite":
          CheckBreite(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "MaxEinstautiefe":
          CheckMaxEinstautiefe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "KfWert":
          CheckKfWert(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "NutzbareFeldkapazitaet":
          CheckNutzbareFeldkapazitaet(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "NutzbaresMuldenvolumen":
          CheckNutzbaresMuldenvolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "Maechtigkeit":
          // This case reports with ProtokollKind.DataSet, while the other cases use CheckInfo.
          CheckMaechtigkeit(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.DataSet);
          break;
        case "Ueberlaufhoehe":
          CheckUeberlaufhoehe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "Anfangsvolumen":
          CheckAnfangsvolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
        case "BemessungshaeufigkeitSoll":
          CheckBemessungshaeufigkeitSoll(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
          break;
      }
    }
    #endregion

    #endregion

    /// <summary>
    /// Bindings auf IDZiel, IDUeberlauf, IDBauwerkSteuerung prüfen, ungültige Werte löschen
    /// </summary>
    /// <param name="myInventoryManager">InventoryManager</param>
    /// <param name="idObject">ObjektID</param>
    internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
    {
      // The id is put in quotes in the filter; DataTable converts it for the comparison with the
      // id column, so id 5 selects the row with id 5.
      DataRow[] rows = myInventoryManager.dsKosimInventory.Mulde.Select("id = '" + idObject.ToString() + "'");
      foreach (KosimInventory.MuldeRow row in rows)
      {
        // Each of the three references is replaced by whatever CheckAndSetBinding returns for it;
        // the three calls are independent of one another.
        row.IDBauwerkSteuerung = myInventoryManager.CheckAndSetBinding(row.IDBauwerkSteuerung);
        row.IDUeberlauf = myInventoryManager.CheckAndSetBinding(row.IDUeberlauf);
        row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
      }
    }

    /// <summary>
    /// For each row in dsMerge whose id already exists in KosimSystem, assigns a free id, updates
    /// the references to it and adjusts the name; rows without a clash keep their id and name.
    /// </summary>
    internal static void CheckAndSet_Merge(ref InventoryManager manager)
    {
      foreach (KosimInventory.MuldeRow row in manager.dsMerge.Mulde.Rows)
      {
        int dummy = GetID(ref manager, row.Bezeichnung);
        if (KosimSystem.Exists(ref manager, row.id))
        {
          int nextID = KosimSystem.GetFreeID_Merge(ref manager);
          // References are rewritten before row.id changes, because they are matched by the old
          // id; for example, with old id 12 and new id 40, every 12 in the related tables becomes
          // 40.
          UpdateRefereces_Merge(ref manager, row.id, nextID);
          row.id = nextID;

          // The name is passed through CheckAndSetBezeichnung_Merge only for renumbered rows.
          row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.MULDE, true);
        }
      }
    }

    /// <summary>
    /// Passes the old and new id to the merge renumbering of six related tables, so links pointing
    /// to the Mulde follow its new id.
    /// </summary>
    private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
    {
      Transport.UpdateID_Merge(ref manager, idOld, idNew);
      Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
      Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
      BauwerkSteuerung.UpdateID_Merge(ref manager, idOld, idNew);
      KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
      KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
    }

    /// <summary>
    /// Changes references that point to idOld in dsMerge only: with idOld 12 and idNew 40, an
    /// IDZiel of 12 becomes 40, and the row's own id is not touched.
    /// </summary>
    internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
    {
      foreach (KosimInventory.MuldeRow row in myInventoryManager.dsMerge.Mulde.Rows)
      {
        if (row.IDBauwerkSteuerung == idOld)
          row.IDBauwerkSteuerung = idNew;

        if (row.IDUeberlauf == idOld)
          row.IDUeberlauf = idNew;

        if (row.IDZiel == idOld)
          row.IDZiel = idNew;
      }
    }

    /// <summary>
    /// Copies every dsMerge row into the main table with ids unchanged, so clashing ids have to be
    /// resolved first, as CheckAndSet_Merge does for ids already in KosimSystem.
    /// </summary>
    internal static void ReadMergeInInventory(ref InventoryManager manager)
    {
      foreach (KosimInventory.MuldeRow row in manager.dsMerge.Mulde.Rows)
      {
        KosimInventory.MuldeRow newRow = manager.dsKosimInventory.Mulde.NewMuldeRow();
        // A new row receives the values by ItemArray, because a row object cannot be added to a
        // second table.
        newRow.ItemArray = row.ItemArray;
        manager.dsKosimInventory.Mulde.AddMuldeRow(newRow);

        // The matching KosimSystem and KosimSystemScreen entries are moved over for the same id
        // right after each Mulde row.
        KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
        KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
      }
    }
    /// <summary>
    /// Prüft ob wenigstens ein KL Objekt eine benutzerdefinierte KL hat
    /// </summary>
    /// <param name="Manager"></param>
    /// <returns>TRUE wenn wenigstens ein BenDef vorhanden ist</returns>
    internal static bool ExistBendefKL(ref InventoryManager Manager)
    {
      // Returns true at the first row with any of the three user-defined curve flags set; false
      // when none is set or the table is empty.
      foreach (KosimInventory.MuldeRow row in Manager.dsKosimInventory.Mulde.Rows)
      {
        if (row.UeberlaufkennlinieBenDef)
          return true;
        if (row.VersickerungskennlinieBenDef)
          return true;
        if (row.VolumenkennlinieBenDef)
          return true;
      }
      return false;
    }
  }
}
