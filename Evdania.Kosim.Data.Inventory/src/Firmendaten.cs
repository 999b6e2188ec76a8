/*
 * Moves the company-data rows of the inventory data set to and from CSV, binary and XML streams,
 * and offers lookups on that table. Each Read builds one row with RowInit defaults, fills it in a
 * fixed field order and adds it to the main data set, or to the merge data set when manager.Merge
 * is set. Each Write walks every row of the main table and emits the same fields in the same order
 * that the matching Read expects. Create and the static bIsCreated flag make sure the default row
 * is added only once per process.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Zusammenfassende Beschreibung für Firmendaten.
	/// </summary>
	public class Firmendaten: KosimObjekt {
		/// <summary>
		/// Static, so it is shared by every manager; nothing here resets it after Create sets it.
		/// </summary>
		public static bool bIsCreated;
		
		public Firmendaten() {
		}

		/// <summary>
		/// Adds a single default row the first time it is called; later calls do nothing, even for
		/// a different manager.
		/// </summary>
		public static void Create(ref InventoryManager manager){
			if(!bIsCreated){					
				KosimInventory.FirmendatenRow row;
				row = manager.dsKosimInventory.Firmendaten.NewFirmendatenRow();
				RowInit(ref row);
				manager.dsKosimInventory.Firmendaten.AddFirmendatenRow(row);
				bIsCreated = true;
			}
		}

		/// <summary>
		/// Gives id the value 0 and every text column an empty string, so no field is null before
		/// it is filled; WriteHeader needs these non-null strings to call GetTypeCode.
		/// </summary>
		private static void RowInit(ref KosimInventory.FirmendatenRow row){
			row.id=0;
			row.Buero1="";
			row.Buero2="";
			row.Strasse="";
			row.Ort="";
			row.Telefon="";
			row.Fax="";
			row.eMail="";
			row.Bearbeiter="";
		}

		/// <summary>
		/// Returns true as soon as the first row with a matching id is found, and false when no row
		/// matches or the table is empty.
		/// </summary>
		internal static bool Exist(ref InventoryManager manager, int id){
			foreach(KosimInventory.FirmendatenRow row in manager.dsKosimInventory.Firmendaten.Where(c => c.id==id)){
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false when any current or added row already has this Buero2 value.
		/// </summary>
		public static bool IsUnique(ref InventoryManager manager,string Buero2)
		{
			// Single quotes are doubled for the filter syntax, so O'Brien becomes Buero2 =
			// 'O''Brien'; a null value is filtered as an empty string.
			string filterBuero2 = "Buero2 = '" + (Buero2 ?? "").Replace("'", "''") + "'";
  			DataView dvBuero2 = new DataView(manager.dsKosimInventory.Firmendaten, filterBuero2, "Buero2 ASC", DataViewRowState.Added | DataViewRowState.CurrentRows);
			// FindRows searches on the sort column, Buero2, within the rows the filter has already
			// narrowed.
			DataRowView[] dvFoundRowsBuero2 = dvBuero2.FindRows(Buero2);
			if(dvFoundRowsBuero2.Length != 0){
					return false;
				}
				return true;
		}



		/// <summary>
		/// Returns the first row in table order, or null when the table has no rows.
		/// </summary>
		public static KosimInventory.FirmendatenRow Get(ref InventoryManager manager){
			foreach(KosimInventory.FirmendatenRow row in manager.dsKosimInventory.Firmendaten.Rows){
				return row;
			}
			return null;
		}
		
		// Create Values from CSV
		public static void Read(ref InventoryManager manager, ref CSVReader csv){

			KosimInventory.FirmendatenRow row;
			if(!manager.Merge){
				row = manager.dsKosimInventory.Firmendaten.NewFirmendatenRow();
			}else{
				row = manager.dsMerge.Firmendaten.NewFirmendatenRow();
			}
			
			RowInit(ref row);

			// Reads the eight fields in the order Write emits them after the type code; the
			// type-code column is not read here, and id keeps its default of 0.
			row.Buero1 = csv.ReadString();
			row.Buero2 = csv.ReadString();
			row.Strasse = csv.ReadString();
			row.Ort = csv.ReadString();
			row.Telefon = csv.ReadString();
			row.Fax = csv.ReadString();
			row.eMail = csv.ReadString();
			row.Bearbeiter = csv.ReadString();	
			
			if(!manager.Merge){
				manager.dsKosimInventory.Firmendaten.AddFirmendatenRow(row);
			}else{
				manager.dsMerge.Firmendaten.AddFirmendatenRow(row);			
			}
		}
		
		// Write to CSV Header+Values
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader){

			if(withHeader){
				WriteHeader(ref manager, ref csv);
			}
			
			// Each data line starts with this resource string as its record type; the id column is
			// never written to CSV.
			string typecode = manager.rm.GetString("CSVKennungFirmendaten");
			foreach(KosimInventory.FirmendatenRow row in manager.dsKosimInventory.Firmendaten.Rows){
				csv.WriteString(typecode);
				csv.WriteString(row.Buero1);
				csv.WriteString(row.Buero2);
				csv.WriteString(row.Strasse);
				csv.WriteString(row.Ort);
				csv.WriteString(row.Telefon);
				csv.WriteString(row.Fax);
				csv.WriteString(row.eMail);					
				csv.WriteString(row.Bearbeiter);
				csv.NextLine();
			}
		}

		// Create Header for CSV FILE
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv){
			KosimInventory.FirmendatenRow row;
			// The row is only used to learn each column's type and is never added to the table.
			row = manager.dsKosimInventory.Firmendaten.NewFirmendatenRow();
			RowInit(ref row);

			csv.WriteString("HEADER_Firmendaten");
			// Each header cell is the localized column name joined by an underscore to its type
			// code, for example the name for Buero1 followed by _String.
			csv.WriteString(manager.rm.GetString("Buero1") 		+ "_" + row.Buero1.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Buero2") 		+ "_" + row.Buero2.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Strasse") 	+ "_" + row.Strasse.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Ort") 		+ "_" + row.Ort.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Telefon") 	+ "_" + row.Telefon.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Fax") 		+ "_" + row.Fax.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("eMail") 		+ "_" + row.eMail.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Bearbeiter") 	+ "_" + row.Bearbeiter.GetTypeCode().ToString());			
			csv.NextLine();
		}		
		
		// Create Values from BIN
		public static void Read(ref InventoryManager manager, ref BinaryReader bin){

			KosimInventory.FirmendatenRow row;
			if(!manager.Merge){
				row = manager.dsKosimInventory.Firmendaten.NewFirmendatenRow();
			}else{
				row = manager.dsMerge.Firmendaten.NewFirmendatenRow();
			}
			
			RowInit(ref row);

			// Starts directly at Buero1 and does not read the leading 166 that the binary Write
			// puts before each row; id stays 0.
			row.Buero1 = bin.ReadString();
			row.Buero2 = bin.ReadString();
			row.Strasse = bin.ReadString();
			row.Ort = bin.ReadString();
			row.Telefon = bin.ReadString();
			row.Fax = bin.ReadString();
			row.eMail = bin.ReadString();
			row.Bearbeiter = bin.ReadString();		
			
			if(!manager.Merge){
				manager.dsKosimInventory.Firmendaten.AddFirmendatenRow(row);
			}else{
				manager.dsMerge.Firmendaten.AddFirmendatenRow(row);			
			}
		}
		
		// Write to BIN
		public static void Write(ref InventoryManager manager, ref BINWriter bin){
			foreach(KosimInventory.FirmendatenRow row in manager.dsKosimInventory.Firmendaten.Rows){
				// Writes the fixed value 166 before the eight fields of each row.
				bin.Write(166);
				bin.Write(row.Buero1);
				bin.Write(row.Buero2);
				bin.Write(row.Strasse);
				bin.Write(row.Ort);
				bin.Write(row.Telefon);
				bin.Write(row.Fax);
				bin.Write(row.eMail);
				bin.Write(row.Bearbeiter);
			}
		}
		
		// Create Values from XML
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr){

			KosimInventory.FirmendatenRow row;
			if(!manager.Merge){
				row = manager.dsKosimInventory.Firmendaten.NewFirmendatenRow();
			}else{
				row = manager.dsMerge.Firmendaten.NewFirmendatenRow();
			}
			
			RowInit(ref row);
			// The id comes from the attribute of the opening Firmendaten element, so the reader
			// must be positioned on that element when this is called.
			row.id = XMLHelper.getAttributeInt32(tr, "id");

			// Element names not listed below are skipped; if the stream ends before the closing
			// Firmendaten tag, the row is never added.
			while(tr.Read()){
				string.Intern(tr.Name);
				switch (tr.NodeType){
					case XmlNodeType.Element:
						if (tr.Name.CompareTo("Buero1") == 0){
							row.Buero1 = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Buero2") == 0){
							row.Buero2 = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Strasse") == 0){
							row.Strasse = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Ort") == 0){
							row.Ort = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Telefon") == 0){
							row.Telefon = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Fax") == 0){
							row.Fax = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("eMail") == 0){
							row.eMail = XMLHelper.getElementString(tr);
						}else if (tr.Name.CompareTo("Bearbeiter") == 0){
							row.Bearbeiter = XMLHelper.getElementString(tr);
						}
						break;
					case XmlNodeType.EndElement:
						// The closing tag ends this record: the row is stored and control returns,
						// leaving the reader just past this element.
						if (tr.Name.CompareTo("Firmendaten") == 0){
							if(!manager.Merge){
								manager.dsKosimInventory.Firmendaten.AddFirmendatenRow(row);
							}else{
								manager.dsMerge.Firmendaten.AddFirmendatenRow(row);			
							}
							return;
						}
						break;
				}									
			}
		}
		
		// Write to XML
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw){
			// Writes one Firmendaten element per row, with id as an attribute and the eight child
			// element names that the XML Read matches.
			foreach(KosimInventory.FirmendatenRow row in  manager.dsKosimInventory.Firmendaten.Rows){
				tw.WriteStartElement("Firmendaten");
				tw.WriteAttributeString("id", row.id.ToString() );
				tw.WriteElementString("Buero1", row.Buero1);
				tw.WriteElementString("Buero2", row.Buero2);
				tw.WriteElementString("Strasse", row.Strasse);
				tw.WriteElementString("Ort", row.Ort.ToString() );
				tw.WriteElementString("Telefon", row.Telefon.ToString() );
				tw.WriteElementString("Fax", row.Fax.ToString() );
				tw.WriteElementString("eMail", row.eMail.ToString() );	
				tw.WriteElementString("Bearbeiter", row.Bearbeiter.ToString() );	
				tw.WriteEndElement();
			}
		}
	}

}
