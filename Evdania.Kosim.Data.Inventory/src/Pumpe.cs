/*
 * Manages the pump records of the inventory DataSet through static methods: it creates them with
 * default or preset values, looks them up by id or name, and saves and loads them as CSV, binary
 * and XML. Each reader builds one row and adds it to the main inventory table, or to the merge
 * DataSet when manager.Merge is set. Each writer walks the main table, and matching Read and Write
 * methods must keep the same field order. Further helpers derive screen placement from coordinates
 * and target links, check values against rules that ReadCheck loads into static fields, and merge
 * imported rows by giving clashing ids new values, rewriting references and copying the rows into
 * the main table.
 */
using System.Linq;
using Evdania.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Inventory-Objekt Pumpe
	/// </summary>
	public class Pumpe : KosimObjekt
	{		
		/// <summary>
		/// Every other member is static and works on the DataSets reached through the
		/// InventoryManager argument, so an instance carries no pump data.
		/// </summary>
		public Pumpe() 
		{
		}

		/// <summary>
		/// Gives every column a defined value (zero, empty string or false) so that later code can
		/// read any typed property of the row. Create, all three readers and WriteHeader call it on
		/// a fresh row before filling it.
		/// </summary>
		private static void RowInit(ref KosimInventory.PumpeRow row)
		{
			row.id = 0;
            row.pumpentyp = 0;
			row.Bezeichnung = "";
            row.Beschreibung = "";
			row.IDZiel = 0;
			row.VolumenPumpensumpf = 0;
			row.AnfangsvolumenPumpensumpf = 0;
			row.SohlhoehePumpensumpf = 0;
			row.AnzahlSchaltstufen = 0;
            row.IDGesteuertDurch = 0;
            row.GesteuertDurch = false;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
			row.Hilf1 = 0;
			row.Hilf2 = 0;
			row.GKKRechts = 0;	
			row.GKKHoch = 0;
			row.mNN = 0;	
		}
		
		/// <summary>
		/// Prüft ob der Datensatz im DataSet existiert
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		internal static bool Exist(ref InventoryManager manager, int id)
		{
			// Returns true as soon as the filtered sequence yields its first row, so duplicates do
			// not matter; the loop variable itself is never used.
			foreach(KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Where(c => c.id == id))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Anlegen einer Pumpe
		/// </summary>
		/// <param name="manager">Datenmanager</param>
		/// <param name="datenKind">Datenart</param>
		/// <returns>ID Pumpe</returns>
		public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
			// Stays 0 unless the Kosimdaten branch obtains an id, so a preset row and an unknown
			// datenKind both make the method return 0.
			int id = 0;
			if (datenKind == DatenKind.Kosimdaten)
			{
				// The pump is first registered in the shared system table, which hands out the id
				// through the out parameter; a screen entry for the same id is created right
				// after.
				KosimSystem.Create(ref manager, Objekttyp.PUMPE, out id);
				KosimSystemScreen.Create(ref manager, id);
				KosimInventory.PumpeRow row = manager.dsKosimInventory.Pumpe.NewPumpeRow();
				// The preset table is used only when it holds exactly one row. With zero rows, or
				// with two or more, the new pump starts from the plain defaults of RowInit
				// instead.
				if (manager.dsVorbelegung.Pumpe.Rows.Count == 1)
				{
					KosimInventory.PumpeRow rowvglb = ((KosimInventory.PumpeRow)(manager.dsVorbelegung.Pumpe.Rows[0]));
					// Copies every column of the preset row, including its id and name, which is
					// why both are overwritten below.
					RowVorbelegung(ref row, ref rowvglb);
				}
				else
				{
					RowInit(ref row);
				}
				// Must follow the preset copy or RowInit, since either one would otherwise leave
				// the preset id or 0 in place.
				row.id = id;
                // The name joins the localized resource text and the id. For example, id 12 gives
                // the resource text for "Pumpe", a space, and "12".
                row.Bezeichnung = manager.rm.GetString("Pumpe") + " " + id.ToString();
				manager.dsKosimInventory.Pumpe.AddPumpeRow(row);
			}
			else if (datenKind == DatenKind.Vorbelegung)
			{
				// A preset row keeps id 0 from RowInit and is added to the preset DataSet, not to
				// the inventory.
				KosimInventory.PumpeRow row = manager.dsVorbelegung.Pumpe.NewPumpeRow();
				RowInit(ref row);
				manager.dsVorbelegung.Pumpe.AddPumpeRow(row);
			}
			// For Kosimdaten this is the id issued by KosimSystem.Create; every other path returns
			// 0.
			return id;
		}

		/// <summary>
		/// Löscht einen Datensatz
		/// </summary>
		/// <param name="id"></param>
		public static void Delete(ref InventoryManager manager, int id)
		{
			// Only the row in the pump table is removed. Entries created by Create in the system
			// and screen tables are not touched here.
			KosimInventory.PumpeRow row = Pumpe.Get(ref manager, id);
			if (row != null)
				manager.dsKosimInventory.Pumpe.RemovePumpeRow(row);
		}

		/// <summary>
		/// Belegt ein Inventory Objekt mit den Vorbelegungsdaten
		/// </summary>
		/// <param name="row">Row</param>
		/// <param name="vblg_row">Vorbelegungsrow</param>
		private static void RowVorbelegung(ref KosimInventory.PumpeRow row, ref KosimInventory.PumpeRow vblg_row)
		{
			// Assigning ItemArray copies the values column by column, so both rows must come from
			// tables with the same column layout.
			row.ItemArray = vblg_row.ItemArray;
		}

		/// <summary>
		/// Holt einen Datensatz auf Grund seines Indentifikationsschlüssels.
		/// </summary>
		/// <param name="id">Identifikationsschlüssel.</param>
		/// <returns>Datenrow oder null.</returns>
		public static KosimInventory.PumpeRow Get(ref InventoryManager manager, int id)
		{
			// Linear scan over all rows that returns the first row whose id matches, or null when
			// none does.
			foreach(KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
				if (row.id == id)
					return row;

			return null;
		}

		/// <summary>
		/// Holt den Datensatz auf Grund der angegebenen Bezeichnung.
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu holende Elementes.</param>
		/// <returns> ID des Elementes oder 0</returns>
		public static int GetID(ref InventoryManager manager, string bezeichnung)
		{
			// The name returned by CorrectFindStringName is placed between single quotes inside a
			// DataView filter expression.
			string Filter = "Bezeichnung = '"+CorrectFindStringName(bezeichnung)+"'";
			string Sort = "Bezeichnung";
			// Only current rows are considered, so rows already marked deleted do not match.
			DataView dvPumpe = new DataView(manager.dsKosimInventory.Pumpe,Filter,Sort,DataViewRowState.CurrentRows);
			if (dvPumpe.Count == 0)
				return 0;

			// With several rows of the same name, the first row of the view sorted by name is
			// taken. A result of 0 means the name was not found.
			return (int)dvPumpe[0]["id"];
		}	
		
		/// <summary>
		/// Holt die Bezeichnung auf Grund der angegebenen ID.
		/// </summary>
		/// <param name="id">ID des zu holende Elementes.</param>
		/// <returns> Bezeichnung des Elementes oder null</returns>
		public static string GetBezeichnung(ref InventoryManager manager, int id)
		{
			// Filters on the numeric id, so no quoting is needed; the result is null when no
			// current row has this id.
			string Filter = "id = " + id.ToString();
			string Sort = "id";
			DataView dvPumpe = new DataView(manager.dsKosimInventory.Pumpe,Filter,Sort,DataViewRowState.CurrentRows);
			if (dvPumpe.Count == 0)
				return null;

			// Returns the name as stored, which RowInit and Create make sure is a string.
			return (string)dvPumpe[0]["Bezeichnung"];
		}

		
		/// <summary>
		/// Ermittelt eine Liste aller Pumpen mit ihrem IDZiel.
		/// </summary>
		/// <returns></returns>
		public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
		{
			// Projects every pump row into a Systemelement with type PUMPE and its target id. The
			// list is built at once by ToList, so later table changes do not affect it.
			return manager.dsKosimInventory.Pumpe.Select(item => new Systemelement()
			{
				id = item.id,
				bez = item.Bezeichnung,
				typ = Objekttyp.PUMPE,
				idZiel = item.IDZiel
			}
			).ToList();
		}

		/// <summary>
		/// Ist die Bezeichnung eindeutig?
		/// </summary>
		/// <returns></returns>
		public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
		{
			// Uses the same quoted filter as GetID, so the view holds only rows whose name
			// matches.
			string filter = "Bezeichnung = '"+CorrectFindStringName(bezeichnung)+"'";
			DataView dV = new DataView(manager.dsKosimInventory.Pumpe,filter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
			// FindRows searches the view by its sort key, Bezeichnung. Any current row that
			// already has this name makes the result false, and an unused name gives true.
			if (dV.FindRows(bezeichnung).Length > 0)
                return false;
			return true;
		}

		/// <summary>
		/// Lesen der Datensätze aus dem angegebnen Stream
		/// </summary>
		/// <param name="csv">Der Csv-Stream</param>
		public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
			KosimInventory.PumpeRow row;
			// The Merge flag decides which DataSet receives the row. It must not change during one
			// call, because the same flag is checked again when the row is added.
			if (manager.Merge == false )
				row = manager.dsKosimInventory.Pumpe.NewPumpeRow();
			else
				row = manager.dsMerge.Pumpe.NewPumpeRow();
			// Sets defaults before the fields are read, so the row has a value in every column
			// even before each field is filled in.
			RowInit(ref row);
			// The reading order (id, pumpentyp, names, target, three sump values, switching
			// stages, control id, three flags, two helper values, coordinates, mNN) must match
			// Write(CSVWriter) exactly. Read starts at the id, so the leading marker that Write
			// puts in each line is not read by this method.
			row.id = csv.ReadInt32();
			row.pumpentyp = csv.ReadInt32();
			row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
			row.IDZiel = csv.ReadInt32(); 
			row.VolumenPumpensumpf = csv.ReadDouble(); 
			row.AnfangsvolumenPumpensumpf = csv.ReadDouble(); 
			row.SohlhoehePumpensumpf = csv.ReadDouble(); 
			row.AnzahlSchaltstufen = csv.ReadInt32(); 
			row.IDGesteuertDurch = csv.ReadInt32();  
			row.GesteuertDurch = csv.ReadBoolean();
			row.GanglinieZulauf = csv.ReadBoolean();
			row.GanglinieAblauf = csv.ReadBoolean();
			row.Hilf1 = csv.ReadDouble();  
			row.Hilf2 = csv.ReadDouble();  
			row.GKKRechts = csv.ReadDouble();  
			row.GKKHoch = csv.ReadDouble();
			row.mNN = csv.ReadDouble();  

			// The row is added only after all fields have been read, so a failing read leaves no
			// half-filled row in the table.
			if (manager.Merge == false )
				manager.dsKosimInventory.Pumpe.AddPumpeRow(row);
			else
				manager.dsMerge.Pumpe.AddPumpeRow(row);
		}

		/// <summary>
		/// Schreiben des INVENTORY-Abschnittes im CSV-Format
		/// </summary>
		/// <param name="Csv"></param>
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
			// The header line is written only on request, ahead of all data lines.
			if (withHeader)
				WriteHeader(ref manager, ref csv);

			// The localized marker is looked up once and then written at the start of every data
			// line.
			string kennung = manager.rm.GetString("CSVKennungPumpe");
			foreach(KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
			{
				// Each data line starts with the marker followed by the fields in the order
				// Read(CSVReader) expects, and NextLine ends it.
				csv.WriteString(kennung);
				csv.WriteInt32(row.id);
                csv.WriteInt32(row.pumpentyp); 
				csv.WriteString(row.Bezeichnung); 
                csv.WriteString(row.Beschreibung); 
                csv.WriteInt32(row.IDZiel);
                csv.WriteDouble(row.VolumenPumpensumpf);
                csv.WriteDouble(row.AnfangsvolumenPumpensumpf); 
				csv.WriteDouble(row.SohlhoehePumpensumpf); 
				csv.WriteInt32(row.AnzahlSchaltstufen); 
                csv.WriteInt32(row.IDGesteuertDurch);
                csv.WriteBoolean(row.GesteuertDurch); 
				csv.WriteBoolean(row.GanglinieZulauf); 
				csv.WriteBoolean(row.GanglinieAblauf); 
				csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.GKKRechts); 
				csv.WriteDouble(row.GKKHoch);  
				csv.WriteDouble(row.mNN); 
				csv.NextLine();
			}
		}

		/// <summary>
		/// Schreiben des Headers im CSV-Format
		/// </summary>
		/// <param name="Csv"></param>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			// The header needs a row only to ask each column for its type. RowInit gives every
			// column a value first, so each property can be read.
			KosimInventory.PumpeRow row = manager.dsKosimInventory.Pumpe.NewPumpeRow();
			RowInit(ref row);
			// The header line starts with the fixed text HEADER_Pumpe and has one entry per
			// column, in the same order as the data lines.
			csv.WriteString("HEADER_Pumpe");
			// Each entry is the localized column name, an underscore and the .NET type code name.
			// For example, if the resource for "id" is "id", the entry is "id_Int32"; a double
			// column gives "_Double" and a flag column gives "_Boolean".
			csv.WriteString(manager.rm.GetString("id")+"_"+row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("pumpentyp") + "_" + row.pumpentyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel")+"_"+row.IDZiel.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("VolumenPumpensumpf")+"_"+row.VolumenPumpensumpf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AnfangsvolumenPumpensumpf")+"_"+row.AnfangsvolumenPumpensumpf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("SohlhoehePumpensumpf")+"_"+row.SohlhoehePumpensumpf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("AnzahlSchaltstufen")+"_"+row.AnzahlSchaltstufen.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDGesteuertDurch")+"_"+row.IDGesteuertDurch.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GesteuertDurch")+"_"+row.GesteuertDurch.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieZulauf")+"_"+row.GanglinieZulauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieAblauf")+"_"+row.GanglinieAblauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf1")+"_"+row.Hilf1.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf2")+"_"+row.Hilf2.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GKKRechts")+"_"+row.GKKRechts.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GKKHoch")+"_"+row.GKKHoch.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("mNN")+"_"+row.mNN.GetTypeCode().ToString());
            csv.NextLine();
		}


		/// <summary>
		/// Lesen der Datensätze aus dem binären Format
		/// </summary>
		/// <param name="bin">Der binäre Stream</param>
		public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
		{
            KosimInventory.PumpeRow row;
            // Same target choice as the CSV reader: the merge DataSet when Merge is set, otherwise
            // the inventory.
            if (manager.Merge == false)
                row = manager.dsKosimInventory.Pumpe.NewPumpeRow();
            else
                row = manager.dsMerge.Pumpe.NewPumpeRow();
            RowInit(ref row);
            // Reads fields in the order Write(BINWriter) writes them, starting at the id. The
            // value that the writer puts before each row is not read here.
            row.id = bin.ReadInt32();
            row.pumpentyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            row.VolumenPumpensumpf = bin.ReadDouble();
            row.AnfangsvolumenPumpensumpf = bin.ReadDouble();
            row.SohlhoehePumpensumpf = bin.ReadDouble();
            row.AnzahlSchaltstufen = bin.ReadInt32();
            row.IDGesteuertDurch = bin.ReadInt32();
            row.GesteuertDurch = bin.ReadBoolean();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.Hilf1 = bin.ReadDouble();
            row.Hilf2 = bin.ReadDouble();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();

            // As in the CSV reader, the row is added only once every field has been read.
            if (manager.Merge == false)
                manager.dsKosimInventory.Pumpe.AddPumpeRow(row);
            else
                manager.dsMerge.Pumpe.AddPumpeRow(row);
		}

		/// <summary>
		/// Schreibe alle Daten im binären Format
		/// </summary>
		/// <param name="Bin">Binärstream</param>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
			foreach(KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
			{
				// Writes the constant 155 before each row's fields. The field order that follows
				// must match Read(BinaryReader).
				bin.Write(155);
				bin.Write(row.id); 
                bin.Write(row.pumpentyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.VolumenPumpensumpf);
                bin.Write(row.AnfangsvolumenPumpensumpf);
				bin.Write(row.SohlhoehePumpensumpf); 
				bin.Write(row.AnzahlSchaltstufen); 
                bin.Write(row.IDGesteuertDurch);
                bin.Write(row.GesteuertDurch);
				bin.Write(row.GanglinieZulauf); 
				bin.Write(row.GanglinieAblauf); 
				bin.Write(row.Hilf1); 
				bin.Write(row.Hilf2); 
				bin.Write(row.GKKRechts);
				bin.Write(row.GKKHoch);
				bin.Write(row.mNN);
			}
		}
		/// <summary>
		/// Lesen der Datensätze aus dem angegebnen XmlText-Stream
		/// </summary>
		/// <param name="tr">Der XmlText-Stream</param>
		public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
		{

			// The reader is expected to stand on the pump start element, because id and pumpentyp
			// are read as attributes of the current node.
			KosimInventory.PumpeRow row;
			if (manager.Merge == false )
				row = manager.dsKosimInventory.Pumpe.NewPumpeRow();
			else
				row = manager.dsMerge.Pumpe.NewPumpeRow();
			RowInit(ref row);
			// Attribute and element names come from the resource manager, so reading and writing
			// must use the same resources for the names to match.
			row.id =  XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            row.pumpentyp = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("pumpentyp"));
			// Walks the child nodes of the pump element. Elements with an unknown name fall
			// through the if chain without changing the row, leaving the RowInit default in place.
			while(tr.Read()) 
			{
				string xmlname = String.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case System.Xml.XmlNodeType.Element: // The node is an element.
						// Each known element name sets one field. Elements may appear in any
						// order, and a missing element keeps its default.
						if (tr.Name.CompareTo(manager.rm.GetString("Bezeichnung")) == 0)
							row.Bezeichnung = XMLHelper.getElementString(tr);
						else
                            if (tr.Name.CompareTo(manager.rm.GetString("Beschreibung")) == 0)
                                row.Beschreibung = XMLHelper.getElementString(tr);
                            else
						if (tr.Name.CompareTo(manager.rm.GetString("IDZiel")) == 0)
							row.IDZiel = XMLHelper.getElementInt32(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("VolumenPumpensumpf")) == 0)
							row.VolumenPumpensumpf = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("AnfangsvolumenPumpensumpf")) == 0)
							row.AnfangsvolumenPumpensumpf = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("SohlhoehePumpensumpf")) == 0)
							row.SohlhoehePumpensumpf = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("AnzahlSchaltstufen")) == 0)
							row.AnzahlSchaltstufen = XMLHelper.getElementInt32(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("IDGesteuertDurch")) == 0)
							row.IDGesteuertDurch = XMLHelper.getElementInt32(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("GesteuertDurch")) == 0)
							row.GesteuertDurch = XMLHelper.getElementBoolean(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("GanglinieZulauf")) == 0)
							row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("GanglinieAblauf")) == 0)
							row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("Hilf1")) == 0)
							row.Hilf1 = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("Hilf2")) == 0)
							row.Hilf2 = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("GKKRechts")) == 0)
							row.GKKRechts = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("GKKHoch")) == 0)
							row.GKKHoch = XMLHelper.getElementDouble(tr);
						else
						if (tr.Name.CompareTo(manager.rm.GetString("mNN")) == 0)
							row.mNN = XMLHelper.getElementDouble(tr);
						break;
					case System.Xml.XmlNodeType.EndElement: //Display the end of the element.
						// The row is added only at the closing pump element. If the stream ends
						// first, the loop finishes and the row is dropped.
						if (tr.Name.CompareTo(manager.rm.GetString("Pumpe")) == 0)
						{
							if (manager.Merge == false )
								manager.dsKosimInventory.Pumpe.AddPumpeRow(row);
							else
								manager.dsMerge.Pumpe.AddPumpeRow(row);
							// Returning here stops the reader just after this pump, so the caller
							// can go on with the next element.
							return;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Schreiben des INVENTORY-Abschnittes im XmlText-Format
		/// </summary>
		/// <param name="tw"></param>
		public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
		{
			foreach(KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
			{
				// Writes one element per row: id and pumpentyp as attributes, every other field as
				// a child element, matching what Read(XmlTextReader) looks for.
				tw.WriteStartElement(manager.rm.GetString("Pumpe"));
				tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteAttributeString(manager.rm.GetString("pumpentyp"), row.pumpentyp.ToString());
				tw.WriteElementString(manager.rm.GetString("Bezeichnung"), (row.Bezeichnung));
                tw.WriteElementString(manager.rm.GetString("Beschreibung"), (row.Beschreibung));
                tw.WriteElementString(manager.rm.GetString("IDZiel"), row.IDZiel.ToString()); 
				// Double values are formatted with manager.nf, while integers and flags use their
				// default ToString, so flags appear as "True" or "False".
				tw.WriteElementString(manager.rm.GetString("VolumenPumpensumpf"), (row.VolumenPumpensumpf.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("AnfangsvolumenPumpensumpf"), (row.AnfangsvolumenPumpensumpf.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("SohlhoehePumpensumpf"), (row.SohlhoehePumpensumpf.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("AnzahlSchaltstufen"), (row.AnzahlSchaltstufen.ToString())); 
				tw.WriteElementString(manager.rm.GetString("IDGesteuertDurch"), row.IDGesteuertDurch.ToString()); 
				// Boolean.ToString gives "True" or "False". The reader must accept these texts
				// when it reads the element back.
				tw.WriteElementString(manager.rm.GetString("GesteuertDurch"), row.GesteuertDurch.ToString()); 
				tw.WriteElementString(manager.rm.GetString("GanglinieZulauf"), row.GanglinieZulauf.ToString()); 
				tw.WriteElementString(manager.rm.GetString("GanglinieAblauf"), row.GanglinieAblauf.ToString()); 
				tw.WriteElementString(manager.rm.GetString("Hilf1"), (row.Hilf1.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("Hilf2"), (row.Hilf2.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("GKKRechts"), (row.GKKRechts.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("GKKHoch"), (row.GKKHoch.ToString(manager.nf)));
				tw.WriteElementString(manager.rm.GetString("mNN"), (row.mNN.ToString(manager.nf)));
				tw.WriteEndElement();
			}
		}
        /// <summary>
        /// Ermittelt die Anzahl der Elemente ohne Bildkoordinaten
        /// </summary>
        /// <returns></returns>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            // Counts rows whose two coordinates are both exactly 0. For example, a row at (0, 0)
            // is counted, while rows at (0, 5) or (3, 0) are not.
            int anz = 0;
            foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
            {
                // The non-short-circuit & evaluates both comparisons, and the result is the same
                // as with &&.
                if (row.GKKHoch == 0 & row.GKKRechts == 0)
                    anz += 1;
            }
            return anz;
        }
        /// <summary>
        /// Ermittelt die Liste der Elemnte ohne Bildkordinaten an Hand der
        /// verbundenen Nachfolger
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            // Only row ids are collected. The coordinates of the rows are not looked at in this
            // method.
            ArrayList arIDOuter = new ArrayList();
            foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
            {
                // A pump id is added when Transport.GetLinkedObjects returns an empty array for
                // it.
                if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
                    arIDOuter.Add(row.id);
            }
            return arIDOuter;
        }
        /// <summary>
        /// Transformiert die Gauß.K. in das Format des Bildschirmes
        /// </summary>
        /// <param name="id"></param>
        /// <param name="loc"></param>
        /// <param name="ebeneY"></param>
        /// <param name="ebeneX"></param>
        /// <param name="objectsize"></param>
        /// <param name="richtung"></param>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // Elevation data is stored with the location as it was passed in, before loc may be
            // moved below.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            KosimInventory.PumpeRow row = Pumpe.Get(ref manager, id);
            // Only a pump with a target moves loc, and only then can a following id be returned;
            // otherwise the result is 0 and loc stays unchanged.
            if (row != null && row.IDZiel != 0)
            {
                // Grid position times object size. For example, ebeneY 3, ebeneX 2 and objectsize
                // 40 give loc = (80, 120), and the caller sees this through the ref parameter.
                loc.Y = ebeneY * objectsize;
                loc.X = ebeneX * objectsize;
                // The pump's target is looked up as a transport row, and that row's own target is
                // returned, which lets the caller step on to the next element. If no such
                // transport row exists, the result is 0.
                KosimInventory.TransportRow rowTrans = Transport.Get(ref manager, row.IDZiel);
                if (rowTrans != null)
                    return rowTrans.IDZiel;
            }
            return 0;
        }
        /// <summary>
        /// Holt den kleinsten X-Wert aller Elemente in der Tabelle Pumpe im Koordinatensystem des Benutzers.
        /// </summary>
        /// <returns>minimaler X-Wert</returns>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // Seeds the minimum with the first row and then scans all rows. An empty table returns
            // -1.
            if (manager.dsKosimInventory.Pumpe.Rows.Count > 0)
            {
                double min = ((KosimInventory.PumpeRow)(manager.dsKosimInventory.Pumpe.Rows[0])).GKKRechts;
                foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
                {
                    if (row.GKKRechts < min)
                        min = row.GKKRechts;
                }
                return min;
            }
            else
                return -1;
        }
        /// <summary>
        /// Holt den kleinsten Y-Wert aller Elemente in der Tabelle Pumpe im Koordinatensystem des Benutzers.
        /// </summary>
        /// <returns>minimaler Y-Wert</returns>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            // Same scan as GetMinGKKRechts, applied to the north coordinate.
            if (manager.dsKosimInventory.Pumpe.Rows.Count > 0)
            {
                double min = ((KosimInventory.PumpeRow)(manager.dsKosimInventory.Pumpe.Rows[0])).GKKHoch;
                foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
                {
                    if (row.GKKHoch < min)
                        min = row.GKKHoch;
                }
                return min;
            }
            else
                return -1;
        }
        /// <summary>
        /// Holt den größten X-Wert aller Elemente in der Tabelle Pumpe im Koordinatensystem des Benutzers.
        /// </summary>
        /// <returns>Max X-Wert</returns>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            // Seeds the maximum with the first row; -1 is returned only when the table is empty.
            if (manager.dsKosimInventory.Pumpe.Rows.Count > 0)
            {
                double max = ((KosimInventory.PumpeRow)(manager.dsKosimInventory.Pumpe.Rows[0])).GKKRechts;
                foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
                {
                    if (row.GKKRechts > max)
                        max = row.GKKRechts;
                }
                return max;
            }
            else
                return -1;
        }
        /// <summary>
        /// Holt den größten Y-Wert aller Elemente in der Tabelle Pumpe im Koordinatensystem des Benutzers.
        /// </summary>
        /// <returns>Max Y-Wert</returns>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            // Same scan as GetMaxGKKRechts, applied to the north coordinate.
            if (manager.dsKosimInventory.Pumpe.Rows.Count > 0)
            {
                double max = ((KosimInventory.PumpeRow)(manager.dsKosimInventory.Pumpe.Rows[0])).GKKHoch;
                foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
                {
                    if (row.GKKHoch > max)
                        max = row.GKKHoch;
                }
                return max;
            }
            else
                return -1;
        }
        /// <summary>
        /// Transformiert die Gauß.K. in das Format des Bildschirmes
        /// </summary>
        /// <param name="faktor"></param>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            // Passes each row's coordinates, the scale factor and the given minimum values to
            // KosimSystemScreen.SetScreenKoordinates. The pump table itself is not changed.
            foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }
        /// <summary>
        /// Wandelt Daten nach Einlesen der Gitterdaten
        /// </summary>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Rows without a target (IDZiel 0) are skipped. For every other row, the target is
            // replaced by the value returned from the manager.
            foreach (KosimInventory.PumpeRow row in manager.dsKosimInventory.Pumpe.Rows)
            {
                if (row.IDZiel != 0)
                    row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
            }
        }

        #region Check
        /// <summary>
        /// The check fields are static, so the rules loaded by ReadCheck are shared by all callers
        /// until the next ReadCheck.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// The object caption and the rule objects below are read by the Check methods and by the
        /// ColumnChanging handler.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckDouble chVolumenPumpensumpf = new CheckDouble();
        public static CheckDouble chAnfangsvolumenPumpensumpf = new CheckDouble();
        public static CheckDouble chSohlhoehePumpensumpf = new CheckDouble();
        public static CheckDouble chAnzahlSchaltstufen = new CheckDouble();

        /// <summary>
        /// Reads the check rules for pumps, starting at the current node of the reader.
        /// </summary>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // The caption is read first and is later passed to every Check.Compare call as the
            // object label.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                string xmlname = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:	// The node is an element.
                        // Only elements named by the "Element" resource are looked at. Their typ
                        // attribute selects which rule object reads the remaining attributes.
                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            string typ = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
                            if (typ == InventoryManager.chrm.GetString("VolumenPumpensumpf"))
                                chVolumenPumpensumpf.GetAttribute(ref tr);
                            else
                            if (typ == InventoryManager.chrm.GetString("AnfangsvolumenPumpensumpf"))
                                chAnfangsvolumenPumpensumpf.GetAttribute(ref tr);
                            else
                            if (typ == InventoryManager.chrm.GetString("SohlhoehePumpensumpf"))
                                chSohlhoehePumpensumpf.GetAttribute(ref tr);
                            else
                            if (typ == InventoryManager.chrm.GetString("AnzahlSchaltstufen"))
                                chAnzahlSchaltstufen.GetAttribute(ref tr);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement: //Display the end of the element. 
                        // Returns at the first end element of any name, so rule elements must not
                        // contain nested child elements.
                        return;
                }
            }
        }
        /// <summary>
        /// Prüft für ALLE Elemente einer Klasse die zugehörigen Prüffelder.
        /// </summary>
        /// <param name="invent">Kosim Inventory</param>
        /// <returns>Anzahl der fehlerhaften Prüfungen</returns>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Adds up the results of the four value checks for each row. For example, two pumps
            // with one failed check each give 2.
            int anzahl = 0;
            foreach (KosimInventory.PumpeRow row in invent.Pumpe.Rows)
            {
                // Only the four numeric fields are checked per row; names are checked through
                // CheckBezeichnung.
                anzahl += CheckVolumenPumpensumpf(row.Bezeichnung.ToString(), row.VolumenPumpensumpf, ProtokollKind.DataSet);
                anzahl += CheckAnfangsvolumenPumpensumpf(row.Bezeichnung.ToString(), row.AnfangsvolumenPumpensumpf, ProtokollKind.DataSet);
                anzahl += CheckSohlhoehePumpensumpf(row.Bezeichnung.ToString(), row.SohlhoehePumpensumpf, ProtokollKind.DataSet);
                anzahl += CheckAnzahlSchaltstufen(row.Bezeichnung.ToString(), row.AnzahlSchaltstufen, ProtokollKind.DataSet);
            }
            return anzahl;
        }

        /// <summary>
        /// Checks a proposed name against the name rule and its uniqueness in the pump table,
        /// reporting through the given ProtokollKind.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // Takes the manager from the static InventoryManager.Manager, since this method is
            // called without one.
            InventoryManager manager = InventoryManager.Manager;
            // Uniqueness is tested with IsUnique, which treats any current row that has the
            // proposed name as a clash.
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Pumpe, elementbezeichnung);
            // The number returned by Check.CompareBezeichnung becomes the result of this method.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }
        /// <summary>
        /// Each value check passes the caption, the element name, the localized field name, the
        /// value and its rule to Check.Compare, and returns its result.
        /// </summary>
        public static int CheckVolumenPumpensumpf(string bezeichnung, double volumenPumpensumpf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("VolumenPumpensumpf"), volumenPumpensumpf, chVolumenPumpensumpf, pK);
        }
        public static int CheckAnfangsvolumenPumpensumpf(string bezeichnung, double anfangsvolumenPumpensumpf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AnfangsvolumenPumpensumpf"), anfangsvolumenPumpensumpf, chAnfangsvolumenPumpensumpf, pK);
        }
        public static int CheckSohlhoehePumpensumpf(string bezeichnung, double sohlhoehePumpensumpf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SohlhoehePumpensumpf"), sohlhoehePumpensumpf, chSohlhoehePumpensumpf, pK);
        }
        /// <summary>
        /// The switching-stage count is stored as an integer but is passed and compared as a
        /// double.
        /// </summary>
        public static int CheckAnzahlSchaltstufen(string bezeichnung, double anzahlSchaltstufen, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AnzahlSchaltstufen"), anzahlSchaltstufen, chAnzahlSchaltstufen, pK);
        }
        /// <summary>
        /// Subscribes Column_Changing to the pump table. Each call adds one more subscription, so
        /// calling it twice runs every check twice.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Pumpe.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Column_Changing);
        }
        /// <summary>
        /// Runs before a column value is committed and checks the proposed value, not the current
        /// one.
        /// </summary>
        private static void Column_Changing(Object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // The check info is reset on every column change, including changes to columns that
            // are not checked.
            Check.checkInfo.Init();
            string name = e.Column.ColumnName;
            // Only the name and the three sump values are checked here; every other column is
            // accepted without a check. The row's current name is passed as the label.
            if (name == "Bezeichnung")
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            else
                if (name == "VolumenPumpensumpf")
                    CheckVolumenPumpensumpf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                else
                    if (name == "AnfangsvolumenPumpensumpf")
                        CheckAnfangsvolumenPumpensumpf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    else
                        if (name == "SohlhoehePumpensumpf")
                            CheckSohlhoehePumpensumpf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
        }
        #endregion

        #region MergeData       
        /// <summary>
        /// Aktualisiert die Bindings nach Merge
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Liste der Objektbeziehungen durchsuchen
            var einzel = from c in myInventoryManager.dsKosimInventory.Pumpe
                          where (c.id == idObject)
                          select c;
            // The query matches the pump with this id in the inventory. Both of its links are
            // replaced by the value that CheckAndSetBinding returns.
            foreach(KosimInventory.PumpeRow row in einzel)
            {
                row.IDGesteuertDurch = myInventoryManager.CheckAndSetBinding(row.IDGesteuertDurch);
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }
        /// <summary>
        /// Überprüft alle Merge Daten auf ID bzw. Bezeichnung
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Works on the merge DataSet only; rows whose id is not yet known to KosimSystem keep
            // their id and name.
            foreach (KosimInventory.PumpeRow row in manager.dsMerge.Pumpe.Rows)
            {
                int newId = GetID(ref manager, row.Bezeichnung);
                // A clash is detected through the system table, not the pump table, so ids used by
                // other object types count as clashes too.
                if (KosimSystem.Exists(ref manager, row.id) == true)
                {
                    // The new id comes from KosimSystem.GetFreeID_Merge.
                    newId = KosimSystem.GetFreeID_Merge(ref manager);
                    // References must be rewritten while the old id is still known, which is why
                    // this call comes before the row id changes.
                    UpdateRefereces_Merge(ref manager, row.id, newId);
                    row.id = newId;
                    // The name is passed to the manager, and its result replaces the name of the
                    // renumbered row.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PUMPE, true);
                }
            }
        }
        /// <summary>
        /// Aktualisiert die ID-Verweise in allen Tabellen
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Passes the id change on to the transport, system and screen data, in that order.
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }
        /// <summary>
        /// Aktualisiert die ID-Verweise der Pumpe
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Liste der Data
            var einzel = from c in myInventoryManager.dsMerge.Pumpe select c;
            // Update FKeys
            foreach (KosimInventory.PumpeRow row in einzel)
            {
                // gesteuert_durch
                if (row.IDGesteuertDurch == idOld)
                    row.IDGesteuertDurch = idNew;
                // Ziel
                if (row.IDZiel == idOld)
                    row.IDZiel = idNew;
            }
        }
        /// <summary>
        /// Merge bereinigte Merge-Daten in das KOSim Inventory DataSet übernehmen
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Copies every merge row into the inventory with its id unchanged, so id clashes must
            // already be resolved, as CheckAndSet_Merge does.
            foreach (KosimInventory.PumpeRow row in manager.dsMerge.Pumpe.Rows)
            {
                KosimInventory.PumpeRow row_new = manager.dsKosimInventory.Pumpe.NewPumpeRow();
                // Values are copied column by column into a new row of the inventory table, which
                // has the same layout.
                row_new.ItemArray = row.ItemArray;
                // The pump row is added first; the system and screen entries for the same id are
                // then merged by their own classes.
                manager.dsKosimInventory.Pumpe.AddPumpeRow(row_new);
                // Systemdaten
                KosimSystem.ReadMergeInInventory(ref manager, row_new.id);
                // Bildschirmplatzierung
                KosimSystemScreen.ReadMergeInInventory(ref manager, row_new.id);
            }
        }
        #endregion
    }
}
