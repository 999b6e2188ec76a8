/*
 * Manages the activated sludge tank rows of the inventory data set through static methods that
 * take the shared InventoryManager by reference. New rows are created with default values and
 * linked to a plant id, and are found again by plant, id or name. The same fields are written and
 * read in the same order as CSV, binary and XML, and imports go either into the main data set or,
 * when manager.Merge is set, into the merge data set. In a merge, rows whose ids clash get new ids
 * and names and are then copied into the main data set. A column-changing handler runs the name
 * checks, using a caption that ReadCheck stores in a static field.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using System.Resources;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
	public class Belebungsbecken : KosimObjekt
	{
		public Belebungsbecken()
		{
		}
		#region FieldPubblic
		// Initialisierung für Check
		public static string chObjectCaption = "";
		/// <summary>
		/// Static check settings shared by every caller; chBezeichnung is passed to
		/// Check.CompareBezeichnung when a name is checked.
		/// </summary>
		public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chIDKlaeranlage = new CheckInt32();
        public static CheckInt32 chKAOrder = new CheckInt32();
        public static CheckDouble chMaxZuflussBelebungsbecken = new CheckDouble();
        public static CheckDouble chGrundflaecheBelebungsbecken = new CheckDouble();
        public static CheckDouble chMittlereHoeheBelebungsbecken = new CheckDouble();
        public static CheckDouble chErhoehungsfaktorWasser = new CheckDouble();
        public static CheckDouble chErhoehungsfaktorSchmutz = new CheckDouble();
        public static CheckDouble chArrheniuskonstanteHeterotrophe = new CheckDouble();
       
		#endregion

		#region KosimDatenverwaltung

		#region Create/Exist/Delete/Get/GetID

		/// <summary>System-Datenzeile mit Initialisierungswerten füllen </summary>
		/// <param name="row">gefüllte Datenzeile</param>
		private static void RowInit(ref KosimInventory.BelebungsbeckenRow row)
		{
			// Every column gets a value here so that the import methods, which start from this
			// row, have a default for each field; ArrheniuskonstanteHeterotrophe is the only one
			// not set to zero or empty.
			row.id = 0;
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDKlaeranlage = 0;
			row.KAOrder = 0;
			row.MaxZuflussBelebungsbecken = 0.0;
			row.GrundflaecheBelebungsbecken = 0.0;
			row.MittlereHoeheBelebungsbecken = 0.0;
            row.ErhoehungsfaktorWasser = 0.0;
            row.ErhoehungsfaktorSchmutz = 0.0; 
            row.ArrheniuskonstanteHeterotrophe = 1.072;
        }

		/// <summary>testet, ob die ID bereits existiert</summary>
		/// <param name="id"> ID</param>
		/// <returns> falls vorhanden, liefert true</returns>
		internal static bool Exist(ref InventoryManager manager, int id)
		{
			// Returns true on the first row with a matching id, so the Where filter is never run
			// to the end.
			foreach (Evdania.Kosim.Data.Inventory.KosimInventory.BelebungsbeckenRow row in manager.dsKosimInventory.Belebungsbecken.Where(c => c.id == id))
			{
				return true;
			}
			return false;
		}

		/// <summary>neue Zeile (Belebungsbecken) mit Initialisierungswerten erstellen</summary>
		/// <param name="datenKind">Art der Daten Terminblatt/Regulaer</param>
		public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
			int id = 0;
			// Only Kosimdaten creates a row; for any other kind no id is requested and 0 is
			// returned.
			if (datenKind == DatenKind.Kosimdaten)
			{
				KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.BELEBUNGSBECKEN, out id);
				KosimInventory.BelebungsbeckenRow row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
				RowInit(ref row);
				row.id = id;
				// The default name is the localized type name, a space and the new id, so id 7
				// gives that name followed by " 7".
				row.Bezeichnung = manager.rm.GetString("Belebungsbecken_Str") + " " + id.ToString();
				manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row);
			}
			return id;
		}
		/// <summary>neue Zeile mit Initialisierungswerten erstellen</summary>
		/// <param name="idKA">Referenz</param>
		/// <returns>id der neuen Zeile</returns>
		public static int Create(ref InventoryManager manager, int idKA)
		{
			int id = 0;
			// Unlike the other Create, this asks KosimSystem for the id with
			// TypVorschlagId.Regulaer and ties the row to the plant idKA.
			KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.BELEBUNGSBECKEN, out id, TypVorschlagId.Regulaer);
			KosimInventory.BelebungsbeckenRow row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
			RowInit(ref row);
			row.id = id;
			row.IDKlaeranlage = idKA;
			// The name is the plant's name followed by the localized type name.
			row.Bezeichnung = Klaeranlage.GetBezeichnung(ref manager, idKA) + " " + manager.rm.GetString("Belebungsbecken_Str");
			manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row);
			return id;
		}
		public static void Delete(ref InventoryManager manager, int idKA)
		{
			// The matches are copied into a list first, because deleting a row that was only added
			// removes it from the table, which would change the collection while it is being
			// enumerated.
			foreach (KosimInventory.BelebungsbeckenRow row in manager.dsKosimInventory.Belebungsbecken.Where(r => r.IDKlaeranlage == idKA).ToList())
			{
				row.Delete();
			}
		}

		private static void RowVorbelegung(ref KosimInventory.BelebungsbeckenRow row, ref KosimInventory.BelebungsbeckenRow vblg_row)
        {
            // Copies every column value from vblg_row, the id included, so afterwards both rows
            // have the same id.
            row.ItemArray = vblg_row.ItemArray;
        }

		/// <summary>Gibt die Belebungsbecken zur Klaeranlage zurueck</summary>
		/// <param name="idKA">Referenz</param>
        public static KosimInventory.BelebungsbeckenRow Get(ref InventoryManager manager, int idKA)
		{
			return Get(ref manager.dsKosimInventory, idKA);
		}

		/// <summary>Gibt die erste Zeile aus der Tabelle Belebungsbecken zur Klaeranlage zurueck</summary>
		/// <param name="idKA">Referenz</param>
		public static KosimInventory.BelebungsbeckenRow Get(ref KosimInventory dsKosimInventory, int idKA) 
		{
			// Returns the first tank of the plant, or null if the plant has none.
			return dsKosimInventory.Belebungsbecken.Where(r => r.IDKlaeranlage == idKA).FirstOrDefault();
		}

		/// <summary>Gibt die erste Zeile aus der Tabelle Belebungsbecken zurueck</summary>
		/// <returns>erste datarow </returns>     
		public static KosimInventory.BelebungsbeckenRow GetFirst(ref InventoryManager manager)
		{
			// Returns whatever row comes first in the table, or null if the table is empty.
			foreach (DataRow row in manager.dsKosimInventory.Belebungsbecken.Rows)
			{
				return (KosimInventory.BelebungsbeckenRow)row;
			}
			return null;
		}

		/// <summary>Gibt zur Bezeichnung die Id zurueck <summary>
		public static int GetID(ref InventoryManager manager, string bezeichnung)
		{
			// sucht zunaechst den Eintrag in der Tabelle Belebungsbecken heraus
			string Filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
			string Sortierung = "Bezeichnung";
			// CurrentRows leaves deleted rows out, so a deleted row's name is not found.
			DataView MyDataView = new DataView(manager.dsKosimInventory.Belebungsbecken, Filter, Sortierung, DataViewRowState.CurrentRows);
			if (MyDataView.Count == 0)
				return 0;
			return (int)MyDataView[0]["id"];
		}

		/// <summary>Gibt zur Id die Bezeichnung zurueck <summary>
		public static string GetBezeichnung(ref InventoryManager manager, int id)
		{
			// sucht zunaechst den Eintrag in der Tabelle Belebungsbecken heraus
			string Filter = "id = " + id.ToString();
			string Sortierung = "id";
			DataView MyDataView = new DataView(manager.dsKosimInventory.Belebungsbecken, Filter, Sortierung, DataViewRowState.CurrentRows);
			if (MyDataView.Count == 0)
				return null;
			return (string)MyDataView[0]["Bezeichnung"];
		}
		
		public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
		{
			// sucht zunaechst den Eintrag in der Tabelle Belebungsbecken heraus
			string Filter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
			// The view is sorted by Bezeichnung so that FindRows can search on that sort key.
			DataView MyDataView = new DataView(manager.dsKosimInventory.Belebungsbecken, Filter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
			// Any row already carrying the name makes it not unique.
			if (MyDataView.FindRows(bezeichnung).Length != 0)
				return false;
			return true;
		}
		/// <summary> Die Anzahl der Datensatze fuer Belebungsbecken </summary>
		public static int Count(ref InventoryManager manager)
		{
			return manager.dsKosimInventory.Belebungsbecken.Count;
		}
		#endregion
		#region ImportExport
		#region CSV
		/// <summary>CSV-Inport auslesen</summary>
		/// <param name="manager"> Inventory</param>
		/// <param name="csv"> csv -Datenquelle</param>
		public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
			KosimInventory.BelebungsbeckenRow row;
			// Merge decides which data set receives the imported row; the row is created from, and
			// added to, the same table.
			if (manager.Merge == false)
				row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
			else
				row = manager.dsMerge.Belebungsbecken.NewBelebungsbeckenRow();
			// Defaults come first, so a field the reader does not fill keeps its RowInit value.
			RowInit(ref row);
			
			// Reading starts at the id, so the type marker that Write puts first on each line is
			// not read here; the field order must match Write exactly.
			row.id = csv.ReadInt32();
			row.Bezeichnung = csv.ReadString();
			row.Beschreibung = csv.ReadString();
			row.IDKlaeranlage = csv.ReadInt32();
			row.KAOrder = csv.ReadInt32();
			row.MaxZuflussBelebungsbecken = csv.ReadDouble();
			row.GrundflaecheBelebungsbecken = csv.ReadDouble();
			row.MittlereHoeheBelebungsbecken = csv.ReadDouble();
            row.ErhoehungsfaktorWasser = csv.ReadDouble();
            row.ErhoehungsfaktorSchmutz = csv.ReadDouble(); 
            row.ArrheniuskonstanteHeterotrophe = csv.ReadDouble();
            if (manager.Merge == false)
				manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row);
			else
				manager.dsMerge.Belebungsbecken.AddBelebungsbeckenRow(row);
		}

		/// <summary>CSV-Export schreiben</summary>
		/// <param name="manager"> Inventory</param>
		/// <param name="csv"> csv -Exportquelle</param>
		/// <param name="withHeader"> wenn true Kopfzeile mit schreiben</param>
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
			if (withHeader == true)
				WriteHeader(ref manager, ref csv);

			// The localized type marker is written as the first cell of each line.
			string kennung = manager.rm.GetString("CSVKennungBelebungsbecken");
			foreach (KosimInventory.BelebungsbeckenRow row in manager.dsKosimInventory.Belebungsbecken.Rows)
			{
				csv.WriteString(kennung);
				csv.WriteInt32(row.id);
				csv.WriteString(row.Bezeichnung);
				csv.WriteString(row.Beschreibung);
				csv.WriteInt32(row.IDKlaeranlage);
				csv.WriteInt32(row.KAOrder);
				csv.WriteDouble(row.MaxZuflussBelebungsbecken);
				csv.WriteDouble(row.GrundflaecheBelebungsbecken);
				csv.WriteDouble(row.MittlereHoeheBelebungsbecken);
                csv.WriteDouble(row.ErhoehungsfaktorWasser);
                csv.WriteDouble(row.ErhoehungsfaktorSchmutz);
                csv.WriteDouble(row.ArrheniuskonstanteHeterotrophe);
                csv.NextLine();
			}
		}
		/// <summary>Kopfzeile mit _kurzberzeichnung schreiben</summary>
		/// <param name="manager"> Inventory</param>
		/// <param name="csv"> csv -Exportquelle</param>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			// A scratch row is only used to get the .NET type of each column; it is never added to
			// the table.
			KosimInventory.BelebungsbeckenRow row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
			RowInit(ref row);
			csv.WriteString("HEADER_Belebungsbecken");
			// Each header cell is the localized column name, an underscore and the type code name,
			// for example the id column gives its name followed by "_Int32" and the Bezeichnung
			// column one ending in "_String".
			csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDKlaeranlage") + "_" + row.IDKlaeranlage.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("KAOrder") + "_" + row.KAOrder.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("MaxZuflussBelebungsbecken") + "_" + row.MaxZuflussBelebungsbecken.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GrundflaecheBelebungsbecken") + "_" + row.GrundflaecheBelebungsbecken.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("MittlereHoeheBelebungsbecken") + "_" + row.MittlereHoeheBelebungsbecken.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ErhoehungsfaktorWasser") + "_" + row.ErhoehungsfaktorWasser.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ErhoehungsfaktorSchmutz") + "_" + row.ErhoehungsfaktorSchmutz.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ArrheniuskonstanteHeterotrophe") + "_" + row.ArrheniuskonstanteHeterotrophe.GetTypeCode().ToString());
            csv.NextLine();
		}
		#endregion
		#region BINARY
		/// <summary>BINARY-Inport auslesen</summary>
		public static void Read(ref InventoryManager manager, ref BinaryReader bin)
		{
			KosimInventory.BelebungsbeckenRow row;
			if (manager.Merge == false)
				row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
			else
				row = manager.dsMerge.Belebungsbecken.NewBelebungsbeckenRow();
			RowInit(ref row);
			
			// As with CSV, reading starts at the id and does not read the record marker; the order
			// and types must match the binary Write.
			row.id = bin.ReadInt32();
			row.Bezeichnung = bin.ReadString();
			row.Beschreibung = bin.ReadString();
			row.IDKlaeranlage = bin.ReadInt32();
			row.KAOrder = bin.ReadInt32();
			row.MaxZuflussBelebungsbecken = bin.ReadDouble();
			row.GrundflaecheBelebungsbecken = bin.ReadDouble();
			row.MittlereHoeheBelebungsbecken = bin.ReadDouble();
            row.ErhoehungsfaktorWasser = bin.ReadDouble();
            row.ErhoehungsfaktorSchmutz = bin.ReadDouble(); 
            row.ArrheniuskonstanteHeterotrophe = bin.ReadDouble();
            if (manager.Merge == false)
				manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row);
			else
				manager.dsMerge.Belebungsbecken.AddBelebungsbeckenRow(row);
		}
		/// <summary>BINARY-Export schreiben</summary>
		/// <param name="bin"> binaere Exportquelle</param>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
			foreach (KosimInventory.BelebungsbeckenRow row in manager.dsKosimInventory.Belebungsbecken.Rows)
			{
				// This marker byte is written before every record, ahead of the fields in the same
				// order that the binary Read expects.
				bin.Write(0xB8);
				bin.Write(row.id);
				bin.Write(row.Bezeichnung);
				bin.Write(row.Beschreibung);
				bin.Write(row.IDKlaeranlage);
				bin.Write(row.KAOrder);
				bin.Write(row.MaxZuflussBelebungsbecken);
				bin.Write(row.GrundflaecheBelebungsbecken);
				bin.Write(row.MittlereHoeheBelebungsbecken);
                bin.Write(row.ErhoehungsfaktorWasser);
                bin.Write(row.ErhoehungsfaktorSchmutz);
                bin.Write(row.ArrheniuskonstanteHeterotrophe);
            }
		}
		#endregion
		#region XMLImportExport
		/// <summary> XMLImport lesen <summary>
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
		{
			KosimInventory.BelebungsbeckenRow row;
			if (manager.Merge == false)
				row = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
			else
				row = manager.dsMerge.Belebungsbecken.NewBelebungsbeckenRow();
			RowInit(ref row);
			// The id comes from an attribute of the opening element and is read before the reader
			// moves on to the child elements.
			row.id = XMLHelper.getAttributeInt32(tr, "id");
			while (tr.Read())
			{
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						// Child elements are matched by exact name; elements with other names are
						// skipped, and fields that do not appear keep their RowInit defaults.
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
						if (tr.Name.CompareTo("IDKlaeranlage") == 0)
						{
							row.IDKlaeranlage = XMLHelper.getElementInt32(tr);
							continue;
						}
						if (tr.Name.CompareTo("KAOrder") == 0)
						{
							row.KAOrder = XMLHelper.getElementInt32(tr);
							continue;
						}
						if (tr.Name.CompareTo("MaxZuflussBelebungsbecken") == 0)
						{
							row.MaxZuflussBelebungsbecken = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("GrundflaecheBelebungsbecken") == 0)
						{
							row.GrundflaecheBelebungsbecken = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("MittlereHoeheBelebungsbecken") == 0)
						{
							row.MittlereHoeheBelebungsbecken = XMLHelper.getElementDouble(tr);
							continue;
						}
                        if (tr.Name.CompareTo("ErhoehungsfaktorWasser") == 0)
                        {
                            row.ErhoehungsfaktorWasser = XMLHelper.getElementDouble(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("ErhoehungsfaktorSchmutz") == 0)
                        {
                            row.ErhoehungsfaktorSchmutz = XMLHelper.getElementDouble(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("ArrheniuskonstanteHeterotrophe") == 0)
                        {
                            row.ArrheniuskonstanteHeterotrophe = XMLHelper.getElementDouble(tr);
                            continue;
                        }
						continue;
					case XmlNodeType.EndElement:
						// The row is added only when the closing Belebungsbecken tag is reached;
						// end tags of the child elements just continue the loop, and if the input
						// ends first no row is added.
						if (tr.Name.CompareTo("Belebungsbecken") == 0)
						{
							if (manager.Merge == false)
								manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row);
							else
								manager.dsMerge.Belebungsbecken.AddBelebungsbeckenRow(row);
							return;
						}
						continue;
				}
			}

		}
		/// <summary> XMLImport schreiben <summary>
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
		{
			foreach (KosimInventory.BelebungsbeckenRow row in manager.dsKosimInventory.Belebungsbecken.Rows)
			{
				tw.WriteStartElement("Belebungsbecken");
				// Ints use the default format, while doubles below use manager.nf so that the
				// decimal format is the same whatever culture the machine uses.
				tw.WriteAttributeString("id", row.id.ToString());
				tw.WriteElementString("Bezeichnung", row.Bezeichnung);
				tw.WriteElementString("Beschreibung", row.Beschreibung);
				tw.WriteElementString("IDKlaeranlage", row.IDKlaeranlage.ToString());
				tw.WriteElementString("KAOrder", row.KAOrder.ToString());
				tw.WriteElementString("MaxZuflussBelebungsbecken", row.MaxZuflussBelebungsbecken.ToString(manager.nf));
				tw.WriteElementString("GrundflaecheBelebungsbecken", row.GrundflaecheBelebungsbecken.ToString(manager.nf));
				tw.WriteElementString("MittlereHoeheBelebungsbecken", row.MittlereHoeheBelebungsbecken.ToString(manager.nf));
                tw.WriteElementString("ErhoehungsfaktorWasser", row.ErhoehungsfaktorWasser.ToString(manager.nf));
                tw.WriteElementString("ErhoehungsfaktorSchmutz", row.ErhoehungsfaktorSchmutz.ToString(manager.nf));
                tw.WriteElementString("ArrheniuskonstanteHeterotrophe", row.ArrheniuskonstanteHeterotrophe.ToString(manager.nf));
                tw.WriteEndElement();
			}
		}
		#endregion
		#endregion
		#region Ableitung
        /// <summary>
        /// Ermittelt das Volumen </summary>
        /// <param name="dsKosimInventory">dataSet</param>
        /// <param name="strBez">Bezeichnung der KA</param>
        /// <returns>Volumen der Inventory</returns>
        public static double GetVolumen(KosimInventory dsKosimInventory, string strBez)
        {
            // Stays 0 when nothing matches.
            double Volumen = 0;
            int idKA = 0;
            // If several plants carry this name, the id of the last match wins; with none, idKA
            // stays 0.
            DataRow[] rows = dsKosimInventory.Klaeranlage.Select("Bezeichnung = '" + (strBez ?? "").Replace("'", "''") + "'");
            foreach (DataRow row1 in rows)
            {
                KosimInventory.KlaeranlageRow myKlaeranlageRow = row1 as KosimInventory.KlaeranlageRow;
                idKA = myKlaeranlageRow.id;
            }
            rows = dsKosimInventory.Belebungsbecken.Select("IDKlaeranlage = '" + idKA.ToString() + "'");
            foreach (DataRow row1 in rows)
            {
                KosimInventory.BelebungsbeckenRow myRow = row1 as KosimInventory.BelebungsbeckenRow;
                if (myRow != null)
                {
                    // Volume is base area times mean height, for example 400 * 5 = 2000; the value
                    // is overwritten per row, so with several tanks the last one in the selection
                    // is returned.
                    Volumen = myRow.GrundflaecheBelebungsbecken * myRow.MittlereHoeheBelebungsbecken;
                }
            }
            return Volumen;
        }
		#endregion

		#region KosimCheck
		public static void ReadCheck(ref XmlTextReader tr)
		{
			// liest lediglich Captionzeile aus
			chObjectCaption = Check.ReadObjectCaption(ref tr);

			while (tr.Read())
			{
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
						{
							tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
						}
						break;


					// Reading stops at the first end element of any name.
					case XmlNodeType.EndElement:
						{
							return;
						}
				}
			}
		}

		/// <summary> durchlaeuft alle Elemente
		/// liefert Anzahl der Einzelinformationen</summary>
		public static int CheckAllElements(ref KosimInventory invent)
		{
			int infoCounter = 0;
			foreach (KosimInventory.BelebungsbeckenRow row in invent.Belebungsbecken.Rows)
			{

			}
			return infoCounter;
		}

		/// <summary> setzt alle Checks fuer dieses Objekt
		/// liefert Anzahl der Einzelinformationen in infoCounter</summary>
		public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			// Uses the shared InventoryManager.Manager instead of one passed in, because this is
			// reached from the column-changing event, which has no manager argument.
			InventoryManager manager = InventoryManager.Manager;
			// The uniqueness result is passed both to manager.CheckEindeutigkeit and, computed
			// again, to Check.CompareBezeichnung, whose return value is the number of single
			// pieces of information.
			manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Belebungsbecken, elementbezeichnung);
			return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"),
				elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
		}
		/// <summary>Ereignisbehandlung</summary>
		internal static void DataTableColumnChanging(ref InventoryManager manager)
		{
			// Has to be called once for a data set before the name check runs when Bezeichnung
			// changes.
			manager.dsKosimInventory.Belebungsbecken.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
		}
		/// <summary>Ereignisbehandlung</summary>
		private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
		{
			// Check info is reset at the start of each column change, before any check runs.
			Check.checkInfo.Init();
			
			if (e.Column.ColumnName == "Bezeichnung")
			{
				// ColumnChanging fires before the new value is stored, so the row still holds the
				// old name while ProposedValue carries the new one; IsUnique therefore runs
				// against the table as it was before the change.
				CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
			}
		}
		#endregion

		#region Merge
		/// <summary>testet Id auf Unikat und ob bereits vorhanden </summary>
		internal static void CheckAndSet_Merge(ref InventoryManager manager)
		{
			foreach (KosimInventory.BelebungsbeckenRow row in manager.dsMerge.Belebungsbecken.Rows)
			{
				int idBez = GetID(ref manager, row.Bezeichnung);
				// Only ids already known to KosimSystem are changed; all other merged rows keep
				// their id and name.
				if (KosimSystem.Exists(ref manager, row.id))
				{
					int newId = KosimSystem.GetFreeID_Merge(ref manager);
					// References are moved while the row still has its old id, so the old value is
					// still known when the id is replaced.
					UpdateRefereces_Merge(ref manager, row.id, newId);
					row.id = newId;
					// Rows that got a new id are also renamed through
					// CheckAndSetBezeichnung_Merge.
					row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.BELEBUNGSBECKEN, true);
				}
			}
		}
		/// <summary>Referenzen updaten</summary>
		private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
		}
		/// <summary>ID hat sich geändert z.B. von 2 auf 3</summary>
		internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
		{
			// Called when a plant's id changes during a merge, for example from 2 to 3, so that
			// merged tanks still point at the plant's new id.
			foreach (KosimInventory.BelebungsbeckenRow row in myInventoryManager.dsMerge.Belebungsbecken.Rows)
				if (row.IDKlaeranlage == idOld)
					row.IDKlaeranlage = idNew;
		}
		internal static void ReadMergeInInventory(ref InventoryManager manager)
		{
            foreach (KosimInventory.BelebungsbeckenRow row in manager.dsMerge.Belebungsbecken.Rows)
			{
				KosimInventory.BelebungsbeckenRow row2 = manager.dsKosimInventory.Belebungsbecken.NewBelebungsbeckenRow();
				// The values, the id included, are copied into a new row of the main data set,
				// since a row belongs to a single table.
				row2.ItemArray = row.ItemArray;
				manager.dsKosimInventory.Belebungsbecken.AddBelebungsbeckenRow(row2);
				// The system and screen entries for the same id are merged too, after the tank row
				// itself has been added.
				KosimSystem.ReadMergeInInventory(ref manager, row2.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, row2.id);
            }
		}

		#endregion
		#endregion
	}
}
