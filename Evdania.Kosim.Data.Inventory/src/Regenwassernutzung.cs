/*
 * Keeps the rainwater-use elements of the inventory as rows of the typed Regenwassernutzung table
 * inside an InventoryManager; apart from the empty constructor every member is static, so all
 * state lives in the manager's data sets and in a few static check settings. Create, Get, Delete
 * and the lookup helpers work on dsKosimInventory, while the three Read overloads fill either that
 * table or dsMerge depending on manager.Merge. The CSV, binary and XML writers share one field
 * order that each matching reader must follow exactly. Merge methods renumber colliding ids,
 * rewrite references and then copy merge rows across. Check limits come in through ReadCheck and
 * are applied in bulk by CheckAllElements and per edit by a ColumnChanging handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;

using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
  /// <summary>
  /// Instances carry no data of their own; every row is reached through the static members below,
  /// each taking the InventoryManager that owns the tables.
  /// </summary>
  public class Regenwassernutzung : KosimObjekt
  {
    public Regenwassernutzung()
    {
    }


    #region Row
    /// <summary>
    /// Gives every column of a new row a value before anything reads it, because typed row
    /// properties throw on unset DBNull columns; Read and WriteHeader depend on this. The manager
    /// is needed only for the withdrawal period default.
    /// </summary>
    private static void RowInit(ref InventoryManager manager, ref KosimInventory.RegenwassernutzungRow row)
    {
      row.id = 0;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDZiel = 0;
      row.IDUeberlauf = 0;
      row.UeberlaufEntkoppeln = false;
      row.IDBauwerkSteuerung = 0;
      row.Nutzungsvolumen = 0;
      row.Retentionsvolumen = 0;
      row.MittlereEntnahmerate = 0;
      row.TypDrosselleistung = 0;
      row.Drosselleistung = 0;
      // The withdrawal period is the only default that comes from another table, the id that
      // Periode.GetIDKonstant returns, so a new row points at an existing period rather than at 0.
      row.IDPeriodeEntnahme = Periode.GetIDKonstant(ref manager);
      row.Anfangsvolumen = 0;
      row.VolumenkennlinieBenDef = false;
      row.DrosselkennlinieBenDef = false;
      row.UeberlaufkennlinieBenDef = false;
      row.GanglinieEntnahme = false;
      row.GanglinieUeberlauf = false;
      row.GanglinieZulauf = false;
      row.GanglinieAblauf = false;
      row.GanglinieWasserstand = false;
      // Apart from the period id, this 0.2 is the only non-zero numeric default; ids, volumes,
      // rates, helper fields and coordinates all start at 0.
      row.BemessungshaeufigkeitSoll = 0.2;
      row.BeckenOffen = false;
      row.Hilf1 = 0;
      row.Hilf2 = 0;
      row.Hilf3 = 0;
      row.Hilf4 = 0;
      row.Hilf5 = 0;
      row.Hilf6 = 0;
      row.Hilf7 = "";
      row.GKKRechts = 0;
      row.GKKHoch = 0;
      row.mNN = 0;
    }
    #endregion Row

    /// <summary>
    /// Returns true on the first row whose id matches and false when none matches, including on an
    /// empty table.
    /// </summary>
    internal static bool Exist(ref InventoryManager manager, int id)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Where
        (c => c.id == id))
        return true;
      return false;
    }

    /// <summary>
    /// Creates a new element and returns its id; for Kosimdaten the id comes from
    /// KosimSystem.Create, for Vorbelegung a single preset row is added and 0 is returned, and for
    /// any other kind nothing is added and 0 is returned.
    /// </summary>
    public static int Create(ref InventoryManager manager, DatenKind datenKind)
    {
      int id = 0;

      if(datenKind == DatenKind.Kosimdaten)
      {
        // system
        KosimSystem.Create(ref manager, Objekttyp.REGENWASSERNUTZUNG, out id);
        // The system entry and its screen entry are created first, so the row added below shares
        // the id they were given.
        KosimSystemScreen.Create(ref manager, id);

        KosimInventory.RegenwassernutzungRow row = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
        // When the preset table holds exactly one row, the new row copies all its values; with
        // zero or several preset rows the plain defaults from RowInit are used instead.
        if(manager.dsVorbelegung.Regenwassernutzung.Rows.Count == 1)
        {
          KosimInventory.RegenwassernutzungRow vbRow = (KosimInventory.RegenwassernutzungRow)manager.dsVorbelegung.Regenwassernutzung.Rows[0];
          RowVorbelegung(ref row, ref vbRow);
        }
        else
          RowInit(ref manager, ref row);
        // Id and name are set after the copy on purpose, since RowVorbelegung also copies the
        // preset's id and name; for id 17 the name becomes the "RWN" resource text, a space and
        // "17".
        row.id = id;
        row.Bezeichnung = manager.rm.GetString("RWN") + " " + id.ToString();
        manager.dsKosimInventory.Regenwassernutzung.AddRegenwassernutzungRow(row);
      }
      else if(datenKind == DatenKind.Vorbelegung)
      {
        // The preset row keeps id 0 and an empty name, because the only values set on it are
        // RowInit's defaults.
        KosimInventory.RegenwassernutzungRow row = manager.dsVorbelegung.Regenwassernutzung.NewRegenwassernutzungRow();
        RowInit(ref manager, ref row);
        manager.dsVorbelegung.Regenwassernutzung.AddRegenwassernutzungRow(row);
      }
      return id;
    }

    /// <summary>
    /// Removes only this table's row and is a no-op when the id is unknown; system and screen
    /// entries created alongside the row are not touched here.
    /// </summary>
    public static void Delete(ref InventoryManager manager, int id)
    {
      KosimInventory.RegenwassernutzungRow row = Get(ref manager, id);
      if(row != null)
        manager.dsKosimInventory.Regenwassernutzung.RemoveRegenwassernutzungRow(row);
    }

    /// <summary>
    /// Copies every column value, id and name included, so the caller has to overwrite those
    /// afterwards to avoid a duplicate id.
    /// </summary>
    private static void RowVorbelegung(ref KosimInventory.RegenwassernutzungRow row, ref KosimInventory.RegenwassernutzungRow vblg_row)
    {
      row.ItemArray = vblg_row.ItemArray;
    }

    /// <summary>
    /// Linear scan over all rows that returns the first row with the id, or null when none has it.
    /// </summary>
    public static KosimInventory.RegenwassernutzungRow Get(ref InventoryManager manager, int id)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
      {
        if(row.id == id)
          return row;
      }
      return null;
    }

    /// <summary>
    /// Looks up an id by exact name; returns 0 when no current row carries the name, and with
    /// several matches the first in name order wins.
    /// </summary>
    public static int GetID(ref InventoryManager manager, string bezeichnung)
    {
      // Single quotes are doubled so they stay literal inside the filter expression, for example
      // Becken 'A' becomes Bezeichnung = 'Becken ''A'''; a null name is treated as an empty
      // string.
      string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
      string sort = "Bezeichnung";
      DataView dv = new DataView(manager.dsKosimInventory.Regenwassernutzung, filter, sort, DataViewRowState.CurrentRows);
      if(dv.Count == 0)
        return 0;
      else
        return (int)dv[0]["id"];
    }

    /// <summary>
    /// Counterpart of GetID that returns the name for an id, or null when no current row has that
    /// id.
    /// </summary>
    public static string GetBezeichnung(ref InventoryManager manager, int id)
    {
      string filter = "id = " + id.ToString();
      string sort = "id";
      DataView dv = new DataView(manager.dsKosimInventory.Regenwassernutzung, filter, sort, DataViewRowState.CurrentRows);
      if(dv.Count == 0)
        return null;
      else
        return (string)dv[0]["Bezeichnung"];
    }

    /// <summary>
    /// Projects every row, without filtering, into a Systemelement carrying id, name, this object
    /// type and the target id, so callers can follow links across element types.
    /// </summary>
    public static List <Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
    {
      return manager.dsKosimInventory.Regenwassernutzung.Select(item => new Systemelement
      {
        id = item.id,
        bez = item.Bezeichnung,
        typ = Objekttyp.REGENWASSERNUTZUNG,
        idZiel = item.IDZiel
      }).ToList();
    }

    /// <summary>
    /// True only when no row's name equals the corrected form of the given name under
    /// case-sensitive ordinal comparison, so a row that already holds the name makes it false.
    /// </summary>
    public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
    {
      if(manager.dsKosimInventory.Regenwassernutzung.FirstOrDefault(e =>
              String.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung)
              , StringComparison.Ordinal)) == null)
        return true;
      else
        return false;
    }

    /// <summary>
    /// True when at most one row matches; this tolerates the row itself, so for stored rows a count
    /// of 1 passes and a count of 2 reports a duplicate.
    /// </summary>
    public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
    {
      if(manager.dsKosimInventory.Regenwassernutzung.Where(e =>
         String.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung)
         , StringComparison.Ordinal)).Count() < 2)
        return true;
      else
        return false;
    }
    #region Read-Write
    #region CSV
    /// <summary>
    /// Reads one record whose fields must come in exactly the order the CSV Write emits them;
    /// reading starts at the id, so the leading identifier Write puts in front has to be consumed
    /// by the caller first.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref CSVReader csv)
    {
      KosimInventory.RegenwassernutzungRow row;

      // In merge mode the row is created in and later added to dsMerge, keeping imported data
      // apart until CheckAndSet_Merge has resolved id and name clashes.
      if(!manager.Merge)
        row = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
      else
        row = manager.dsMerge.Regenwassernutzung.NewRegenwassernutzungRow();
      // Defaults are filled before the fields are read, so any column the reader does not reach
      // still holds a valid value.
      RowInit(ref manager, ref row);

      row.id = csv.ReadInt32();
      row.Bezeichnung = csv.ReadString();
      row.Beschreibung = csv.ReadString();
      row.IDZiel = csv.ReadInt32();
      row.IDUeberlauf = csv.ReadInt32();
      row.UeberlaufEntkoppeln = csv.ReadBoolean();
      row.IDBauwerkSteuerung = csv.ReadInt32();
      row.Nutzungsvolumen = csv.ReadDouble();
      row.Retentionsvolumen = csv.ReadDouble();
      row.MittlereEntnahmerate = csv.ReadDouble();
      row.TypDrosselleistung = csv.ReadInt32();
      row.Drosselleistung = csv.ReadDouble();
      row.IDPeriodeEntnahme = csv.ReadInt32();
      row.Anfangsvolumen = csv.ReadDouble();
      row.VolumenkennlinieBenDef = csv.ReadBoolean();
      row.DrosselkennlinieBenDef = csv.ReadBoolean();
      row.UeberlaufkennlinieBenDef = csv.ReadBoolean();
      row.GanglinieEntnahme = csv.ReadBoolean();
      row.GanglinieUeberlauf = csv.ReadBoolean();
      row.GanglinieZulauf = csv.ReadBoolean();
      row.GanglinieAblauf = csv.ReadBoolean();
      row.GanglinieWasserstand = csv.ReadBoolean();
      row.BemessungshaeufigkeitSoll = csv.ReadDouble();
      row.BeckenOffen = csv.ReadBoolean();
      row.Hilf1 = csv.ReadDouble();
      row.Hilf2 = csv.ReadDouble();
      row.Hilf3 = csv.ReadDouble();
      row.Hilf4 = csv.ReadInt32();
      row.Hilf5 = csv.ReadInt32();
      row.Hilf6 = csv.ReadInt32();
      row.Hilf7 = csv.ReadString();
      row.GKKRechts = csv.ReadDouble();
      row.GKKHoch = csv.ReadDouble();
      row.mNN = csv.ReadDouble();
      // The row is added only after all 34 fields are set, so a read that throws partway leaves no
      // half-filled row in the table.
      if(!manager.Merge)
        manager.dsKosimInventory.Regenwassernutzung.AddRegenwassernutzungRow(row);
      else
        manager.dsMerge.Regenwassernutzung.AddRegenwassernutzungRow(row);
    }

    /// <summary>
    /// Writes an optional header line and then one line per row: the localized identifier followed
    /// by 34 fields in a fixed order that both readers rely on.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
    {
      if(withHeader)
        WriteHeader(ref manager, ref csv);

      // The identifier is fetched once from the resource manager and placed at the start of every
      // data line so a reader can tell which table a line belongs to.
      string kennung = manager.rm.GetString("CSVKennungRegenwassernutzung");

      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
      {
        csv.WriteString(kennung);
        csv.WriteInt32(row.id);
        csv.WriteString(row.Bezeichnung);
        csv.WriteString(row.Beschreibung);
        csv.WriteInt32(row.IDZiel);
        csv.WriteInt32(row.IDUeberlauf);
        csv.WriteBoolean(row.UeberlaufEntkoppeln);
        csv.WriteInt32(row.IDBauwerkSteuerung);
        csv.WriteDouble(row.Nutzungsvolumen);
        csv.WriteDouble(row.Retentionsvolumen);
        csv.WriteDouble(row.MittlereEntnahmerate);
        csv.WriteInt32(row.TypDrosselleistung);
        csv.WriteDouble(row.Drosselleistung);
        csv.WriteInt32(row.IDPeriodeEntnahme);
        csv.WriteDouble(row.Anfangsvolumen);
        csv.WriteBoolean(row.VolumenkennlinieBenDef);
        csv.WriteBoolean(row.DrosselkennlinieBenDef);
        csv.WriteBoolean(row.UeberlaufkennlinieBenDef);
        csv.WriteBoolean(row.GanglinieEntnahme);
        csv.WriteBoolean(row.GanglinieUeberlauf);
        csv.WriteBoolean(row.GanglinieZulauf);
        csv.WriteBoolean(row.GanglinieAblauf);
        csv.WriteBoolean(row.GanglinieWasserstand);
        csv.WriteDouble(row.BemessungshaeufigkeitSoll);
        csv.WriteBoolean(row.BeckenOffen);
        csv.WriteDouble(row.Hilf1);
        csv.WriteDouble(row.Hilf2);
        csv.WriteDouble(row.Hilf3);
        csv.WriteInt32(row.Hilf4);
        csv.WriteInt32(row.Hilf5);
        csv.WriteInt32(row.Hilf6);
        csv.WriteString(row.Hilf7);
        csv.WriteDouble(row.GKKRechts);
        csv.WriteDouble(row.GKKHoch);
        csv.WriteDouble(row.mNN);
        csv.NextLine();
      }
    }

    /// <summary>
    /// Writes the column header line, labelling each column with its localized name joined to the
    /// .NET type code of the value it holds.
    /// </summary>
    private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
    {
      // This reference row is never added to the table; it exists only so RowInit gives every
      // column a value whose type can be queried without a DBNull exception.
      KosimInventory.RegenwassernutzungRow refRow = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
      RowInit(ref manager, ref refRow);

      csv.WriteString("HEADER_Regenwassernutzung");
      // For example the id column becomes the "id" resource text plus "_Int32", a name column ends
      // in "_String", volumes in "_Double" and flags in "_Boolean".
      csv.WriteString(manager.rm.GetString("id") + "_" + refRow.id.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + refRow.Bezeichnung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + refRow.Beschreibung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDZiel") + "_" + refRow.IDZiel.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDUeberlauf") + "_" + refRow.IDUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + refRow.UeberlaufEntkoppeln.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + refRow.IDBauwerkSteuerung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Nutzungsvolumen") + "_" + refRow.Nutzungsvolumen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Retentionsvolumen") + "_" + refRow.Retentionsvolumen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("MittlereEntnahmerate") + "_" + refRow.MittlereEntnahmerate.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("TypDrosselleistung") + "_" + refRow.TypDrosselleistung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Drosselleistung") + "_" + refRow.Drosselleistung.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("IDPeriodeEntnahme") + "_" + refRow.IDPeriodeEntnahme.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Anfangsvolumen") + "_" + refRow.Anfangsvolumen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("VolumenkennlinieBenutzerdefiniert") + "_" + refRow.VolumenkennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert") + "_" + refRow.DrosselkennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("UeberlaufkennlinieBenutzerdefiniert") + "_" + refRow.UeberlaufkennlinieBenDef.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieEntnahme") + "_" + refRow.GanglinieEntnahme.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieUeberlauf") + "_" + refRow.GanglinieUeberlauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + refRow.GanglinieZulauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + refRow.GanglinieAblauf.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + refRow.GanglinieWasserstand.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("BemessungshaeufigkeitSoll") + "_" + refRow.BemessungshaeufigkeitSoll.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + refRow.BeckenOffen.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf1") + "_" + refRow.Hilf1.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf2") + "_" + refRow.Hilf2.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf3") + "_" + refRow.Hilf3.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf4") + "_" + refRow.Hilf4.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf5") + "_" + refRow.Hilf5.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf6") + "_" + refRow.Hilf6.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("Hilf7") + "_" + refRow.Hilf7.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + refRow.GKKRechts.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + refRow.GKKHoch.GetTypeCode().ToString());
      csv.WriteString(manager.rm.GetString("mNN") + "_" + refRow.mNN.GetTypeCode().ToString());
      csv.NextLine();
    }
    #endregion CSV
    #region BIN
    /// <summary>
    /// Binary counterpart of the CSV Read with the same field order and types; it starts at the id,
    /// so the object-type integer that Write puts in front of each record must already have been
    /// read.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref BinaryReader bin)
    {
      KosimInventory.RegenwassernutzungRow row;

      if(!manager.Merge)
        row = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
      else
        row = manager.dsMerge.Regenwassernutzung.NewRegenwassernutzungRow();
      RowInit(ref manager, ref row);

      row.id = bin.ReadInt32();
      row.Bezeichnung = bin.ReadString();
      row.Beschreibung = bin.ReadString();
      row.IDZiel = bin.ReadInt32();
      row.IDUeberlauf = bin.ReadInt32();
      row.UeberlaufEntkoppeln = bin.ReadBoolean();
      row.IDBauwerkSteuerung = bin.ReadInt32();
      row.Nutzungsvolumen = bin.ReadDouble();
      row.Retentionsvolumen = bin.ReadDouble();
      row.MittlereEntnahmerate = bin.ReadDouble();
      row.TypDrosselleistung = bin.ReadInt32();
      row.Drosselleistung = bin.ReadDouble();
      row.IDPeriodeEntnahme = bin.ReadInt32();
      row.Anfangsvolumen = bin.ReadDouble();
      row.VolumenkennlinieBenDef = bin.ReadBoolean();
      row.DrosselkennlinieBenDef = bin.ReadBoolean();
      row.UeberlaufkennlinieBenDef = bin.ReadBoolean();
      row.GanglinieEntnahme = bin.ReadBoolean();
      row.GanglinieUeberlauf = bin.ReadBoolean();
      row.GanglinieZulauf = bin.ReadBoolean();
      row.GanglinieAblauf = bin.ReadBoolean();
      row.GanglinieWasserstand = bin.ReadBoolean();
      row.BemessungshaeufigkeitSoll = bin.ReadDouble();
      row.BeckenOffen = bin.ReadBoolean();
      row.Hilf1 = bin.ReadDouble();
      row.Hilf2 = bin.ReadDouble();
      row.Hilf3 = bin.ReadDouble();
      row.Hilf4 = bin.ReadInt32();
      row.Hilf5 = bin.ReadInt32();
      row.Hilf6 = bin.ReadInt32();
      row.Hilf7 = bin.ReadString();
      row.GKKRechts = bin.ReadDouble();
      row.GKKHoch = bin.ReadDouble();
      row.mNN = bin.ReadDouble();
      if(!manager.Merge)
        manager.dsKosimInventory.Regenwassernutzung.AddRegenwassernutzungRow(row);
      else
        manager.dsMerge.Regenwassernutzung.AddRegenwassernutzungRow(row);
    }

    /// <summary>
    /// Writes every row as a type tag followed by the 34 fields; any change to the order or to a
    /// field's type has to be mirrored in the binary Read.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref BINWriter bin)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
      {
        // The leading integer tells a reader of a mixed stream which object type the following
        // record belongs to.
        bin.Write((int)Objekttyp.REGENWASSERNUTZUNG);
        bin.Write(row.id);
        bin.Write(row.Bezeichnung);
        bin.Write(row.Beschreibung);
        bin.Write(row.IDZiel);
        bin.Write(row.IDUeberlauf);
        bin.Write(row.UeberlaufEntkoppeln);
        bin.Write(row.IDBauwerkSteuerung);
        bin.Write(row.Nutzungsvolumen);
        bin.Write(row.Retentionsvolumen);
        bin.Write(row.MittlereEntnahmerate);
        bin.Write(row.TypDrosselleistung);
        bin.Write(row.Drosselleistung);
        bin.Write(row.IDPeriodeEntnahme);
        bin.Write(row.Anfangsvolumen);
        bin.Write(row.VolumenkennlinieBenDef);
        bin.Write(row.DrosselkennlinieBenDef);
        bin.Write(row.UeberlaufkennlinieBenDef);
        bin.Write(row.GanglinieEntnahme);
        bin.Write(row.GanglinieUeberlauf);
        bin.Write(row.GanglinieZulauf);
        bin.Write(row.GanglinieAblauf);
        bin.Write(row.GanglinieWasserstand);
        bin.Write(row.BemessungshaeufigkeitSoll);
        bin.Write(row.BeckenOffen);
        bin.Write(row.Hilf1);
        bin.Write(row.Hilf2);
        bin.Write(row.Hilf3);
        bin.Write(row.Hilf4);
        bin.Write(row.Hilf5);
        bin.Write(row.Hilf6);
        bin.Write(row.Hilf7);
        bin.Write(row.GKKRechts);
        bin.Write(row.GKKHoch);
        bin.Write(row.mNN);
      }
    }

    #endregion BIN
    #region XML
    /// <summary>
    /// Reads one element whose id is an attribute, then walks the child nodes until the matching
    /// closing tag; the row is added only when that tag is reached, so a stream that ends before it
    /// adds nothing.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
    {
      KosimInventory.RegenwassernutzungRow row;

      if(!manager.Merge)
        row = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
      else
        row = manager.dsMerge.Regenwassernutzung.NewRegenwassernutzungRow();
      RowInit(ref manager, ref row);

      // The id attribute is read before the first tr.Read call, while the reader still sits on the
      // opening element.
      row.id = XMLHelper.getAttributeInt32(tr, "id");
      while(tr.Read())
      {
        String tagname = String.Intern(tr.Name);

        switch(tr.NodeType)
        {
        case XmlNodeType.Element:
          {
            // Children are matched by exact, case-sensitive name and unknown elements are ignored,
            // leaving RowInit's defaults; the three user-defined curve flags use the longer names
            // with "Benutzerdefiniert".
            if(tr.Name.CompareTo("Bezeichnung") == 0)
              row.Bezeichnung = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("Beschreibung") == 0)
              row.Beschreibung = XMLHelper.getElementString(tr);
            else if(tr.Name.CompareTo("IDZiel") == 0)
              row.IDZiel = XMLHelper.getElementInt32(tr);
            else if(tr.Name.CompareTo("IDUeberlauf") == 0)
              row.IDUeberlauf = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("UeberlaufEntkoppeln") == 0)
              row.UeberlaufEntkoppeln = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("IDBauwerkSteuerung") == 0)
              row.IDBauwerkSteuerung = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Nutzungsvolumen") == 0)
              row.Nutzungsvolumen = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Retentionsvolumen") == 0)
              row.Retentionsvolumen = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("MittlereEntnahmerate") == 0)
              row.MittlereEntnahmerate = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("TypDrosselleistung") == 0)
              row.TypDrosselleistung = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Drosselleistung") == 0)
              row.Drosselleistung = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("IDPeriodeEntnahme") == 0)
              row.IDPeriodeEntnahme = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Anfangsvolumen") == 0)
              row.Anfangsvolumen = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("VolumenkennlinieBenutzerdefiniert") == 0)
              row.VolumenkennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("DrosselkennlinieBenutzerdefiniert") == 0)
              row.DrosselkennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("UeberlaufkennlinieBenutzerdefiniert") == 0)
              row.UeberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
            else if (tr.Name.CompareTo("GanglinieEntnahme") == 0)
              row.GanglinieEntnahme = XMLHelper.getElementBoolean(tr);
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
            else if (tr.Name.CompareTo("Hilf3") == 0)
              row.Hilf3 = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("Hilf4") == 0)
              row.Hilf4 = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Hilf5") == 0)
              row.Hilf5 = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Hilf6") == 0)
              row.Hilf6 = XMLHelper.getElementInt32(tr);
            else if (tr.Name.CompareTo("Hilf7") == 0)
              row.Hilf7 = XMLHelper.getElementString(tr);
            else if (tr.Name.CompareTo("GKKRechts") == 0)
              row.GKKRechts = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("GKKHoch") == 0)
              row.GKKHoch = XMLHelper.getElementDouble(tr);
            else if (tr.Name.CompareTo("mNN") == 0)
              row.mNN = XMLHelper.getElementDouble(tr);
            break;
          }
        // Closing tags of child elements fall through to break; only the end of the
        // Regenwassernutzung element finishes the record.
        case XmlNodeType.EndElement:
          {
            if(tr.Name.CompareTo("Regenwassernutzung") == 0)
            {
              if(!manager.Merge)
                manager.dsKosimInventory.Regenwassernutzung.AddRegenwassernutzungRow(row);
              else
                manager.dsMerge.Regenwassernutzung.AddRegenwassernutzungRow(row);
              return;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes each row as a Regenwassernutzung element with the id as attribute and one child
    /// element per field, using the names the XML Read matches.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung)
      {
        tw.WriteStartElement("Regenwassernutzung");
        tw.WriteAttributeString("id", row.id.ToString());
        tw.WriteElementString("Bezeichnung", row.Bezeichnung);
        tw.WriteElementString("Beschreibung", row.Beschreibung);
        tw.WriteElementString("IDZiel", row.IDZiel.ToString());
        tw.WriteElementString("IDUeberlauf", row.IDUeberlauf.ToString());
        // Flags are written with bool.ToString, giving "True" or "False".
        tw.WriteElementString("UeberlaufEntkoppeln", row.UeberlaufEntkoppeln.ToString());
        tw.WriteElementString("IDBauwerkSteuerung", row.IDBauwerkSteuerung.ToString());
        // Doubles go through the manager's number format, so the decimal separator in the file
        // comes from manager.nf rather than the current culture.
        tw.WriteElementString("Nutzungsvolumen", row.Nutzungsvolumen.ToString(manager.nf));
        tw.WriteElementString("Retentionsvolumen", row.Retentionsvolumen.ToString(manager.nf));
        tw.WriteElementString("MittlereEntnahmerate", row.MittlereEntnahmerate.ToString(manager.nf));
        tw.WriteElementString("TypDrosselleistung", row.TypDrosselleistung.ToString(manager.nf));
        tw.WriteElementString("Drosselleistung", row.Drosselleistung.ToString(manager.nf));
        tw.WriteElementString("IDPeriodeEntnahme", row.IDPeriodeEntnahme.ToString());
        tw.WriteElementString("Anfangsvolumen", row.Anfangsvolumen.ToString(manager.nf));
        tw.WriteElementString("VolumenkennlinieBenutzerdefiniert", row.VolumenkennlinieBenDef.ToString());
        tw.WriteElementString("DrosselkennlinieBenutzerdefiniert", row.DrosselkennlinieBenDef.ToString());
        tw.WriteElementString("UeberlaufkennlinieBenutzerdefiniert", row.UeberlaufkennlinieBenDef.ToString());
        tw.WriteElementString("GanglinieEntnahme", row.GanglinieEntnahme.ToString());
        tw.WriteElementString("GanglinieUeberlauf", row.GanglinieUeberlauf.ToString());
        tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
        tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
        tw.WriteElementString("GanglinieWasserstand", row.GanglinieWasserstand.ToString());
        tw.WriteElementString("BemessungshaeufigkeitSoll", row.BemessungshaeufigkeitSoll.ToString(manager.nf));
        tw.WriteElementString("BeckenOffen", row.BeckenOffen.ToString());
        tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
        tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
        tw.WriteElementString("Hilf3", row.Hilf3.ToString(manager.nf));
        tw.WriteElementString("Hilf4", row.Hilf4.ToString());
        tw.WriteElementString("Hilf5", row.Hilf5.ToString());
        tw.WriteElementString("Hilf6", row.Hilf6.ToString());
        tw.WriteElementString("Hilf7", row.Hilf7);
        tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
        tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
        tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
        tw.WriteEndElement();
      }
    }
    #endregion XML
    #endregion Read-Write

    /// <summary>
    /// Replaces every non-zero target and overflow id with the value the manager's
    /// SetZielConvertDateaForGraphic returns for this element; 0 means no link and is left as it
    /// is.
    /// </summary>
    public static void ConvertDataForGraphic(ref InventoryManager manager)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
      {
        if(row.IDZiel != 0)
          row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
        if (row.IDUeberlauf != 0)
          row.IDUeberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDUeberlauf);
      }
    }

    #region Screen-Gesim
    /// <summary>
    /// Counts rows whose two coordinates are both exactly 0; a row with only one zero coordinate is
    /// not counted.
    /// </summary>
    public static int GetElementCountWithoutGKK(ref InventoryManager manager)
    {
      int count = 0;
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung)
      {
        if(row.GKKHoch == 0 & row.GKKRechts == 0)
          count++;
      }
      return count;
    }

    /// <summary>
    /// Despite the name, no coordinate is checked: the list holds the ids of all rows for which
    /// Transport.GetLinkedObjects returns an empty array.
    /// </summary>
    public static System.Collections.ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
    {
      System.Collections.ArrayList alIds = new System.Collections.ArrayList();
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung)
      {
        if(Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
          alIds.Add(row.id);
      }
      return alIds;
    }

    /// <summary>
    /// Records elevation data for the element first, then, when it has a target, places loc on the
    /// grid and returns the id the linked transport row points to, or 0 when there is no target or
    /// no such transport row.
    /// </summary>
    public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
    {
      KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
      KosimInventory.RegenwassernutzungRow row = Get(ref manager, id);
      if(row != null)
      {
        if(row.IDZiel != 0)
        {
          // Grid cells are converted to positions by multiplying by the object size; with ebeneY
          // 3, ebeneX 2 and objectsize 40, loc becomes (80, 120).
          loc.Y = (ebeneY * objectsize);
          loc.X = (ebeneX * objectsize);
          // The target is a transport element, so following its own IDZiel yields the next element
          // downstream.
          KosimInventory.TransportRow trRow = Transport.Get(ref manager, row.IDZiel);          
          if(trRow != null)
            return trRow.IDZiel;
        }
      }
      return 0;
    }

    /// <summary>
    /// Minimum of GKKRechts over all rows, seeded from the first row so negative values are handled
    /// correctly.
    /// </summary>
    public static double GetMinGKKRechts(ref InventoryManager manager)
    {
      double dMin;
      if(manager.dsKosimInventory.Regenwassernutzung.Rows.Count > 0)
      {
        dMin = ((KosimInventory.RegenwassernutzungRow)manager.dsKosimInventory.Regenwassernutzung.Rows[0]).GKKRechts;
        foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
        {
          if(row.GKKRechts < dMin)
            dMin = row.GKKRechts;
        }
        return dMin;
      }
      // An empty table gives -1, the same result as GetMinGKKHoch and the two maximum methods
      // below.
      return -1;
    }

    public static double GetMinGKKHoch(ref InventoryManager manager)
    {
      double dMin;
      if(manager.dsKosimInventory.Regenwassernutzung.Rows.Count > 0)
      {
        dMin = ((KosimInventory.RegenwassernutzungRow)manager.dsKosimInventory.Regenwassernutzung.Rows[0]).GKKHoch;
        foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
        {
          if(row.GKKHoch < dMin)
            dMin = row.GKKHoch;
        }
        return dMin;
      }
      return -1;
    }

    /// <summary>
    /// Same pattern as the minimum methods with the comparison reversed; for GKKRechts values 5, 12
    /// and 9 the result is 12.
    /// </summary>
    public static double GetMaxGKKRechts(ref InventoryManager manager)
    {
      double dMax;
      if(manager.dsKosimInventory.Regenwassernutzung.Rows.Count > 0)
      {
        dMax = ((KosimInventory.RegenwassernutzungRow)manager.dsKosimInventory.Regenwassernutzung.Rows[0]).GKKRechts;
        foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
        {
          if(row.GKKRechts > dMax)
            dMax = row.GKKRechts;
        }
        return dMax;
      }
      return -1;
    }

    public static double GetMaxGKKHoch(ref InventoryManager manager)
    {
      double dMax;
      if(manager.dsKosimInventory.Regenwassernutzung.Rows.Count > 0)
      {
        dMax = ((KosimInventory.RegenwassernutzungRow)manager.dsKosimInventory.Regenwassernutzung.Rows[0]).GKKHoch;
        foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
        {
          if(row.GKKHoch > dMax)
            dMax = row.GKKHoch;
        }
        return dMax;
      }
      return -1;
    }

    /// <summary>
    /// Hands each row's coordinates together with the shared scale factor and minima to
    /// KosimSystemScreen, which stores the screen position under the row's id.
    /// </summary>
    public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts,
      double minGKKHoch)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung)
        KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch,
          minGKKRechts, minGKKHoch);
    }
    #endregion Screen-Gesim

    #region CheckInfo
    #region Datenvorbelegung
    /// <summary>
    /// These static settings are shared by every element of this type and are filled by ReadCheck;
    /// the caption heads every message the checks create.
    /// </summary>
    public static string chObjectCaption = "";
    public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
    public static CheckDouble chNutzungsvolumen = new CheckDouble();
    public static CheckDouble chRetentionsvolumen = new CheckDouble();
    public static CheckDouble chMittlereEntnahmerate = new CheckDouble();
    public static CheckDouble chDrosselleistung = new CheckDouble();
    public static CheckDouble chAnfangsvolumen = new CheckDouble();
    public static CheckDouble chBemessungshaeufigkeitSoll = new CheckDouble();
    /// <summary>
    /// Limits for the withdrawal period reference; ReadCheck fills it from the
    /// "IDPeriodeEntnahmeganglinie" entry.
    /// </summary>
    public static CheckReferenz chIDPeriodeEntnahmeganglinie = new CheckReferenz();
    #endregion Datenvorbelegung

    // ###################################################################################################
    // Datenvorbelegung
    public static void ReadCheck(ref XmlTextReader tr)
    {
      // Reads the caption, then applies each Element child to the setting named by its typ
      // attribute; it returns at the first closing tag of any name, and typ values without a
      // matching setting are skipped.
      chObjectCaption = Check.ReadObjectCaption(ref tr);
      while(tr.Read())
      {
        String tagname = String.Intern(tr.Name);
        switch(tr.NodeType)
        {
        case XmlNodeType.Element:
          {
            if(tr.Name.CompareTo("Element") == 0)
            {
              // chBezeichnung is never set here and keeps the instance created at its declaration.
              string att = tr.GetAttribute("typ");
              if(att == "Nutzungsvolumen")
                chNutzungsvolumen.GetAttribute(ref tr);
              else if(att == "Retentionsvolumen")
                chRetentionsvolumen.GetAttribute(ref tr);
              else if(att == "MittlereEntnahmerate")
                chMittlereEntnahmerate.GetAttribute(ref tr);
              else if(att == "Drosselleistung")
                chDrosselleistung.GetAttribute(ref tr);
              else if(att == "Anfangsvolumen")
                chAnfangsvolumen.GetAttribute(ref tr);
              else if(att == "BemessungshaeufigkeitSoll")
                chBemessungshaeufigkeitSoll.GetAttribute(ref tr);
              else if(att == "IDPeriodeEntnahmeganglinie")
                chIDPeriodeEntnahmeganglinie.GetAttribute(ref tr);
            }
            break;
          }
        case XmlNodeType.EndElement:
          {
            return;
          }
        }
      }
    }

    // ###################################################################################################
    // Daten-Prüfung
    public static int CheckAllElements(ref KosimInventory invent)
    {
      // Runs all data-set checks for every row of the given inventory and adds up the integers the
      // individual checks return.
      int n = 0;
      foreach(KosimInventory.RegenwassernutzungRow row in invent.Regenwassernutzung.Rows)
      {
        n += CheckNameVorhanden(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
        n += CheckBezeichnung2(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
        n += CheckBeschreibung(row.Bezeichnung, row.Beschreibung, ProtokollKind.DataSet);
        n += CheckNutzungsvolumen(row.Bezeichnung, row.Nutzungsvolumen, ProtokollKind.DataSet);
        n += CheckRetentionsvolumen(row.Bezeichnung, row.Retentionsvolumen, ProtokollKind.DataSet);
        n += CheckMittlereEntnahmerate(row.Bezeichnung, row.MittlereEntnahmerate, ProtokollKind.DataSet);
        n += CheckDrosselleistung(row.Bezeichnung, row.Drosselleistung, ProtokollKind.DataSet);
        n += CheckAnfangsvolumen(row.Bezeichnung, row.Anfangsvolumen, ProtokollKind.DataSet);
        n += CheckBemessungshaeufigkeitSoll(row.Bezeichnung, row.BemessungshaeufigkeitSoll, ProtokollKind.DataSet);
        n += CheckIDPeriodeEntnahmeganglinie(row.Bezeichnung, row.IDPeriodeEntnahme, ProtokollKind.DataSet);
        // Controlled throttling needs a control structure and a control curve; in every other case
        // the plain throttle curve is checked, taking the user-defined flag into account.
        if(row.TypDrosselleistung == 1) //1=gesteuert
        {
          n += CheckIDGesteuertDurch(row.Bezeichnung, row.id, ProtokollKind.DataSet);
          n += CheckKennlinieGesteuertdurch(row.Bezeichnung, row.id, ProtokollKind.DataSet);
        }
        else
          n += CheckKennlinieDrossel(row.Bezeichnung, row.id, ProtokollKind.DataSet, row.DrosselkennlinieBenDef);
        // The volume and overflow curves are checked for every row regardless of the throttle
        // type.
        n += CheckKennlinieVolumen(row.Bezeichnung, row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
        n += CheckKennlinieUeberlauf(row.Bezeichnung, row.id, ProtokollKind.DataSet, row.UeberlaufkennlinieBenDef);
      }
      return n;
    }

    /// <summary>
    /// A name made only of whitespace counts as missing; in that case the message is created and
    /// its result returned, otherwise 0.
    /// </summary>
    public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      if(elementbezeichnung.Trim() == string.Empty)
      {
        return Check.CreateMeldung(KosimObjektX.Regenwassernutzung, bezeichnung
            , KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
      }
      return 0;
    }

    /// <summary>
    /// The description check uses a CheckBeschreibung set up with 127; the manager fetched here is
    /// not used further.
    /// </summary>
    public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      CheckBeschreibung cB = new CheckBeschreibung(127);

      return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, cB, pK);
    }

    /// <summary>
    /// Delegates to BauwerkSteuerung with this object type, so the caption and element name appear
    /// in its message.
    /// </summary>
    private static int CheckIDGesteuertDurch(string bezeichnung, int id, ProtokollKind protokollKind)
    {
      return BauwerkSteuerung.CheckIDGesteuertDurch(chObjectCaption, bezeichnung, id, Objekttyp.REGENWASSERNUTZUNG
              , protokollKind, false);
    }

    /// <summary>
    /// The four curve checks differ only in the resource label and the curve kind passed to
    /// Kennlinie.CheckElementAnzahl.
    /// </summary>
    private static int CheckKennlinieGesteuertdurch(string bezeichnung, int id, ProtokollKind protokollKind)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SteuerkennlinieDrossel1")
        , id, Objekttyp.REGENWASSERNUTZUNG, KennlinienartKind.SteuerungDrossel, protokollKind);
    }

    /// <summary>
    /// The user-defined flag is handed on so Kennlinie can judge the curve count for user-defined
    /// curves.
    /// </summary>
    private static int CheckKennlinieDrossel(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Drosselkennlinie")
        , id, Objekttyp.REGENWASSERNUTZUNG, KennlinienartKind.Drossel, protokollKind, bendef);
    }

    private static int CheckKennlinieVolumen(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Volumenkennlinie")
        , id, Objekttyp.REGENWASSERNUTZUNG, KennlinienartKind.Volumen, protokollKind, bendef);
    }

    private static int CheckKennlinieUeberlauf(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
    {
      return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Ueberlaufkennlinie")
        , id, Objekttyp.REGENWASSERNUTZUNG, KennlinienartKind.Ueberlauf, protokollKind, bendef);
    }

    /// <summary>
    /// Registers the name's uniqueness with the manager and then compares it, using IsUnique, which
    /// fails as soon as any row already carries the name.
    /// </summary>
    public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Regenwassernutzung, elementbezeichnung);
      return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
    }

    /// <summary>
    /// Variant used by CheckAllElements: IsUnique2 tolerates the one row that holds the name
    /// itself, so only real duplicates are reported.
    /// </summary>
    public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
    }

    /// <summary>
    /// The numeric checks all hand the value to Check.Compare with the limits read into the
    /// matching static setting and the localized column label.
    /// </summary>
    public static int CheckNutzungsvolumen(string bezeichnung, double nutzungsvolumen, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Nutzungsvolumen"), nutzungsvolumen, chNutzungsvolumen, pK);
    }

    public static int CheckRetentionsvolumen(string bezeichnung, double retentionsvolumen, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Retentionsvolumen"), retentionsvolumen, chRetentionsvolumen, pK);
    }

    public static int CheckMittlereEntnahmerate(string bezeichnung, double mittlereEntnahmerate, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("MittlereEntnahmerate"), mittlereEntnahmerate, chMittlereEntnahmerate, pK);
    }

    public static int CheckDrosselleistung(string bezeichnung, double drosselleistung, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Drosselleistung"), drosselleistung, chDrosselleistung, pK);
    }

    public static int CheckAnfangsvolumen(string bezeichnung, double anfangsvolumen, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Anfangsvolumen"), anfangsvolumen, chAnfangsvolumen, pK);
    }

    public static int CheckBemessungshaeufigkeitSoll(string bezeichnung, double bemessungshaeufigkeitSoll, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("BemessungshaeufigkeitSoll"), bemessungshaeufigkeitSoll, chBemessungshaeufigkeitSoll, pK);
    }

    /// <summary>
    /// The extra Objekttyp.PERIODE argument lets the comparison treat the value as a reference to a
    /// period element.
    /// </summary>
    public static int CheckIDPeriodeEntnahmeganglinie(string bezeichnung, int idPeriodeEntnahme, ProtokollKind pK)
    {
      return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriodeEntnahmeganglinie"), idPeriodeEntnahme, Objekttyp.PERIODE, chIDPeriodeEntnahmeganglinie, pK);
    }

    // ###################################################################################################
    // Eventhandler
    internal static void DataTableColumnChanging(ref InventoryManager manager)
    {
      // Each call adds another subscription, so calling this twice would run every check twice per
      // change.
      manager.dsKosimInventory.Regenwassernutzung.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
    }

    /// <summary>
    /// Runs before a new value is stored and checks the proposed value, not the current one,
    /// reporting through ProtokollKind.CheckInfo.
    /// </summary>
    private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
    {
      #region Check
      // The shared check info is reset first so only messages from this change are shown.
      Check.checkInfo.Init();

      switch(e.Column.ColumnName)
      {
      case "Bezeichnung":
        break;
      case "Nutzungsvolumen":
        // The returned count is not used here; the row's current name labels the message, and the
        // cast to double requires the proposed value to be a double.
        CheckNutzungsvolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "Retentionsvolumen":
        CheckRetentionsvolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "MittlereEntnahmerate":
        CheckMittlereEntnahmerate(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "Drosselleistung":
        CheckDrosselleistung(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "Anfangsvolumen":
        CheckAnfangsvolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "BemessungshaeufigkeitSoll":
        CheckBemessungshaeufigkeitSoll(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      case "IDPeriodeEntnahmeganglinie":
        CheckIDPeriodeEntnahmeganglinie(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
        break;
      default:
        break;
      }
      #endregion Check
    }
    #endregion CheckInfo
    #region Merge
    /// <summary>
    /// Re-binds the four reference columns of the row with this id through the manager's
    /// CheckAndSetBinding.
    /// </summary>
    internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
    {
      // DataTable.Select with a string filter; the quoted id such as '17' is compared against the
      // integer id column.
      foreach(KosimInventory.RegenwassernutzungRow rn in myInventoryManager.dsKosimInventory.Regenwassernutzung.Select("id = '" + idObject.ToString() + "'"))
      {
        rn.IDBauwerkSteuerung = myInventoryManager.CheckAndSetBinding(rn.IDBauwerkSteuerung);
        rn.IDPeriodeEntnahme = myInventoryManager.CheckAndSetBinding(rn.IDPeriodeEntnahme);
        rn.IDUeberlauf = myInventoryManager.CheckAndSetBinding(rn.IDUeberlauf);
        rn.IDZiel = myInventoryManager.CheckAndSetBinding(rn.IDZiel);
      }
    } 

    /// <summary>
    /// Gives each merge row whose id already exists in the system table a free id, then renames it
    /// through the manager if needed.
    /// </summary>
    internal static void CheckAndSet_Merge(ref InventoryManager manager)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsMerge.Regenwassernutzung.Rows)
      {
        int dbID = Regenwassernutzung.GetID(ref manager, row.Bezeichnung);
        // geänderte ID muss ggf. in allen Tabellen mit eingefügt werden
        if(KosimSystem.Exists(ref manager, row.id))
        {
          // References are rewritten before row.id changes, because UpdateRefereces_Merge finds
          // them by the old id; with the new id already set that match would no longer be
          // possible.
          dbID = KosimSystem.GetFreeID_Merge(ref manager);
          UpdateRefereces_Merge(ref manager, row.id, dbID);
          row.id = dbID;
          // Bezeichnung prüfen ggf. ändern und Tabelle nachziehen
          row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.REGENWASSERNUTZUNG, true);
        }
      }
    }

    /// <summary>
    /// Passes an id change on to every table that can point at this element or share its id:
    /// transport, curves, pumps, control structures, system and screen entries.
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
    /// Rewrites any of the four reference columns in merge rows that equal the old id; with idOld
    /// 12 and idNew 40, a row whose IDZiel is 12 ends up with 40.
    /// </summary>
    internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
    {
      foreach(KosimInventory.RegenwassernutzungRow rn in myInventoryManager.dsMerge.Regenwassernutzung.Rows)
      {
        if(rn.IDBauwerkSteuerung == idOld)
          rn.IDBauwerkSteuerung = idNew;
        if(rn.IDPeriodeEntnahme == idOld)
          rn.IDPeriodeEntnahme = idNew;
        if(rn.IDUeberlauf == idOld)
          rn.IDUeberlauf = idNew;
        if(rn.IDZiel == idOld)
          rn.IDZiel = idNew;
      }
    }

    /// <summary>
    /// Copies every merge row into the main inventory together with its system and screen entries;
    /// ids are copied unchanged, so renumbering by CheckAndSet_Merge must happen beforehand.
    /// </summary>
    internal static void ReadMergeInInventory(ref InventoryManager manager)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in manager.dsMerge.Regenwassernutzung.Rows)
      {
        KosimInventory.RegenwassernutzungRow newRow = manager.dsKosimInventory.Regenwassernutzung.NewRegenwassernutzungRow();
        // A new row is filled from the value array because a row that belongs to dsMerge cannot
        // itself be added to another table.
        newRow.ItemArray = row.ItemArray;
        manager.dsKosimInventory.Regenwassernutzung.AddRegenwassernutzungRow(newRow);

        // System and screen entries follow under the same id, so all three tables stay in step.
        KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
        KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
      }
    }
    #endregion Merge

    #region Hilfsmethoden
    /// <summary>
    /// True when any row uses at least one user-defined curve, throttle, overflow or volume, and
    /// false for an empty table.
    /// </summary>
    internal static bool ExistBendefKL(ref InventoryManager Manager)
    {
      foreach(KosimInventory.RegenwassernutzungRow row in Manager.dsKosimInventory.Regenwassernutzung.Rows)
      {
        if(row.DrosselkennlinieBenDef == true)
          return true;

        if(row.UeberlaufkennlinieBenDef == true)
          return true;

        if(row.VolumenkennlinieBenDef == true)
          return true;
      }
      return false;
    }
    #endregion Hilfsmethoden
  }
}
