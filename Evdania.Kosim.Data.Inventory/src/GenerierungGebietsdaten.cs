/*
 * Creates, looks up and serializes the rows of the GenerierungGebietsdaten table in an
 * InventoryManager's dataset, moving them to and from CSV, binary and XML. Create and the three
 * Read methods fill each new row with RowInit defaults first, so any field a reader does not set
 * keeps its default. The Read methods put their row into dsMerge instead of dsKosimInventory when
 * manager.Merge is set, while every Write method takes its rows from dsKosimInventory only. Each
 * format writes one record per table row, in a fixed field order that the matching Read expects.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// GenerierungGebietsdaten wird verwendet zu Generierung von Gebietsdaten.
	/// </summary>
	public class GenerierungGebietsdaten : KosimObjekt
	{
		/// <summary>
		/// Set to true by Create when it adds the default row; nothing in this class sets it back
		/// to false, so it stays true for the rest of the process.
		/// </summary>
		public static bool bIsCreated = false;
		public GenerierungGebietsdaten()
		{
		}
		
		/// <summary>
		/// Gives a new row its defaults: id 0, FlaecheBefestigtAnlegen 1 (an Int32, unlike the
		/// other three Anlegen flags, which are Booleans set to false) and every Typ field 1. It
		/// runs before any reader fills the row, so these values remain wherever the input lacks a
		/// field.
		/// </summary>
		private static void RowInit(ref KosimInventory.GenerierungGebietsdatenRow row)
		{
			row.id = 0;
			row.FlaecheBefestigtAnlegen = 1;
			row.TypFlaecheBefestigt = 1;
			row.FlaecheTeilbefestigtAnlegen = false;
			row.TypFlaecheTeilbefestigt = 1;
			row.FlaecheUnbefestigtAnlegen = false;
			row.TypFlaecheUnbefestigt = 1;
			row.FlaecheNatuerlichAnlegen = false;
			row.TypFlaecheNatuerlich = 1;
		}
		
		public static void Create(ref InventoryManager manager)
		{
			// The row is added whenever the manager's table is empty, also for a second inventory
			// loaded later in the same process.
			if ( manager.dsKosimInventory.GenerierungGebietsdaten.Count == 0)
			{
				// NewGenerierungGebietsdatenRow only creates a detached row; it joins the table
				// when it is added below, and RowInit runs in between so the row is added with its
				// default values.
				KosimInventory.GenerierungGebietsdatenRow row = manager.dsKosimInventory.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
				RowInit(ref row);
				manager.dsKosimInventory.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
				bIsCreated = true;
			}
		}
		
		/// <summary>
		/// Returns the first row in enumeration order, or null when the table is empty, for example
		/// before Create has run, so callers must check for null.
		/// </summary>
		public static KosimInventory.GenerierungGebietsdatenRow Get(ref InventoryManager manager)
		{
			foreach (KosimInventory.GenerierungGebietsdatenRow row in manager.dsKosimInventory.GenerierungGebietsdaten.Rows)
			{
				return row;
			}
			return null;
		}

#region Csv
		/// <summary>
		/// Reads one record whose values follow in the order Write emits them after the section
		/// identifier; that identifier is not read here, so the reader must already be past it. The
		/// eight values fill every field except id, which stays 0.
		/// </summary>
		public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
			KosimInventory.GenerierungGebietsdatenRow row;
			// In merge mode the row is built and later added in dsMerge, leaving the current
			// inventory untouched.
			if ( !manager.Merge )
			{
				row = manager.dsKosimInventory.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			else
			{
				row = manager.dsMerge.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			RowInit(ref row);
			row.FlaecheBefestigtAnlegen = csv.ReadInt32();
			row.TypFlaecheBefestigt = csv.ReadInt32();
			row.FlaecheTeilbefestigtAnlegen = csv.ReadBoolean();
			row.TypFlaecheTeilbefestigt = csv.ReadInt32();
			row.FlaecheUnbefestigtAnlegen = csv.ReadBoolean();
			row.TypFlaecheUnbefestigt = csv.ReadInt32();
			row.FlaecheNatuerlichAnlegen = csv.ReadBoolean();
			row.TypFlaecheNatuerlich = csv.ReadInt32();
			if ( !manager.Merge )
			{
				manager.dsKosimInventory.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
			}
			else
			{
				manager.dsMerge.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
			}
		}

		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
			if (  withHeader )
			{
				WriteHeader(ref manager, ref csv);
			}
		
			// The localized section identifier is looked up once and written as the first value of
			// every record line.
			string section = manager.rm.GetString("CSVKennungGenerierungGebietsdaten");
			foreach ( KosimInventory.GenerierungGebietsdatenRow row in manager.dsKosimInventory.GenerierungGebietsdaten.Rows )
			{
				csv.WriteString( section );
				csv.WriteInt32( row.FlaecheBefestigtAnlegen );
				csv.WriteInt32( row.TypFlaecheBefestigt );
				csv.WriteBoolean( row.FlaecheTeilbefestigtAnlegen );
				csv.WriteInt32( row.TypFlaecheTeilbefestigt );
				csv.WriteBoolean( row.FlaecheUnbefestigtAnlegen );
				csv.WriteInt32( row.TypFlaecheUnbefestigt );
				csv.WriteBoolean( row.FlaecheNatuerlichAnlegen );
				csv.WriteInt32( row.TypFlaecheNatuerlich );
				csv.NextLine();
			}
		}

		/// <summary>
		/// Builds a row that is never added to the table, used only to name each column's runtime
		/// type. After HEADER_GenerierungGebietsdaten, each entry is the resource name, an
		/// underscore and the type code; for example an Int32 column gives "&lt;name&gt;_Int32" and
		/// a Boolean column "&lt;name&gt;_Boolean".
		/// </summary>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			KosimInventory.GenerierungGebietsdatenRow row = manager.dsKosimInventory.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			RowInit(ref row);
			csv.WriteString("HEADER_GenerierungGebietsdaten");
			csv.WriteString(manager.rm.GetString("FlaecheBefestigtAnlegen") + "_" + row.FlaecheBefestigtAnlegen.GetTypeCode().ToString() );
			csv.WriteString(manager.rm.GetString("TypFlaecheBefestigt") + "_" + row.TypFlaecheBefestigt.GetTypeCode().ToString() );
			csv.WriteString(manager.rm.GetString("FlaecheTeilbefestigtAnlegen") + "_" + "false" );
			csv.WriteString(manager.rm.GetString("TypFlaecheTeilbefestigt") + "_1" );
			csv.WriteString(manager.rm.GetString("FlaecheUnbefestigtAnlegen") + "_" + row.FlaecheUnbefestigtAnlegen.GetTypeCode().ToString() );
			csv.WriteString(manager.rm.GetString("TypFlaecheUnbefestigt") + "_" + row.TypFlaecheUnbefestigt.GetTypeCode().ToString() );
			csv.WriteString(manager.rm.GetString("FlaecheNatuerlichAnlegen") + "_" + row.FlaecheNatuerlichAnlegen.GetTypeCode().ToString() );
			csv.WriteString(manager.rm.GetString("TypFlaecheNatuerlich") + "_" + row.TypFlaecheNatuerlich.GetTypeCode().ToString() );
			csv.NextLine();
		}
#endregion

#region  Binary
		/// <summary>
		/// Reads one binary record in the binary Write's field order; the version decides only how
		/// the first field is encoded.
		/// </summary>
		public static void Read(ref InventoryManager manager, ref BinaryReader bin, System.Version version)
		{
			KosimInventory.GenerierungGebietsdatenRow row;
			if ( !manager.Merge )
			{
				row = manager.dsKosimInventory.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			else
			{
				row = manager.dsMerge.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			RowInit(ref row);
			if ( version >  new System.Version(7,7,1,1) )
			{
				row.FlaecheBefestigtAnlegen = bin.ReadInt32();
			}
			else
			{
				row.FlaecheBefestigtAnlegen = bin.ReadBoolean() ? 1 : 0;
			}
			row.TypFlaecheBefestigt = bin.ReadInt32();
			row.FlaecheTeilbefestigtAnlegen = bin.ReadBoolean();
			row.TypFlaecheTeilbefestigt = bin.ReadInt32();
			row.FlaecheUnbefestigtAnlegen = bin.ReadBoolean();
			row.TypFlaecheUnbefestigt = bin.ReadInt32();
			row.FlaecheNatuerlichAnlegen = bin.ReadBoolean();
			row.TypFlaecheNatuerlich = bin.ReadInt32();
			if ( !manager.Merge )
			{
				manager.dsKosimInventory.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
			}
			else
			{
				manager.dsMerge.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
			}
		}

		/// <summary>
		/// FlaecheBefestigtAnlegen is passed as an Int32 value, so this output follows the layout
		/// of the Read branch for versions above 7.7.1.1.
		/// </summary>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
			foreach ( KosimInventory.GenerierungGebietsdatenRow row in manager.dsKosimInventory.GenerierungGebietsdaten.Rows )
			{
				// Each record starts with the Int32 marker 170, which is not read back here, so
				// the caller must consume it before calling the binary Read.
				bin.Write(170);
				bin.Write(row.FlaecheBefestigtAnlegen);
				bin.Write(row.TypFlaecheBefestigt);
				bin.Write(row.FlaecheTeilbefestigtAnlegen);
				bin.Write(row.TypFlaecheTeilbefestigt);
				bin.Write(row.FlaecheUnbefestigtAnlegen);
				bin.Write(row.TypFlaecheUnbefestigt);
				bin.Write(row.FlaecheNatuerlichAnlegen);
				bin.Write(row.TypFlaecheNatuerlich);
			}
		}
#endregion

#region Xml
		/// <summary>
		/// Consumes nodes until the end tag GenerierungGebietsdaten, then adds the row and returns;
		/// unrecognized elements are skipped and leave their RowInit defaults. If the input ends
		/// first, the row is never added. If any read throws, the exception message is logged,
		/// nothing is rethrown, and the row is likewise not added.
		/// </summary>
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
		{
			KosimInventory.GenerierungGebietsdatenRow row;
			if ( !manager.Merge )
			{
				row = manager.dsKosimInventory.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			else
			{
				row = manager.dsMerge.GenerierungGebietsdaten.NewGenerierungGebietsdatenRow();
			}
			RowInit(ref row);
			try
			{
				while ( tr.Read() )
				{
					string name = String.Intern(tr.Name);
					switch (tr.NodeType)
					{
						case XmlNodeType.Element:
						{
							// FlaecheTeilbefestigtAnlegen is set to false whatever the element
							// holds. The XML Write emits neither it nor TypFlaecheTeilbefestigt,
							// so after an XML round trip both keep their RowInit values.
							if (tr.Name.CompareTo("FlaecheBefestigtAnlegen")==0)
								row.FlaecheBefestigtAnlegen = XMLHelper.getElementInt32(tr);
							else if (tr.Name.CompareTo("TypFlaecheBefestigt")==0)
								row.TypFlaecheBefestigt = XMLHelper.getElementInt32(tr);
							else if (tr.Name.CompareTo("FlaecheTeilbefestigtAnlegen")==0)
                                            row.FlaecheTeilbefestigtAnlegen = false;
							else if (tr.Name.CompareTo("TypFlaecheTeilbefestigt")==0)
								row.TypFlaecheTeilbefestigt = XMLHelper.getElementInt32(tr);
							else if (tr.Name.CompareTo("FlaecheUnbefestigtAnlegen")==0)
								row.FlaecheUnbefestigtAnlegen = XMLHelper.getElementBoolean(tr);
							else if (tr.Name.CompareTo("TypFlaecheUnbefestigt")==0)
								row.TypFlaecheUnbefestigt = XMLHelper.getElementInt32(tr);
							else if (tr.Name.CompareTo("FlaecheNatuerlichAnlegen")==0)
								row.FlaecheNatuerlichAnlegen = XMLHelper.getElementBoolean(tr);
							else if (tr.Name.CompareTo("TypFlaecheNatuerlich")==0)
								row.TypFlaecheNatuerlich = XMLHelper.getElementInt32(tr);
							break;
						}
						case XmlNodeType.EndElement:
						{
							// Only the record's closing tag ends the loop; closing tags of the
							// field elements fall through to break.
							if ( tr.Name.CompareTo("GenerierungGebietsdaten")==0)
							{
								if ( !manager.Merge )
									manager.dsKosimInventory.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
								else
								manager.dsMerge.GenerierungGebietsdaten.AddGenerierungGebietsdatenRow(row);
								return;
							}
							break;
						}
					}
				}
			}
			catch( Exception exp )
			{
				Logger.Log.Message( exp.Message );
			}
		}

		/// <summary>
		/// Writes one GenerierungGebietsdaten element per row with six child elements, formatted by
		/// ToString, so Booleans appear as True or False.
		/// </summary>
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
		{
			foreach ( KosimInventory.GenerierungGebietsdatenRow row in manager.dsKosimInventory.GenerierungGebietsdaten.Rows )
			{
				tw.WriteStartElement("GenerierungGebietsdaten");
				tw.WriteElementString("FlaecheBefestigtAnlegen", row.FlaecheBefestigtAnlegen.ToString() );
				tw.WriteElementString("TypFlaecheBefestigt", row.TypFlaecheBefestigt.ToString() );
				tw.WriteElementString("FlaecheUnbefestigtAnlegen", row.FlaecheUnbefestigtAnlegen.ToString() );
				tw.WriteElementString("TypFlaecheUnbefestigt", row.TypFlaecheUnbefestigt.ToString() );
				tw.WriteElementString("FlaecheNatuerlichAnlegen", row.FlaecheNatuerlichAnlegen.ToString() );
				tw.WriteElementString("TypFlaecheNatuerlich", row.TypFlaecheNatuerlich.ToString() );
				tw.WriteEndElement();
			}
		}
#endregion

		internal static void DataTableColumnChanging(ref InventoryManager manager)
		{
			// Each call adds another subscription, so calling it twice makes the handler run twice
			// for every column change.
			manager.dsKosimInventory.GenerierungGebietsdaten.ColumnChanging +=new System.Data.DataColumnChangeEventHandler(Column_Changing);
		}
		
		private static void Column_Changing(object sender, System.Data.DataColumnChangeEventArgs e)
		{
		}
	}
}
