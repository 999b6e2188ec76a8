/*
 * Keeps the node table of the inventory dataset and everything done with its rows: creation from
 * presets, lookup by id, name or target, deletion, CSV, binary and XML persistence, name and
 * description checks, sums and maxima over the transports that flow into a node, screen coordinate
 * placement, and merging. Rows normally live in manager.dsKosimInventory.Knoten; while
 * manager.Merge is set, the readers fill manager.dsMerge instead. CheckAndSet_Merge renumbers
 * colliding merge rows, and ReadMergeInInventory copies the merge rows into the main table, so
 * renumbering only protects the main table if it runs before the copy. The static chObjectCaption
 * is set by ReadCheck and read by every check method.
 */
using Evdania.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
  /// <summary>
  /// All work is done by static members taking the manager by ref; the instance constructor sets
  /// nothing.
  /// </summary>
  public class Knoten : KosimObjekt
  {
    /// <summary>
    /// Caption shared by all check messages for nodes; it stays empty until ReadCheck has run.
    /// </summary>
    public static string chObjectCaption = "";
    /// <summary>
    /// Single checker instance handed to Check.CompareBezeichnung on every name check.
    /// </summary>
    public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
    public Knoten()
    {
    }

    /// <summary>
    /// Gives every column a neutral value so the typed getters can be read safely. Each reader
    /// calls this first, so any field missing from its input keeps these defaults. This matters
    /// most for XML, where elements may be absent.
    /// </summary>
    private static void RowInit(ref KosimInventory.KnotenRow row)
    {
      row.id = 0;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDZiel = 0;
      row.GanglinieZulauf = false;
      row.GanglinieAblauf = false;
      row.GKKRechts = 0.0;
      row.GKKHoch = 0.0;
      row.mNN = 0.0;
    }

    /// <summary>
    /// Returns true on the first matching row, so duplicate ids make no difference to the result.
    /// </summary>
    internal static bool Exist(ref InventoryManager manager, int id)
    {
      foreach (var row in from c in manager.dsKosimInventory.Knoten where c.id == id select c)
        return true;

      return false;
    }

    /// <summary>
    /// For Kosimdaten a new id comes from KosimSystem and a screen row is created before the node
    /// row is built. For Vorbelegung a default row is added to the preset table and 0 is returned,
    /// because id is never assigned on that path. Any other kind adds nothing and returns 0.
    /// </summary>
    public static int Create(
      ref InventoryManager manager,
      DatenKind datenKind)
    {
      int id = 0;
      if (datenKind == DatenKind.Kosimdaten)
      {
        KosimSystem.Create(ref manager, Objekttyp.KNOTEN, out id);
        KosimSystemScreen.Create(ref manager, id);
        KosimInventory.KnotenRow newRow = manager.dsKosimInventory.Knoten.NewKnotenRow();
        // The preset is used only when exactly one preset row exists; zero or several rows fall
        // back to plain defaults.
        if (manager.dsVorbelegung.Knoten.Rows.Count == 1)
        {
          KosimInventory.KnotenRow row = (KosimInventory.KnotenRow) manager.dsVorbelegung.Knoten.Rows[0];
          RowVorbelegung(ref newRow, ref row);
        }
        else
          RowInit(ref newRow);
        // Must follow RowVorbelegung, because copying ItemArray also copies the preset's id and
        // name. The name becomes the localized word plus the id, e.g. id 7 gives "<Knoten text>
        // 7".
        newRow.id = id;
        newRow.Bezeichnung = $"{manager.rm.GetString("Knoten")} {id.ToString()}";
        manager.dsKosimInventory.Knoten.AddKnotenRow(newRow);
      }
      else if (datenKind == DatenKind.Vorbelegung)
      {
        KosimInventory.KnotenRow row = manager.dsVorbelegung.Knoten.NewKnotenRow();
        RowInit(ref row);
        manager.dsVorbelegung.Knoten.AddKnotenRow(row);
      }
      return id;
    }

    /// <summary>
    /// An unknown id is a no-op. Only the node row is removed; the KosimSystem and screen rows made
    /// by Create are not touched here.
    /// </summary>
    public static void Delete(ref InventoryManager manager, int id)
    {
      KosimInventory.KnotenRow knotenRow = Knoten.Get(ref manager, id);
      if (knotenRow == null)
        return;
      manager.dsKosimInventory.Knoten.RemoveKnotenRow(knotenRow);
    }

    /// <summary>
    /// Copies all column values at once, so the preset row's id and name arrive too and must be
    /// overwritten afterwards.
    /// </summary>
    private static void RowVorbelegung(
      ref KosimInventory.KnotenRow row,
      ref KosimInventory.KnotenRow vblg_row)
    {
      row.ItemArray = vblg_row.ItemArray;
    }

    /// <summary>
    /// Linear scan in table order; returns the first match, or null.
    /// </summary>
    public static KosimInventory.KnotenRow Get(ref InventoryManager manager, int id)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        if (row.id == id)
          return row;
      }

      return null;
    }

    /// <summary>
    /// Single quotes are doubled so the name cannot break the filter expression, e.g. A'B becomes
    /// 'A''B'. Null is searched as an empty name. With several matches, the id of the first row in
    /// name order is returned, and 0 when nothing matches.
    /// </summary>
    public static int GetID(ref InventoryManager manager, string bezeichnung)
    {
      string expression = $"Bezeichnung = '{(bezeichnung ?? "").Replace("'", "''")}'";
      string sort = "Bezeichnung";
      DataView dataView = new DataView(manager.dsKosimInventory.Knoten, expression, sort, DataViewRowState.CurrentRows);
      return dataView.Count == 0 ? 0 : (int) dataView[0]["id"];
    }

    /// <summary>
    /// Sums Transport.GetFlaeche over every transport whose IDZiel is this node. Two incoming
    /// transports with 1.5 and 2.0 give 3.5; a node with no incoming transport gives 0.
    /// </summary>
    public static double GetFlaeche(KosimInventory dsKosimInventory, FlaecheKind typ, int id)
    {
      double flaeche = 0.0;
      foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == id).ToList<KosimInventory.TransportRow>())
        flaeche += Transport.GetFlaeche(dsKosimInventory, typ, row.id);
      return flaeche;
    }

    /// <summary>
    /// Nothing is reset here: each incoming transport adds into the three ref totals, so the caller
    /// must initialize them before the first call.
    /// </summary>
    public static void GetFd(
      KosimInventory dsKosimInventory,
      int idBauwerk,
      bool onlyFirstLevel,
      ref double dAbef,
      ref double dAbefMalFd,
      ref double dAbefMalBa)
    {
      foreach (KosimInventory.TransportRow row in (dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == idBauwerk)).ToList())
        Transport.GetFd(dsKosimInventory, row.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
    }

    /// <summary>
    /// Each transport row targeting idBauwerk is passed to Transport.CalcEGLVWerte, which
    /// accumulates into the same mwbWerte.
    /// </summary>
    public static void CalcEGLVWerte(
      KosimInventory dsKosimInventory,
      int idBauwerk,
      ref Mischwasserbauwerk.MwbWerte mwbWerte,
      IProcessDatenUtil iProcessdatenUtil)
    {
      foreach (KosimInventory.TransportRow row in (dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == idBauwerk)).ToList())
        Transport.CalcEGLVWerte(dsKosimInventory, row, ref mwbWerte, iProcessdatenUtil, true);
    }

    /// <summary>
    /// Takes the maximum over incoming transports, e.g. 12 and 30 give 30. The start value 0 means
    /// no incoming transport gives 0, and negative values are never returned.
    /// </summary>
    public static double GetTfDirekt(KosimInventory dsKosimInventory, int id)
    {
      double tfDirekt = 0.0;
      foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == id).ToList())
        tfDirekt = Math.Max(tfDirekt, Transport.GetTfDirekt(dsKosimInventory, row));
      return tfDirekt;
    }

    /// <summary>
    /// Finds a node whose IDZiel equals idZiel. Sorting by Bezeichnung makes the choice
    /// deterministic when several nodes share a target; 0 means none was found.
    /// </summary>
    public static int GetID(ref InventoryManager manager, int idZiel)
    {
      string expression = $"IDZiel = '{idZiel.ToString()}'";
      string sort = "Bezeichnung";
      DataView dataView = new DataView(manager.dsKosimInventory.Knoten, expression, sort, DataViewRowState.CurrentRows);
      return dataView.Count == 0 ? 0 : (int) dataView[0]["id"];
    }

    /// <summary>
    /// Returns null rather than an empty string for an unknown id.
    /// </summary>
    public static string GetBezeichnung(ref InventoryManager manager, int id)
    {
      string expression = $"id = {id.ToString()}";
      string sort = "id";
      DataView dataView = new DataView(manager.dsKosimInventory.Knoten, expression, sort, DataViewRowState.CurrentRows);
      return dataView.Count == 0 ? null : (string) dataView[0]["Bezeichnung"];
    }

    /// <summary>
    /// Builds one Systemelement per node in table order, carrying the node's target so callers can
    /// follow the flow.
    /// </summary>
    public static List<Systemelement> SystemelementeWithIDZiel(
      ref InventoryManager manager)
    {
      return (manager.dsKosimInventory.Knoten.Select(item => new Systemelement()
      {
        id = item.id,
        bez = item.Bezeichnung,
        typ = Objekttyp.KNOTEN,
        idZiel = item.IDZiel
      })).ToList();
    }

    /// <summary>
    /// The filter uses the string from CorrectFindStringName, while FindRows then looks up the
    /// unmodified name on the Bezeichnung sort key. The name counts as unique only when that lookup
    /// finds nothing.
    /// </summary>
    public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
    {
      string correctFindStringName = CorrectFindStringName(bezeichnung);
      DataView dataView = new DataView(manager.dsKosimInventory.Knoten, $"Bezeichnung = '{correctFindStringName}'", "Bezeichnung ASC", DataViewRowState.CurrentRows);
      return dataView.FindRows(bezeichnung).Length == 0;
    }

    /// <summary>
    /// Returns the first node in table order that points at id; any further nodes with the same
    /// target are ignored. Returns null when there is none.
    /// </summary>
    public static KosimInventory.KnotenRow GetPredecessor(
      ref InventoryManager manager,
      int id)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        if (row.IDZiel == id)
          return row;
      }
      return null;
    }

    /// <summary>
    /// Field order must match Write(CSVWriter). Reading starts at id, so the leading identifier
    /// column written by Write has to be consumed before this call.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref CSVReader csv)
    {
      KosimInventory.KnotenRow row = !manager.Merge ? manager.dsKosimInventory.Knoten.NewKnotenRow() : manager.dsMerge.Knoten.NewKnotenRow();
      RowInit(ref row);
      row.id = csv.ReadInt32();
      row.Bezeichnung = csv.ReadString();
      row.Beschreibung = csv.ReadString();
      row.IDZiel = csv.ReadInt32();
      row.GanglinieZulauf = csv.ReadBoolean();
      row.GanglinieAblauf = csv.ReadBoolean();
      row.GKKRechts = csv.ReadDouble();
      row.GKKHoch = csv.ReadDouble();
      row.mNN = csv.ReadDouble();
      if (!manager.Merge)
        manager.dsKosimInventory.Knoten.AddKnotenRow(row);
      else
        manager.dsMerge.Knoten.AddKnotenRow(row);
    }

    /// <summary>
    /// Each line begins with the localized node identifier, followed by the fields in the order the
    /// CSV reader expects.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
    {
      if (withHeader)
        Knoten.WriteHeader(ref manager, ref csv);
      string kennung = manager.rm.GetString("CSVKennungKnoten");
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        csv.WriteString(kennung);
        csv.WriteInt32(row.id);
        csv.WriteString(row.Bezeichnung);
        csv.WriteString(row.Beschreibung);
        csv.WriteInt32(row.IDZiel);
        csv.WriteBoolean(row.GanglinieZulauf);
        csv.WriteBoolean(row.GanglinieAblauf);
        csv.WriteDouble(row.GKKRechts);
        csv.WriteDouble(row.GKKHoch);
        csv.WriteDouble(row.mNN);
        csv.NextLine();
      }
    }

    /// <summary>
    /// The row built here is never added to the table; it exists only to obtain each column's
    /// TypeCode. Each header cell is a localized name plus "_" plus that type, e.g. "&lt;id
    /// text&gt;_Int32" or "&lt;GKKRechts text&gt;_Double".
    /// </summary>
    private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
    {
      KosimInventory.KnotenRow knotenRow = manager.dsKosimInventory.Knoten.NewKnotenRow();
      Knoten.RowInit(ref knotenRow);
      csv.WriteString("HEADER_Knoten");
      csv.WriteString($"{manager.rm.GetString("id")}_{Convert.GetTypeCode(knotenRow.id).ToString()}");
      csv.WriteString($"{manager.rm.GetString("Bezeichnung")}_{Convert.GetTypeCode(knotenRow.Bezeichnung).ToString()}");
      csv.WriteString($"{manager.rm.GetString("Beschreibung")}_{Convert.GetTypeCode(knotenRow.Beschreibung).ToString()}");
      csv.WriteString($"{manager.rm.GetString("IDZiel")}_{Convert.GetTypeCode(knotenRow.IDZiel).ToString()}");
      csv.WriteString($"{manager.rm.GetString("GanglinieZulauf")}_{Convert.GetTypeCode(knotenRow.GanglinieZulauf).ToString()}");
      csv.WriteString($"{manager.rm.GetString("GanglinieAblauf")}_{Convert.GetTypeCode(knotenRow.GanglinieAblauf).ToString()}");
      csv.WriteString($"{manager.rm.GetString("GKKRechts")}_{Convert.GetTypeCode(knotenRow.GKKRechts).ToString()}");
      csv.WriteString($"{manager.rm.GetString("GKKHoch")}_{Convert.GetTypeCode(knotenRow.GKKHoch).ToString()}");
      csv.WriteString($"{manager.rm.GetString("mNN")}_{Convert.GetTypeCode(knotenRow.mNN).ToString()}");
      csv.NextLine();
    }

    /// <summary>
    /// Same field order as Write(BINWriter). That writer puts the KNOTEN type code before every
    /// record and this reader does not read it, so the caller must consume it first.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref BinaryReader bin)
    {
      KosimInventory.KnotenRow row = !manager.Merge ? manager.dsKosimInventory.Knoten.NewKnotenRow() : manager.dsMerge.Knoten.NewKnotenRow();
      RowInit(ref row);
      row.id = bin.ReadInt32();
      row.Bezeichnung = bin.ReadString();
      row.Beschreibung = bin.ReadString();
      row.IDZiel = bin.ReadInt32();
      row.GanglinieZulauf = bin.ReadBoolean();
      row.GanglinieAblauf = bin.ReadBoolean();
      row.GKKRechts = bin.ReadDouble();
      row.GKKHoch = bin.ReadDouble();
      row.mNN = bin.ReadDouble();
      if (!manager.Merge)
        manager.dsKosimInventory.Knoten.AddKnotenRow(row);
      else
        manager.dsMerge.Knoten.AddKnotenRow(row);
    }

    /// <summary>
    /// Records are written back to back with no count or header; the leading type code lets a
    /// reader tell which table each record belongs to.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref BINWriter bin)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        bin.Write((int)Objekttyp.KNOTEN);
        bin.Write(row.id);
        bin.Write(row.Bezeichnung);
        bin.Write(row.Beschreibung);
        bin.Write(row.IDZiel);
        bin.Write(row.GanglinieZulauf);
        bin.Write(row.GanglinieAblauf);
        bin.Write(row.GKKRechts);
        bin.Write(row.GKKHoch);
        bin.Write(row.mNN);
      }
    }

    /// <summary>
    /// Expects the reader on the Knoten start element, whose id attribute is read first. Child
    /// elements may come in any order, and unknown ones are ignored. The row is added only on the
    /// closing Knoten tag; if the input ends before it, the row is dropped. Vorbelegung rows go to
    /// the preset table whatever manager.Merge says.
    /// </summary>
    public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
    {
      KosimInventory.KnotenRow row;
      if (datenKind == DatenKind.Vorbelegung)
        row = manager.dsVorbelegung.Knoten.NewKnotenRow();
      else
        row = !manager.Merge ? manager.dsKosimInventory.Knoten.NewKnotenRow() : manager.dsMerge.Knoten.NewKnotenRow();
      RowInit(ref row);
      row.id = XMLHelper.getAttributeInt32(tr, "id");
      while (tr.Read())
      {
        string.Intern(tr.Name);
        switch (tr.NodeType)
        {
          case XmlNodeType.Element:
            if (tr.Name.CompareTo("Bezeichnung") == 0)
            {
              row.Bezeichnung = XMLHelper.getElementString(tr);
              continue;
            }
            if (tr.Name.CompareTo("Beschreibung") == 0)
            {
              row.Beschreibung = XMLHelper.getElementString(tr);
              continue;
            }
            if (tr.Name.CompareTo("IDZiel") == 0)
            {
              row.IDZiel = XMLHelper.getElementInt32(tr);
              continue;
            }
            if (tr.Name.CompareTo("GanglinieZulauf") == 0)
            {
              row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
              continue;
            }
            if (tr.Name.CompareTo("GanglinieAblauf") == 0)
            {
              row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
              continue;
            }
            if (tr.Name.CompareTo("GKKRechts") == 0)
            {
              row.GKKRechts = XMLHelper.getElementDouble(tr);
              continue;
            }
            if (tr.Name.CompareTo("GKKHoch") == 0)
            {
              row.GKKHoch = XMLHelper.getElementDouble(tr);
              continue;
            }
            if (tr.Name.CompareTo("mNN") == 0)
            {
              row.mNN = XMLHelper.getElementDouble(tr);
              continue;
            }
            continue;
          // Any end element not named Knoten is skipped; only the node's own closing tag finishes
          // the row.
          case XmlNodeType.EndElement:
            if (tr.Name.CompareTo("Knoten") != 0)
              continue;
            if (datenKind == DatenKind.Vorbelegung)
            {
              manager.dsVorbelegung.Knoten.AddKnotenRow(row);
              return;
            }
            if (!manager.Merge)
            {
              manager.dsKosimInventory.Knoten.AddKnotenRow(row);
              return;
            }
            manager.dsMerge.Knoten.AddKnotenRow(row);
            return;
          default:
            continue;
        }
      }
    }

    /// <summary>
    /// Doubles are formatted with manager.nf so the decimal separator does not follow the current
    /// culture. Booleans are written as bool.ToString text.
    /// </summary>
    public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        tw.WriteStartElement("Knoten");
        tw.WriteAttributeString("id", row.id.ToString());
        tw.WriteElementString("Bezeichnung", row.Bezeichnung);
        tw.WriteElementString("Beschreibung", row.Beschreibung);
        tw.WriteElementString("IDZiel", row.IDZiel.ToString());
        tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
        tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
        tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
        tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
        tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
        tw.WriteEndElement();
      }
    }

    /// <summary>
    /// Stores the caption used by all later check messages, then advances the reader up to and
    /// including the next end element.
    /// </summary>
    public static void ReadCheck(ref XmlTextReader tr)
    {
      Knoten.chObjectCaption = Check.ReadObjectCaption(ref tr);
      while (tr.Read())
      {
        string.Intern(tr.Name);
        if (tr.NodeType == XmlNodeType.Element && tr.Name.CompareTo("Element") == 0)
          tr.GetAttribute("typ");
        if (tr.NodeType == XmlNodeType.EndElement)
          break;
      }
    }

    /// <summary>
    /// Adds up the results of the description check for every row; an empty table gives 0.
    /// </summary>
    public static int CheckAllElements(ref KosimInventory invent)
    {
      int countError = 0;
      foreach (KosimInventory.KnotenRow row in invent.Knoten.Rows)
        countError += Knoten.CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
      return countError;
    }

    /// <summary>
    /// Delegates to Check.CheckBeschreibung with the shared caption and a fresh CheckBeschreibung
    /// built with 127; CheckAllElements sums the returned value.
    /// </summary>
    public static int CheckBeschreibung(
      string bezeichnung,
      string elementbezeichnung,
      ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
      return Check.CheckBeschreibung(Knoten.chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschreibung, pK);
    }

    /// <summary>
    /// The proposed name's uniqueness is first reported to manager.CheckEindeutigkeit, and then
    /// passed again, freshly computed, to Check.CompareBezeichnung together with the current name.
    /// </summary>
    public static int CheckBezeichnung(
      string bezeichnung,
      string elementbezeichnung,
      ProtokollKind pK)
    {
      InventoryManager manager = InventoryManager.Manager;
      manager.CheckEindeutigkeit(Knoten.IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Knoten, elementbezeichnung);
      return Check.CompareBezeichnung(Knoten.chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Knoten.IsUnique(ref manager, elementbezeichnung), Knoten.chBezeichnung, pK);
    }

    /// <summary>
    /// Each call adds one more subscription, so calling it twice makes every name change get
    /// checked twice.
    /// </summary>
    internal static void DataTableColumnChanging(ref InventoryManager manager)
    {
      manager.dsKosimInventory.Knoten.ColumnChanging += new DataColumnChangeEventHandler(Knoten.Column_Changing);
    }

    /// <summary>
    /// Runs before a change is committed. checkInfo is reset on every column change, but only a
    /// change to Bezeichnung is checked, comparing the current value with the proposed one.
    /// </summary>
    private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
    {
      Check.checkInfo.Init();
      if (!(e.Column.ColumnName == "Bezeichnung"))
        return;
      Knoten.CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string) e.ProposedValue, ProtokollKind.CheckInfo);
    }

    /// <summary>
    /// Counts rows whose two coordinates are both exactly 0.0; a row at (0, 5) is not counted.
    /// </summary>
    public static int GetElementCountWithoutGKK(
      ref InventoryManager manager)
    {
      int count = 0;
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        if (row.GKKHoch == 0.0 & row.GKKRechts == 0.0)
          ++count;
      }
      return count;
    }

    /// <summary>
    /// Despite its name, this collects the boxed ids of nodes for which Transport.GetLinkedObjects
    /// returns an empty array; coordinates are not examined.
    /// </summary>
    public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
    {
      ArrayList arrayList = new ArrayList();
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
          arrayList.Add(row.id);
      }
      return arrayList;
    }

    /// <summary>
    /// Stores elevation data from the incoming loc first, then overwrites loc with the grid
    /// position, e.g. ebeneX 3 and objectsize 40 give X = 120. The return value is the target of
    /// the transport the node feeds, which is the next element to place; 0 means the node has no
    /// target or that transport is unknown.
    /// </summary>
    public static int TransformKoordinates(
      ref InventoryManager manager,
      int id,
      ref System.Drawing.PointF loc,
      int ebeneY,
      int ebeneX,
      int objectsize,
      PositionKind richtung)
    {
      KosimSystemScreen.SetElevationData(ref manager, id, loc, (int) richtung);
      KosimInventory.KnotenRow knotenRow = Knoten.Get(ref manager, id);
      if (knotenRow != null && knotenRow.IDZiel != 0)
      {
        loc.Y = (float) (ebeneY * objectsize);
        loc.X = (float) (ebeneX * objectsize);
        KosimInventory.TransportRow transportRow = Transport.Get(ref manager, knotenRow.IDZiel);
        if (transportRow != null)
          return transportRow.IDZiel;
      }
      return 0;
    }

    /// <summary>
    /// Returns -1.0 for an empty table, so callers cannot tell that case apart from a real minimum
    /// of -1.0 without checking the row count.
    /// </summary>
    public static double GetMinGKKRechts(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Knoten.Rows.Count > 0)
      {
        double gkkRechts = ((KosimInventory.KnotenRow) manager.dsKosimInventory.Knoten.Rows[0]).GKKRechts;
        foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
        {
          if (row.GKKRechts < gkkRechts)
            gkkRechts = row.GKKRechts;
        }
        return gkkRechts;
      }
      return -1.0;
    }

    public static double GetMinGKKHoch(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Knoten.Rows.Count > 0)
      {
        double gkkHoch = ((KosimInventory.KnotenRow) manager.dsKosimInventory.Knoten.Rows[0]).GKKHoch;
        foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
        {
          if (row.GKKHoch < gkkHoch)
            gkkHoch = row.GKKHoch;
        }
        return gkkHoch;
      }
      return -1.0;
    }

    /// <summary>
    /// Same scan as the minimum methods with the comparison reversed, and the same -1.0 result for
    /// an empty table.
    /// </summary>
    public static double GetMaxGKKRechts(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Knoten.Rows.Count > 0)
      {
        double gkkRechts = ((KosimInventory.KnotenRow) manager.dsKosimInventory.Knoten.Rows[0]).GKKRechts;
        foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
        {
          if (row.GKKRechts > gkkRechts)
            gkkRechts = row.GKKRechts;
        }
        return gkkRechts;
      }
      return -1.0;
    }

    public static double GetMaxGKKHoch(ref InventoryManager manager)
    {
      if (manager.dsKosimInventory.Knoten.Rows.Count > 0)
      {
        double gkkHoch = ((KosimInventory.KnotenRow) manager.dsKosimInventory.Knoten.Rows[0]).GKKHoch;
        foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
        {
          if (row.GKKHoch > gkkHoch)
            gkkHoch = row.GKKHoch;
        }
        return gkkHoch;
      }
      return -1.0;
    }

    /// <summary>
    /// Each node's coordinates are shifted by the given minimums, such as those from
    /// GetMinGKKRechts and GetMinGKKHoch, and scaled by faktor inside SetScreenKoordinates.
    /// </summary>
    public static void TransformGKKtoScreen(
      ref InventoryManager manager,
      double faktor,
      double minGKKRechts,
      double minGKKHoch)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
        KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
    }

    /// <summary>
    /// Nonzero targets are replaced by whatever the manager returns for this node and target; nodes
    /// with target 0 stay unchanged.
    /// </summary>
    public static void ConvertDataForGraphic(ref InventoryManager manager)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsKosimInventory.Knoten.Rows)
      {
        if (row.IDZiel != 0)
          row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
      }
    }

    /// <summary>
    /// Places the node midway between two other elements, e.g. (0,0) and (100,40) give (50,20). If
    /// any of the three screen rows is missing, nothing changes.
    /// </summary>
    public static void CalculateSystemCoordinates(
      ref InventoryManager manager,
      int idKn,
      int idV,
      int idN)
    {
      KosimInventory.KosimSystemScreenRow koordinaten1 = KosimSystemScreen.Get(ref manager, idKn);
      KosimInventory.KosimSystemScreenRow koordinaten2 = KosimSystemScreen.Get(ref manager, idV);
      KosimInventory.KosimSystemScreenRow koordinaten3 = KosimSystemScreen.Get(ref manager, idN);
      if (koordinaten1 == null | koordinaten2 == null | koordinaten3 == null)
        return;
      koordinaten1.NodeX = (koordinaten2.NodeX + koordinaten3.NodeX) / 2.0;
      koordinaten1.NodeY = (koordinaten2.NodeY + koordinaten3.NodeY) / 2.0;
    }

    /// <summary>
    /// Re-resolves the target of the node with this id through CheckAndSetBinding. The filter
    /// compares id with a quoted value, which DataTable.Select converts to the column type.
    /// </summary>
    internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
    {
      foreach (KosimInventory.KnotenRow knotenRow in myInventoryManager.dsKosimInventory.Knoten.Select("id = '" + idObject.ToString() + "'"))
        knotenRow.IDZiel = myInventoryManager.CheckAndSetBinding(knotenRow.IDZiel);
    }

    /// <summary>
    /// Visits screen rows lying exactly at (0,0) in id order, and handles only those that belong to
    /// nodes. Each such node is placed between its nearest upstream and downstream non-node
    /// elements, weighted by how many steps were counted on each side. Example: 2 upstream, 1
    /// downstream, upstream at (0,0), downstream at (90,30), so t = 2/3 and the node lands at
    /// (60,20).
    /// </summary>
    internal static void CheckAndSetCoordinates(ref InventoryManager manager)
    {
      string filterExpression = "NodeX = 0 And NodeY = 0";
      foreach (KosimInventory.KosimSystemScreenRow knotenScreenRow in manager.dsKosimInventory.KosimSystemScreen.Select(filterExpression, "id"))
      {
        KosimInventory.KosimSystemScreenRow vorgaengerScreenRow = null;
        KosimInventory.KosimSystemScreenRow nachfolgerScreenRow = null;
        KosimInventory.KosimSystemRow kosimSystemRow = KosimSystem.Get(ref manager, knotenScreenRow.id);
        if (kosimSystemRow.typk == (int) Objekttyp.KNOTEN)
        {
          int anzahlVorgaenger = 0;
          int anzahlNachfolger = 0;
          vorgaengerScreenRow = Knoten.GetCoordinatesVorgaenger(ref manager, kosimSystemRow.id, kosimSystemRow.typk, ref anzahlVorgaenger);
          nachfolgerScreenRow = Knoten.GetCoordinatesNachfolger(ref manager, Knoten.Get(ref manager, kosimSystemRow.id).IDZiel, ref anzahlNachfolger);
          // Both ends are needed; if either walk found no stop element, the node keeps (0,0).
          if (vorgaengerScreenRow != null & nachfolgerScreenRow != null)
          {
            if (anzahlVorgaenger > 0 & anzahlNachfolger > 0)
            {
              knotenScreenRow.NodeX = vorgaengerScreenRow.NodeX + (nachfolgerScreenRow.NodeX - vorgaengerScreenRow.NodeX) * ((float) anzahlVorgaenger / (float) (anzahlVorgaenger + anzahlNachfolger));
              knotenScreenRow.NodeY = vorgaengerScreenRow.NodeY + (nachfolgerScreenRow.NodeY - vorgaengerScreenRow.NodeY) * ((float) anzahlVorgaenger / (float) (anzahlVorgaenger + anzahlNachfolger));
            }
            else
            {
              knotenScreenRow.NodeX = (vorgaengerScreenRow.NodeX + nachfolgerScreenRow.NodeX) / 2.0;
              knotenScreenRow.NodeY = (vorgaengerScreenRow.NodeY + nachfolgerScreenRow.NodeY) / 2.0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Walks upstream in steps of Fließwegebene entries until FindVoergaenger reports a non-node
    /// element, then returns that element's screen row. anzahlVorgaenger is the number of entries
    /// collected, including the one where the stop was found. It is left unchanged when null is
    /// returned.
    /// </summary>
    private static KosimInventory.KosimSystemScreenRow GetCoordinatesVorgaenger(
      ref InventoryManager manager,
      int id,
      int typ,
      ref int anzahlVorgaenger)
    {
      List<Fließwegebene> fließwegebeneList = new List<Fließwegebene>();
      int idStopKnoten = 0;
      while (idStopKnoten == 0)
      {
        if (fließwegebeneList.Count > 0)
        {
          int anzahlEbenen = fließwegebeneList.Count;
          foreach (FließwegKnotenInfo fließwegKnotenInfo in fließwegebeneList[fließwegebeneList.Count - 1].liste)
          {
            Fließwegebene fließwegebene = Knoten.FindVoergaenger(ref manager, fließwegKnotenInfo.id, ref idStopKnoten);
            if (fließwegebene != null)
              fließwegebeneList.Add(fließwegebene);
            if (idStopKnoten != 0)
              break;
          }
          // If a whole pass adds no entry and finds no stop, the walk cannot progress, so it ends
          // here instead of looping forever.
          if (idStopKnoten == 0 && fließwegebeneList.Count == anzahlEbenen)
            break;
        }
        else
        {
          Fließwegebene fließwegebene = Knoten.FindVoergaenger(ref manager, id, ref idStopKnoten);
          if (fließwegebene != null)
            fließwegebeneList.Add(fließwegebene);
          else
            break;
        }
      }
      // A zero stop id means the walk ran out of predecessors without reaching a non-node element.
      if (idStopKnoten <= 0)
        return null;
      anzahlVorgaenger = fließwegebeneList.Count;
      return KosimSystemScreen.Get(ref manager, idStopKnoten);
    }

    /// <summary>
    /// Collects the node ids found upstream of id via the manager's predecessor lookups. The first
    /// non-node id becomes the stop and returns at once, with whatever nodes were gathered so far,
    /// possibly none but still not null. Returns null only when neither a node nor a stop was
    /// found.
    /// </summary>
    private static Fließwegebene FindVoergaenger(
      ref InventoryManager manager,
      int id,
      ref int idStopKnoten)
    {
      Fließwegebene fließwegebene = new Fließwegebene();
      foreach (int predecessorsID in manager.GetPredecessorsIDs(id))
      {
        foreach (int kantePredecessorsID in manager.GetKantePredecessorsIDs(predecessorsID))
        {
          if (KosimSystem.getTyp(ref manager, kantePredecessorsID) == Objekttyp.KNOTEN)
          {
            fließwegebene.liste.Add(new FließwegKnotenInfo(kantePredecessorsID));
          }
          else
          {
            idStopKnoten = kantePredecessorsID;
            return fließwegebene;
          }
        }
      }
      return fließwegebene.liste.Count != 0 ? fließwegebene : null;
    }

    /// <summary>
    /// Follows targets downstream. Nodes and branches add to anzahlNachfolger, transports are
    /// passed through without counting, and the first element of any other type is the stop and is
    /// counted too. Example: transport, node, transport, structure gives a count of 2 and the
    /// structure's screen row. An id with no system row sets the stop to -1, which yields null.
    /// </summary>
    private static KosimInventory.KosimSystemScreenRow GetCoordinatesNachfolger(
      ref InventoryManager manager,
      int idZiel,
      ref int anzahlNachfolger)
    {
      if (idZiel == 0)
        return null;
      int idStopKnoten = 0;
      List<int> intList = new List<int>();
      while (idStopKnoten == 0)
      {
        KosimInventory.KosimSystemRow kosimSystemRow = KosimSystem.Get(ref manager, idZiel);
        if (kosimSystemRow != null)
        {
          if (kosimSystemRow.typk == (int) Objekttyp.KNOTEN)
          {
            idZiel = Knoten.Get(ref manager, kosimSystemRow.id).IDZiel;
            intList.Add(kosimSystemRow.id);
            ++anzahlNachfolger;
          }
          else if (kosimSystemRow.typk == (int) Objekttyp.TRANSPORT)
          {
            KosimInventory.TransportRow transportRow = Transport.Get(ref manager, kosimSystemRow.id);
            // A transport pointing back at a node already visited gets target 0, so the walk does
            // not follow that loop.
            if (intList.Count > 0)
            {
              // Contains is used because ids are added in visit order, not sorted.
              if (!intList.Contains(transportRow.IDZiel))
                idZiel = transportRow.IDZiel;
              else
                idZiel = 0;
            }
            else
              idZiel = transportRow.IDZiel;
          }
          else if (kosimSystemRow.typk == (int) Objekttyp.VERZWEIGUNG)
          {
            // Only the first outlet of a branch is followed.
            idZiel = Verzweigung.Get(ref manager, kosimSystemRow.id).IDZiel1;
            ++anzahlNachfolger;
          }
          else
          {
            // Any type other than node, transport or branch ends the walk and counts as one more
            // step.
            ++anzahlNachfolger;
            idStopKnoten = kosimSystemRow.id;
          }
        }
        else
          idStopKnoten = -1;
      }
      if (idStopKnoten > 0)
        return KosimSystemScreen.Get(ref manager, idStopKnoten);
      return null;
    }

    /// <summary>
    /// For every merge row whose id already exists in the system table, a free id is taken and the
    /// references in the merge data are moved to it. The row is then renumbered, and its name is
    /// passed through the manager's merge name check.
    /// </summary>
    internal static void CheckAndSet_Merge(ref InventoryManager manager)
    {
      foreach (KosimInventory.KnotenRow row in manager.dsMerge.Knoten.Rows)
      {
        int id = Knoten.GetID(ref manager, row.Bezeichnung);
        if (KosimSystem.Exists(ref manager, row.id))
        {
          int idNew = KosimSystem.GetFreeID_Merge(ref manager);
          // Must run before row.id changes, because the update methods look rows up by the old id.
          Knoten.UpdateRefereces_Merge(ref manager, row.id, idNew);
          row.id = idNew;
          row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.KNOTEN, true);
        }
      }
    }

    /// <summary>
    /// Moves the old id to the new one in the merge transport, system and screen data.
    /// </summary>
    private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
    {
      Transport.UpdateID_Merge(ref manager, idOld, idNew);
      KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
      KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
    }

    /// <summary>
    /// Retargets merge nodes that point to an element which was renumbered from idOld to idNew.
    /// </summary>
    internal static void UpdateID_Merge(
      ref InventoryManager myInventoryManager,
      int idOld,
      int idNew)
    {
      foreach (KosimInventory.KnotenRow row in myInventoryManager.dsMerge.Knoten.Rows)
      {
        if (row.IDZiel == idOld)
          row.IDZiel = idNew;
      }
    }

    /// <summary>
    /// Each merge row is copied into a new main-table row through ItemArray, because a DataRow
    /// cannot belong to two tables. The system and screen rows with the same id are then imported.
    /// </summary>
    internal static void ReadMergeInInventory(ref InventoryManager manager)
    {
      foreach (KosimInventory.KnotenRow mergeRow in manager.dsMerge.Knoten.Rows)
      {
        KosimInventory.KnotenRow newRow = manager.dsKosimInventory.Knoten.NewKnotenRow();
        newRow.ItemArray = mergeRow.ItemArray;
        manager.dsKosimInventory.Knoten.AddKnotenRow(newRow);
        KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
        KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
      }
    }
  }
}
