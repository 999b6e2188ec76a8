/*
 * Keeps the Schaltstufe rows of the inventory dataset: it creates them under an id issued by
 * KosimSystem, deletes them by their Leistungsstufe, looks them up by id, and moves them to and
 * from CSV, binary and XML. Each Read overload builds one row and adds it to dsKosimInventory, or
 * to dsMerge when manager.Merge is set. Merged rows are handled in two steps: CheckAndSet_Merge
 * gives clashing ids fresh values, and ReadMergeInInventory then copies the dsMerge rows into
 * dsKosimInventory. The remapping has to run before the copy, or the old, clashing ids would reach
 * the inventory.
 */
using System;
using System.Data;
using System.Xml;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.Text;

using Evdania.IO;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Every working member is static and takes the InventoryManager that owns the datasets; the
	/// instance constructor does nothing.
	/// </summary>
	public class Schaltstufe:KosimObjekt
	{

  public Schaltstufe()
  {
  }


  /// <summary>
  /// Returns the new id; the row is added with all other fields zero and stays in the Added row
  /// state, because AcceptChanges is not called here.
  /// </summary>
  public static int Create(
                          ref InventoryManager manager
                          )
  {
    int id = 0;

    // The KosimSystem entry is created first because it hands out the id through the out
    // parameter; the Schaltstufe row then reuses that same id.
    KosimSystem.Create(
                      ref manager,
                      KosimObjekt.Objekttyp.SCHALTSTUFE,        // OBJEKTTYP
                      out id
                      );

    KosimInventory.SchaltstufeRow row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();

    RowInit(ref row);
    row.id = id;

    manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(row);

    return id;
  }

  /// <summary>
  /// Same as the plain Create, but fills in the four data fields; IDLeistungsstufe is stored as
  /// given, without any check that it exists.
  /// </summary>
  public static int Create(
                          ref InventoryManager manager,
                          int IDLeistungsstufe,
                          int IndexVon,
                          int IndexNach,
                          double Wert
                          )
  {
    int id = 0;

    KosimSystem.Create(
                      ref manager,
                      KosimObjekt.Objekttyp.SCHALTSTUFE,        // OBJEKTTYP
                      out id
                      );

    KosimInventory.SchaltstufeRow row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();

    RowInit(ref row);
    row.id = id;
    row.IDLeistungsstufe = IDLeistungsstufe;
    row.IndexVon = IndexVon;
    row.IndexNach = IndexNach;
    row.Wert = Wert;

    manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(row);

    return id;
  }

  public static void Delete(
                           ref InventoryManager manager,
                           int IDLeistungsstufe
                           )
  {
    // The filter is built from an int, so no quoting or escaping is needed.
    string filter = "IDLeistungsstufe = " + IDLeistungsstufe.ToString();
    string sort = "";

    DataView _view = new DataView(
                                 manager.dsKosimInventory.Schaltstufe,
                                 filter,
                                 sort,
                                 DataViewRowState.CurrentRows | DataViewRowState.Added
                                 );

    int anz = _view.Count;
    for (int _row = 0; _row < anz; _row++)
    {
      // Always deletes position 0, because each deleted row drops out of the view and the rest
      // move up; with 3 matches, Delete(0) runs three times, whereas Delete(_row) would skip rows
      // and run past the end.
      _view.Delete(0);
    }
   
    if (anz > 0)
    {
      // AcceptChanges removes the deleted rows from the table for good, but it also turns every
      // other pending Added or Modified row in this table into Unchanged.
      manager.dsKosimInventory.Schaltstufe.AcceptChanges();
    }
  }


  private static void RowInit( ref KosimInventory.SchaltstufeRow row )
  {
    // Init
    row.id= 0;

    row.IDLeistungsstufe= 0;
    row.IndexVon= 0;
    row.IndexNach= 0;
    row.Wert= 0;
  }

  internal static bool Exist(
                            ref InventoryManager manager,
                            int id
                            )
  {
    // Returns on the first row whose id matches; it gives the same answer as IsCreated, which
    // scans Rows directly.
    foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Where( c=>c.id == id) )
    { return true; }
    return false;
  }

  public static KosimInventory.SchaltstufeRow Get(
                                                       ref InventoryManager manager,
                                                       int id
                                                       )
  {
    // Linear scan over the whole table; returns null when no row has the id.
    foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows )
      if (row.id == id)
      {
        return row;
      }
    return null;
  }

  public static bool IsCreated(
                            ref InventoryManager manager,
                            int id
                            )
  {
      foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows)
        {
        if (row.id == id)
        {
          return true;
        }
      }
    return false;
  }


  public static bool IsUnique(
                            ref InventoryManager manager,
                            string bezeichnung
                            )
  {
    // Bezeichnung muss unique unter Berücksichtigung von "'" sein

    string filter    = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
    // The sort key makes Bezeichnung the column that FindRows searches, while the filter has
    // already narrowed the view to the escaped name.
    string sort      = "Bezeichnung ASC";

    DataView view = new DataView(
                                manager.dsKosimInventory.Schaltstufe,
                                filter,
                                sort,
                                DataViewRowState.CurrentRows | DataViewRowState.Added
                                );

    // FindRows is given the raw, unescaped name, and any hit among current or added rows makes the
    // name not unique.
    if (view.FindRows(bezeichnung).Length != 0)
    {
      return false;
    }

    return true;
  }



  // CSV-Handling
  public static void Read(
                         ref InventoryManager manager,
                         ref CSVReader csv
                         )
  {

    // Schaltstufe

    KosimInventory.SchaltstufeRow row;

    // bei normaler Übernahme
    if (!manager.Merge)
    {
      row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();
    }
    // bei Merge in Planungsvariante (variant_GDB)
    else
    {
      row = manager.dsMerge.Schaltstufe.NewSchaltstufeRow();
    }

    // The fields must be read in the same order that Write emits them: id, IDLeistungsstufe,
    // IndexVon, IndexNach, Wert. The leading Kennung column that Write puts first is not read
    // here, so the caller must have consumed it already.
    RowInit(ref row);

    row.id= csv.ReadInt32();
    row.IDLeistungsstufe= csv.ReadInt32();
    row.IndexVon= csv.ReadInt32();
    row.IndexNach= csv.ReadInt32();
    row.Wert= csv.ReadDouble();

    // bei normaler Übernahme
    if (!manager.Merge)
    {
      manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(row);
    }
    // bei Merge in Planungsvariante (variant_GDB)
    else
    {
      manager.dsMerge.Schaltstufe.AddSchaltstufeRow(row);
    }
  } // Read

  public static void Write(
                          ref InventoryManager manager,
                          ref CSVWriter csv,
                          bool              withHeader
                          )
  {
    if (withHeader)
    {
      WriteHeader(ref manager, ref csv);
    }

    // The record tag comes from the resource manager and starts every data line, so that a reader
    // can tell Schaltstufe lines apart from other kinds.
    string Kennung = manager.rm.GetString("CSVKennungSchaltstufe");

    foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows)
    {
      csv.WriteString(Kennung);
      csv.WriteInt32(row.id);
      csv.WriteInt32(row.IDLeistungsstufe);
      csv.WriteInt32(row.IndexVon);
      csv.WriteInt32(row.IndexNach);
      csv.WriteDouble(row.Wert);
      csv.NextLine();
    }
  } // Write

  private static void WriteHeader(
                                 ref InventoryManager manager,
                                 ref CSVWriter csv
                                 )
  {
    // This row is only a template for reading the field types; it is never added to the table.
    KosimInventory.SchaltstufeRow row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();
    RowInit(ref row);

    csv.WriteString("HEADER_Schaltstufe");

    // Each header cell joins the localized column name and the CLR type code; for example, the id
    // column becomes its resource name followed by "_Int32", and Wert ends in "_Double".
    csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
    csv.WriteString(manager.rm.GetString("IDLeistungsstufe") + "_" + row.IDLeistungsstufe.GetTypeCode().ToString());
    csv.WriteString(manager.rm.GetString("IndexVon") + "_" + row.IndexVon.GetTypeCode().ToString());
    csv.WriteString(manager.rm.GetString("IndexNach") + "_" + row.IndexNach.GetTypeCode().ToString());
    csv.WriteString(manager.rm.GetString("Wert") + "_" + row.Wert.GetTypeCode().ToString());

    csv.NextLine();
  }


  // BIN-Handling
  public static void Read(
                         ref InventoryManager manager,
                         ref BinaryReader bin
                         )
  {

    // Schaltstufe

    KosimInventory.SchaltstufeRow row;

    // bei normaler Übernahme
    if (!manager.Merge)
    {
      row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();
    }
    // bei Merge in Planungsvariante (variant_GDB)
    else
    {
      row = manager.dsMerge.Schaltstufe.NewSchaltstufeRow();
    }

    RowInit(ref row);

    // The BinaryReader takes the fields in the order that the binary Write uses them; the leading
    // 139 is not read here, so the caller must be positioned after it.
    row.id= bin.ReadInt32();
    row.IDLeistungsstufe= bin.ReadInt32();
    row.IndexVon= bin.ReadInt32();
    row.IndexNach= bin.ReadInt32();
    row.Wert= bin.ReadDouble();

    // bei normaler Übernahme
    if (!manager.Merge)
    {
      manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(row);
    }
    // bei Merge in Planungsvariante (variant_GDB)
    else
    {
      manager.dsMerge.Schaltstufe.AddSchaltstufeRow(row);
    }
  } // Read

  public static void Write(
                          ref InventoryManager manager,
                          ref BINWriter bin
                          )
  {

    foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows)
    {
      // The value 139 comes before every record's fields in the binary stream.
      bin.Write(139);
      bin.Write(row.id);
      bin.Write(row.IDLeistungsstufe);
      bin.Write(row.IndexVon);
      bin.Write(row.IndexNach);
      bin.Write(row.Wert);
    }
  } // Write

  // XML-Handling
  public static void Read(
                         ref InventoryManager manager,
                         ref XmlTextReader tr
                         )
  {

    // Schaltstufe

	  KosimInventory.SchaltstufeRow row;

    // bei normaler Übernahme
    if (!manager.Merge)
    {
      row = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();
    }
    // bei Merge in Planungsvariante (variant_GDB)
    else
    {
      row = manager.dsMerge.Schaltstufe.NewSchaltstufeRow();
    }

    RowInit(ref row);

    // Attribute einlesen
    row.id = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));

    // Daten einlesen
    while (tr.Read())
    {
      switch (tr.NodeType)
      {
        case XmlNodeType.Element:
          // Child elements are matched against localized resource names; any element that is not
          // recognized is skipped, and its field keeps the zero set by RowInit.
          if (tr.Name.CompareTo(manager.rm.GetString("IDLeistungsstufe")) == 0)
          {
            row.IDLeistungsstufe = XMLHelper.getElementInt32(tr);
          }
          else if (tr.Name.CompareTo(manager.rm.GetString("IndexVon")) == 0)
          {
            row.IndexVon = XMLHelper.getElementInt32(tr);
          }
          else if (tr.Name.CompareTo(manager.rm.GetString("IndexNach")) == 0)
          {
            row.IndexNach = XMLHelper.getElementInt32(tr);
          }
          else if (tr.Name.CompareTo(manager.rm.GetString("Wert")) == 0)
          {
            row.Wert = XMLHelper.getElementDouble(tr);
          }
          break;
        case XmlNodeType.EndElement:
          // The row is added only when the closing Schaltstufe element is reached; if the stream
          // ends first, the loop ends and the row is dropped.
          if (tr.Name.CompareTo(manager.rm.GetString("Schaltstufe")) == 0)
          {
            // bei normaler Übernahme
            if (!manager.Merge)
            {
              manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(row);
            }
            // bei Merge in Planungsvariante (variant_GDB)
            else
            {
              manager.dsMerge.Schaltstufe.AddSchaltstufeRow(row);
            }
            // Returning here leaves the reader on the Schaltstufe end element, so the caller can
            // go on with the next sibling.
            return;
          }
          break;
      }
    }
  } // Read

  public static void Write(
                          ref InventoryManager manager,
                          ref XmlTextWriter tw
                          )
  {
    foreach( KosimInventory.SchaltstufeRow row in manager.dsKosimInventory.Schaltstufe.Rows)
    {
      tw.WriteStartElement(manager.rm.GetString("Schaltstufe"));
      tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
      tw.WriteElementString(manager.rm.GetString("IDLeistungsstufe"), row.IDLeistungsstufe.ToString());
      tw.WriteElementString(manager.rm.GetString("IndexVon"), row.IndexVon.ToString());
      tw.WriteElementString(manager.rm.GetString("IndexNach"), row.IndexNach.ToString());
      // double.ToString() formats with the current culture, so the decimal separator in the file
      // depends on the machine's settings.
      tw.WriteElementString(manager.rm.GetString("Wert"), row.Wert.ToString());
      tw.WriteEndElement();
    }
  } // Write


  internal static void CheckAndSet_Merge(ref InventoryManager manager)
  {
    foreach( KosimInventory.SchaltstufeRow row in manager.dsMerge.Schaltstufe.Rows)
    {
      // Only merged rows whose id is already taken in KosimSystem are renumbered; all others keep
      // their id.
      if (KosimSystem.Exists(ref manager, row.id))
      {
        int freeid = KosimSystem.GetFreeID_Merge(ref manager);

        // References are moved before row.id changes, because the update searches by the old id.
        UpdateRefereces_Merge(ref manager, row.id, freeid);

        row.id = freeid;
      }
    }
  }

  private static void UpdateRefereces_Merge(ref InventoryManager manager,int idOld, int idNew)
  {
    // The rename is passed to KosimSystem.UpdateID_Merge, which may in turn update other tables
    // that point to the old id.
    KosimSystem.UpdateID_Merge(ref manager,idOld, idNew);
   }

  internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
  {
    foreach( KosimInventory.SchaltstufeRow row in myInventoryManager.dsMerge.Schaltstufe.Rows)
    {
      // Merged Schaltstufe rows that point to a Leistungsstufe whose id was renumbered are made to
      // point to its new id.
      if (row.IDLeistungsstufe == idOld)
      {
        row.IDLeistungsstufe = idNew;
       }
     }
  }

  internal static void ReadMergeInInventory(ref InventoryManager manager)
  {
    foreach( KosimInventory.SchaltstufeRow m_row in manager.dsMerge.Schaltstufe.Rows)
    {
      // Kopieren des Datensatz in das InventoryManager.dsKosimInventory
      KosimInventory.SchaltstufeRow roow = manager.dsKosimInventory.Schaltstufe.NewSchaltstufeRow();
      // Copying ItemArray works because both tables are the same typed Schaltstufe table with the
      // same column order; all values, including the id remapped earlier, are taken over.
      roow.ItemArray = m_row.ItemArray;
      manager.dsKosimInventory.Schaltstufe.AddSchaltstufeRow(roow);
      // Registers the copied id in KosimSystem, so that the new inventory row also has its system
      // entry.
      KosimSystem.ReadMergeInInventory(ref manager, roow.id);
    }
  }
}  // class Schaltstufe
}  // namespace Evdania.Kosim.Data.Inventory
