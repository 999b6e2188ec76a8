/*
 * Maintains the rain gauge rows of the inventory dataset: creating, deleting and looking them up,
 * copying them to and from CSV, binary and XML, checking them, and remapping their ids during a
 * merge. Every method is static and works on the InventoryManager passed in, or on
 * InventoryManager.Manager for the checks. The Read overloads build a row on dsKosimInventory, or
 * on dsMerge when manager.Merge is true, and add it to that same table. The check methods take
 * their captions and messages from three static fields that ReadCheck fills. CheckAndSet_Merge
 * uses GetIDByBezeichnung to move merged ids onto existing ones.
 */
using System;
using System.Text;
using System.Resources;
using System.Xml;
using System.Data;
using System.IO;
using System.Linq;

using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// All behaviour lives in static methods. The instance constructor does nothing, and the only
	/// state is the manager's datasets and the three static check fields at the end of the class.
	/// </summary>
	public class Regenschreiber : KosimObjekt
	{
		public Regenschreiber()
		{

		}

        #region public Methoden

        #region RowInit
        /// <summary>
        /// Gives every column a defined value before the caller overwrites some of them. Any column
        /// the caller does not set keeps this value, for example VorregenAnfang = 0 when an older
        /// binary file is read. Intervallbreite defaults to 5 and all other numbers to 0.
        /// </summary>
        private static void RowInit(ref KosimInventory.RegenschreiberRow row)
        {
            row.id = 0;
            row.regenformat = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Stationsname = "";
            row.Dateiname = "";
            row.Pfad = "";
            row.Intervallbreite = 5;
            row.VorregenAnfang = 0;
        }
        #endregion RowInit

        #region Exist
        /// <summary>
        /// Prüft, ob ein Regenschreiber mit der angegebenen id vorhanden ist
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">des gesuchten Regenschreibers</param>
        /// <returns>"true" wenn vorhanden</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true as soon as any row in the inventory table carries this id. The merge
            // table is not searched.
            return manager.dsKosimInventory.Regenschreiber.Where(c => c.id == id).Any();
        } // Exist
        #endregion Exist

        #region Create
        /// <summary>
        /// Neue Instanz anlegen
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="datenKind">Kosimdaten oder Standardeinstellungen</param>
        /// <returns>id der neuen Daten</returns>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
			// Stays 0 on the Vorbelegung path, so callers receive 0 for preset rows.
			int retId = 0;

			// The id comes from KosimSystem.Create, which registers the object first. The row is
			// then built with that id, after a screen entry is created for it.
			if (datenKind == DatenKind.Kosimdaten)
			{
				KosimSystem.Create(ref manager, Objekttyp.REGENSCHREIBER, out retId);
				KosimSystemScreen.Create(ref manager, retId);

				KosimInventory.RegenschreiberRow row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();

				// The preset row is used as a template only when there is exactly one. With zero
				// or several preset rows, the plain defaults from RowInit apply.
				if (manager.dsVorbelegung.Regenschreiber.Rows.Count == 1)
				{
					KosimInventory.RegenschreiberRow vblg_row = (KosimInventory.RegenschreiberRow)manager.dsVorbelegung.Regenschreiber.Rows[0];
					// Copies every column of the preset row, id and Bezeichnung included, so both
					// are overwritten right after.
					RowVorbelegung(ref row, ref vblg_row);
				}
				else
				{
					RowInit(ref row);
				}
				row.id = retId;
				// The label is the resource text "RS", a space, then the id. For id 7 the result
				// is that text followed by " 7".
				row.Bezeichnung = manager.rm.GetString("RS") + " " + retId.ToString();
				manager.dsKosimInventory.Regenschreiber.AddRegenschreiberRow(row);

				// Count is read after the add, so 1 means this is the first gauge. Only in uniform
				// rainfall mode does it become the simulation's rain gauge automatically.
				if (manager.dsKosimInventory.Regenschreiber.Count == 1
						&& Simulationsgrunddaten.Ueberregnung(ref manager) == UeberregnungKind.gleichmaessig)
				{
					Simulationsgrunddaten.SetIDRegen(ref manager, retId);
				}
			}

			// A preset row gets RowInit defaults and goes into dsVorbelegung. No system id is
			// registered, and its id stays 0.
			if (datenKind == DatenKind.Vorbelegung)
			{
				KosimInventory.RegenschreiberRow row = manager.dsVorbelegung.Regenschreiber.NewRegenschreiberRow();
				RowInit(ref row);
				manager.dsVorbelegung.Regenschreiber.AddRegenschreiberRow(row);
			}

			return retId;
		} // Create

        /// <summary>
        /// Erstellt anhand eines Stationsname sowie des Datenpfades
        /// einen Regenschreiber (beim Import von Kontilisten)
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="station"></param>
        /// <param name="pfad"></param>
        /// <returns></returns>
        public static int Create(ref InventoryManager manager, string station, string pfad)
        {
            // The import overload registers the id but creates no screen entry and ignores the
            // preset row. Bezeichnung and Stationsname are both set to the station name, and Pfad
            // to the given directory.
            int retId = 0;
            KosimSystem.Create(ref manager, Objekttyp.REGENSCHREIBER, out retId);

            KosimInventory.RegenschreiberRow row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();
            RowInit(ref row);
            row.id = retId;
            row.Bezeichnung = station;
            row.Stationsname = station;
            row.Pfad = pfad;
            manager.dsKosimInventory.Regenschreiber.AddRegenschreiberRow(row);

            return retId;
        } // Create
        #endregion Create

        #region Delete
        /// <summary>
        /// Instanz löschen
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">des zu löschenden Regenschreibers</param>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Zugehörigen Regenschreiber löschen:
            KosimInventory.RegenschreiberRow row = Get(ref manager, id);
            // A missing id is tolerated. The references in the other object types are cleared
            // either way.
            if (row != null)
                manager.dsKosimInventory.Regenschreiber.RemoveRegenschreiberRow(row);

            // idRegenschreiber auf NULL setzen:
            Gebiet.SetIDRegenNull(ref manager, id);
            Flaeche.SetIDRegenNull(ref manager, id);
            Einzeleinleiter.SetIDRegenNull(ref manager, id);
            Simulationsgrunddaten.SetIDRegenNull(ref manager, id);
        } // Delete

        #endregion Delete

        #region RowVorbelegung
        private static void RowVorbelegung(ref KosimInventory.RegenschreiberRow row, ref KosimInventory.RegenschreiberRow vblg_row)
        {
            // Assigning ItemArray copies the values of all columns in table order from the preset
            // row into the new row.
            row.ItemArray = vblg_row.ItemArray;
        } // RowVorbelegung
        #endregion RowVorbelegung

        #region Get
        /// <summary>
        /// liefert ein Row-Objekt
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">des zu lesenden Regenschreibers</param>
        /// <returns>Row-Objekt</returns>
        public static KosimInventory.RegenschreiberRow Get(ref InventoryManager manager, int id)
        {
            // A linear scan that returns the first row with this id, or null when none has it.
            // Callers must check for null before using the result.
            foreach (KosimInventory.RegenschreiberRow row in manager.dsKosimInventory.Regenschreiber.Rows)
            {
                if (row.id == id)
                    return (row);
            }
            return null;
        } // Get
        #endregion Get

        #region GetID
        /// <summary>
        /// Gibt id zur angegebenen Stationsname zurück.
        /// Wenn nicht vorhanden, dann wird „0“ zurückgegeben.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="station">Stationsname</param>
        /// <returns>ID</returns>
        public static int GetID(ref InventoryManager manager, string station)
        {
            // Compares Stationsname with C# string equality, which is exact and case sensitive. If
            // several gauges share a station name, the first in table order wins.
            var q = from rs in manager.dsKosimInventory.Regenschreiber
                    where rs.Stationsname == station
                    select new { rs.id };

            // Nichts gefunden (0 bedeutet “n.v.”):
            if (q.LongCount() <= 0)
                return 0;

            // First() runs the query a second time. The count check above guarantees a match
            // exists.
            return q.First().id;
        }

        /// <summary>
        /// Gibt id zur angegebenen Bezeichnung zurück.
        /// Wenn nicht vorhanden, dann wird „0“ zurückgegeben.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bezeichnung">Bezeichnung Regenschreiber</param>
        /// <returns>ID</returns>
        public static int GetIDByBezeichnung(ref InventoryManager manager, string bezeichnung)
        {
            // Works the same way as GetID but matches Bezeichnung. The merge uses it to find an
            // existing gauge with the same label.
            var q = from rs in manager.dsKosimInventory.Regenschreiber
                    where rs.Bezeichnung == bezeichnung
                    select new { rs.id };

            // Nichts gefunden (0 bedeutet “n.v.”):
            if (q.LongCount() <= 0)
                return 0;

            return q.First().id;
        }
        #endregion GetID

        #region GetBezeichnung
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The row filter selects by id. The row state flags leave deleted rows out of the view
            // and show modified rows with their current values.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Regenschreiber
                                      , filter
                                      , sort
                                      , DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);

            // Nichts gefunden (0 bedeutet “n.v.”):
            if (dv.Count == 0)
                return null;

            // Returns null, not an empty string, when no row matches. Callers must handle null.
            return (String)dv[0]["Bezeichnung"];
        } // GetBezeichnung
        #endregion GetBezeichnung

        #region GetStationsname
        public static string GetStationsname(ref InventoryManager manager, int id)
        {
            // Same lookup as GetBezeichnung, but it returns the Stationsname column and also
            // yields null when no row matches.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Regenschreiber
                                      , filter
                                      , sort
                                      , DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);

            // Nichts gefunden (0 bedeutet “n.v.”):
            if (dv.Count == 0)
                return null;


            return (String)dv[0]["Stationsname"];
        } // GetStationsname
        #endregion GetStationsname

        #region IsUnique
        /// <summary>
        /// Prüft ob eindeutig (ob nicht vorhanden)
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bezeichnung">der zu prüfenden Regenschreiber</param>
        /// <returns>"true" wenn eindeutig</returns>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The label is passed through CorrectFindStringName before it goes into the quoted
            // filter expression. The view is also sorted by Bezeichnung, so FindRows below can
            // search that sort key with the raw label.
            string filterX = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            DataView dv = new DataView(manager.dsKosimInventory.Regenschreiber, filterX, "Bezeichnung ASC", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);

            // Mit FindRows kann man auch etwas suchen was im Filter nicht vorkommen kann
            // und z.B. auch Umlaute:
            DataRowView[] row = dv.FindRows(bezeichnung);
            // Any hit, whether through the filter or through FindRows, makes the label not unique.
            if (row.Length != 0)
            {
                return (false);
            }
            return (true);
        } // IsUnique
        #endregion IsUnique

        #region csv-Übertragung
        #region Read lesen
        /// <summary>
        /// Eine Zeile aus csv-Datei lesen
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="csv">csv</param>
        public static void Read(ref InventoryManager manager,
                                ref CSVReader csv)
        {
            // The target dataset depends on manager.Merge. The same dataset receives the row at
            // the end, so the row never crosses tables.
            KosimInventory.RegenschreiberRow row;

            if (manager.Merge == false)
            {
                row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();
            }
            else
            {
                row = manager.dsMerge.Regenschreiber.NewRegenschreiberRow();
            }
            RowInit(ref row);

            // Fields are read in exactly the order Write emits them after its leading identifier
            // column: id, regenformat, four strings, Pfad, Intervallbreite, VorregenAnfang. Read
            // does not consume that identifier column itself.
            row.id = csv.ReadInt32();
            row.regenformat = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Stationsname = csv.ReadString();
            row.Dateiname = csv.ReadString();
            row.Pfad = csv.ReadString();
            row.Intervallbreite = csv.ReadInt32();
            // Unlike the binary reader, CSV reading always expects VorregenAnfang, with no version
            // gate.
            row.VorregenAnfang = csv.ReadDouble(); // ab 116a (eigene Xml-Versionsnr)

            if (manager.Merge == false)
            {
                manager.dsKosimInventory.Regenschreiber.AddRegenschreiberRow(row);
            }
            else
            {
                manager.dsMerge.Regenschreiber.AddRegenschreiberRow(row);
            }
        } // Read
        #endregion Read

        #region Write schreiben
        /// <summary>
        /// Regenschreibers als ';' getrennte Textzeilen schreiben
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="csv">csv-Dateityp</param>
        /// <param name="withHeader">Spaltenüberschriften schreiben</param>
        public static void Write(ref InventoryManager manager,
                                 ref CSVWriter csv,
                                 bool withHeader)
        {
            // With withHeader true, one header line comes before the data lines.
            if (withHeader == true)
            {
                WriteHeader(ref manager, ref csv);
            }

            // The resource text is written as the first column of every data line, so readers can
            // tell which table a line belongs to.
            string kennung = manager.rm.GetString("CSVKennungRegenschreiber");
            foreach (KosimInventory.RegenschreiberRow row in manager.dsKosimInventory.Regenschreiber.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.regenformat);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteString(row.Stationsname);
                csv.WriteString(row.Dateiname);
                csv.WriteString(row.Pfad);
                csv.WriteInt32(row.Intervallbreite);
                csv.WriteDouble(row.VorregenAnfang);
                csv.NextLine();
            }
        } // Write
        #endregion Write

        #region WriteHeader schreibt den Header in CSV-File
        /// <summary>
        /// Builds a defaulted row only to read the type codes of its values, and never adds it to
        /// the table. For example, id yields the resource text for "id" plus "_Int32", and
        /// Bezeichnung yields its text plus "_String".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, 
										ref CSVWriter csv)
		{
			KosimInventory.RegenschreiberRow row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();
			RowInit(ref row);

			// A fixed literal, not a resource string, marks the header line.
			csv.WriteString("HEADER_Regenschreiber");
			csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("regenformat") + "_" + row.regenformat.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Stationsname") + "_" + row.Stationsname.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Dateiname") + "_" + row.Dateiname.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Pfad") + "_" + row.Pfad.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Intervallbreite") + "_" + row.Intervallbreite.GetTypeCode().ToString());
			csv.NextLine();
		} // WriteHeader
		#endregion WriteHeader
        #endregion csv-Übertragung

        #region bin-Übertragung
        #region Read lesen
        /// <summary>
        /// Eine Zeile aus bin-Datei lesen
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="versionMinor">kleine Versionsnummer KosimDateiversion lesen</param>
        /// <param name="bin">csv</param>
		public static void Read(ref InventoryManager manager, 
								ref BinaryReader bin, 
								int versionMinor)
		{
			KosimInventory.RegenschreiberRow row;
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();
			}
			else
			{
				row = manager.dsMerge.Regenschreiber.NewRegenschreiberRow();
			}
			RowInit(ref row);

			// Reads in the same order the binary Write emits after its Objekttyp tag. Write emits
			// the tag itself, but this method does not read it.
			row.id = bin.ReadInt32();
			row.regenformat = bin.ReadInt32();
			row.Bezeichnung = bin.ReadString();
			row.Beschreibung = bin.ReadString();
			row.Stationsname = bin.ReadString();
			row.Dateiname = bin.ReadString();
			row.Pfad = bin.ReadString();
			row.Intervallbreite = bin.ReadInt32();
			// Files with a minor version below 4 stop after Intervallbreite. For versionMinor 3,
			// VorregenAnfang is not read and keeps the 0 from RowInit.
			if(versionMinor >= 4)
				row.VorregenAnfang = bin.ReadDouble(); // ab 116a (eigene Xml-Versionsnr)

			if (manager.Merge == false)
			{
				manager.dsKosimInventory.Regenschreiber.AddRegenschreiberRow(row);
			}
			else
			{
				manager.dsMerge.Regenschreiber.AddRegenschreiberRow(row);
			}
		} // Read
		#endregion Read

		#region Write schreiben
		/// <summary>
		/// Regenschreiber in BinaryWriter schreiben
		/// </summary>
		/// <param name="manager">InventoryManager</param>
		/// <param name="bin">BINWriter</param>
		public static void Write(ref InventoryManager manager,
								ref BINWriter bin)
		{
			// Each row begins with the Objekttyp.REGENSCHREIBER code as an int. VorregenAnfang is
			// always written, so the output matches the reader's layout for versionMinor 4 and
			// higher.
			foreach (KosimInventory.RegenschreiberRow row in manager.dsKosimInventory.Regenschreiber.Rows)
			{
				bin.Write((int)Objekttyp.REGENSCHREIBER);
				bin.Write(row.id);
				bin.Write(row.regenformat);
				bin.Write(row.Bezeichnung);
				bin.Write(row.Beschreibung);
				bin.Write(row.Stationsname);
				bin.Write(row.Dateiname);
				bin.Write(row.Pfad);
				bin.Write(row.Intervallbreite);
				bin.Write(row.VorregenAnfang); // ab 116a (eigene Xml-Versionsnr)
			}
		} // Write
		#endregion Write
		#endregion bin-Übertragung

		#region xml-Übertragung
		#region Read lesen
		/// <summary>
		/// Eine Zeile aus xml-Datei lesen
		/// </summary>
		/// <param name="manager">InventoryManager</param>
		/// <param name="tr">lesender xml-Filestream</param>
		public static void Read(ref InventoryManager manager,
								ref XmlTextReader tr)
		{
			KosimInventory.RegenschreiberRow row;

			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.Regenschreiber.NewRegenschreiberRow();
			}
			else
			{
				row = manager.dsMerge.Regenschreiber.NewRegenschreiberRow();
			}
			RowInit(ref row);

			// id and regenformat are attributes of the opening Regenschreiber tag. If regenformat
			// is missing or not a number, it keeps 0 from RowInit.
			row.id = XMLHelper.getAttributeInt32(tr, "id");
			int regenformat;
			if (int.TryParse(tr.GetAttribute("regenformat"), out regenformat))
				row.regenformat = regenformat;

			// Consumes child nodes until the closing Regenschreiber tag. The row is added only
			// there, so if the stream ends first, nothing is added.
			while (tr.Read())
			{
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:  // Tags mit öffnender spitzer Klammer
						// Element names not listed here are skipped without error. A regenformat
						// child element overrides the attribute value read above.
						if (tr.Name.CompareTo("regenformat") == 0)
							row.regenformat = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("Bezeichnung") == 0)
							row.Bezeichnung = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Beschreibung") == 0)
							row.Beschreibung = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Stationsname") == 0)
							row.Stationsname = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Dateiname") == 0)
							row.Dateiname = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Pfad") == 0)
							row.Pfad = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Intervallbreite") == 0)
							row.Intervallbreite = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("VorregenAnfang") == 0)
							row.VorregenAnfang = XMLHelper.getElementDouble(tr);
						break;
					// Closing tags of the child elements fall through. Only the closing tag named
					// Regenschreiber ends the method.
					case XmlNodeType.EndElement:  // Tag mit schließender spitzer Klammer
						if (tr.Name.CompareTo("Regenschreiber") == 0)
						{
							if (manager.Merge == false)
							{
								manager.dsKosimInventory.Regenschreiber.AddRegenschreiberRow(row);
							}
							else
							{
								manager.dsMerge.Regenschreiber.AddRegenschreiberRow(row);
							}
							return;
						}
						break;
				}
			}
		} // Read
		#endregion Read

		#region Write schreiben
		/// <summary>
		/// Array aller Regenschreiber speichern
		/// </summary>
		/// <param name="manager">InventoryManager</param>
		/// <param name="tw">XmlTextWriter</param>
		public static void Write(ref InventoryManager manager,
                                 ref XmlTextWriter tw)
        {
            // Writes one Regenschreiber element per row. id and regenformat go out as attributes,
            // matching what Read takes from attributes, and the remaining columns go out as child
            // elements.
            foreach (KosimInventory.RegenschreiberRow row in manager.dsKosimInventory.Regenschreiber.Rows)
            {
                tw.WriteStartElement("Regenschreiber");  //==========

                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("regenformat", row.regenformat.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("Stationsname", row.Stationsname);
                tw.WriteElementString("Dateiname", row.Dateiname);
                tw.WriteElementString("Pfad", row.Pfad);
                tw.WriteElementString("Intervallbreite", row.Intervallbreite.ToString());
                // VorregenAnfang is formatted with the manager's nf format provider, not the
                // current culture.
                tw.WriteElementString("VorregenAnfang", row.VorregenAnfang.ToString(manager.nf));

                tw.WriteEndElement();  //==========
            }
        } // Write
		#endregion Write
		#endregion xml-Übertragung

		#region Check
		#region Read lesen
		/// <summary>
		/// Fills the static check fields from check configuration XML. First the object caption is
		/// read, then Element nodes whose typ attribute is Pfad or Intervallbreite. These fields
		/// must be loaded before the check messages carry captions and texts.
		/// </summary>
		public static void ReadCheck(ref XmlTextReader tr)
		{
			chObjectCaption = Check.ReadObjectCaption(ref tr);

			while (tr.Read())
			{
				string name = string.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:  // Tags mit öffnender spitzer Klammer
                        // Elements with any other name, or with any other typ value, are ignored.
                        if (tr.Name.CompareTo("Element") == 0)  // element
                        {
                            string typ = tr.GetAttribute("typ");
                            if (typ == "Pfad")
                                chPfad.GetAttribute(ref tr);
                            else if (typ == "Intervallbreite")
                                chIntervallbreite.GetAttribute(ref tr);
                        }
						break;
					case XmlNodeType.EndElement:  // Tag mit schließender spitzer Klammer
						// Returns at the first closing tag of any name, so no nested end tags are
						// expected inside this block.
						return;
				}
			}
		} // ReadCheck
		#endregion Read

		#region CheckAllElement
		/// <summary>
		/// Runs the path check and the description check on every row of the given dataset and adds
		/// up the message counts they return. CheckPfad reads the simulation dates and the file
		/// name from InventoryManager.Manager, not from this dataset.
		/// </summary>
		public static int CheckAllElements(ref KosimInventory invent)
		{
			int meldTot = 0;
			foreach (KosimInventory.RegenschreiberRow row in invent.Regenschreiber.Rows)
			{
				meldTot += CheckPfad(row.Bezeichnung.ToString(), row.Pfad, row.Stationsname, ProtokollKind.DataSet);
                meldTot += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
			}
			return meldTot;
		} // CheckAllElements
		#endregion CheckAllElement

		#region CheckBeschreibung
		public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			InventoryManager manager = InventoryManager.Manager;
			CheckBeschreibung ch = new CheckBeschreibung(127);
			// Uses the caption that ReadCheck loaded. The gauge's Bezeichnung identifies the
			// object in the message.
			return Check.CheckBeschreibung(Regenschreiber.chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, ch, pK);
		}
		#endregion CheckBeschreibung

		#region CheckPfad
		/// <summary>
		/// Counts the years, from the simulation's start year to its end year inclusive, for which
		/// no rain file is found under the gauge's path. Each missing year raises one error
		/// message.
		/// </summary>
		public static int CheckPfad(string bezeichnung, string pfad, string stationsname, ProtokollKind pK)
        {
            int meldTot = 0;
            InventoryManager manager = InventoryManager.Manager;
            DateTime dtStart = Simulationsgrunddaten.Simulationsbeginn(ref manager);
            DateTime dtEnde = Simulationsgrunddaten.Simulationsende(ref manager);
            DateTime dt = dtStart;

            // Gültigen Genauen Pfad ermitteln:
            if (pfad.Length > 0 && !Path.IsPathRooted(pfad))
            {
                try
                {
                    // ggf relativ zur Simulation
                    if (manager.Filename.Length > 0)
                    {
                        pfad = Path.Combine(new FileInfo(manager.Filename).DirectoryName, pfad);
                        pfad = Path.GetFullPath(pfad);
                    }
                }
                catch (Exception) { pfad = ""; }
            }
            // Regendateien auf Existenz prüfen:
            while (dt.Year <= dtEnde.Year)
            {
                bool existier = false;
                // 5-stellige Stationsname v.a. für KOSTRA, verschiedene Jahresangaben ausprobieren:
                if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,4}n{2,2:00}.dat",
                                                              pfad, stationsname, dt.ToString("yy")));
                if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,4}n{2,4:0000}.dat",
                                                              pfad, stationsname, dt.ToString("yyyy")));
                if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,5}n{2,2:00}.dat",
                                                              pfad, stationsname, dt.ToString("yy")));
                if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,5}n{2,4:0000}.dat",
                                                              pfad, stationsname, dt.ToString("yyyy")));
                // ggf. mit letzter Ziffer der Stationsname nochmal testen:
                if (!existier && (stationsname.Length == 5))
                {
                    string stationsname4 = stationsname.Substring(0, 4);
                    if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,4}n{2,2:00}.dat",
                                                                  pfad, stationsname4, dt.ToString("yy")));
                    if (!existier) existier = CheckRegendateiName(String.Format(@"{0}\n{1,4}n{2,4:0000}.dat",
                                                                  pfad, stationsname4, dt.ToString("yyyy")));                    
                }
                // Gab es die Regendatei?
                if (!existier)
                {
                    // Regendatei existiert nicht
                    meldTot++;
                    // The message is keyed by the station name. It names the year and the resolved
                    // path.
                    string meldtext = String.Format(Properties.KosimCheck.RegenschreiberdateiFurJahrX1ImPfadX2NichtVorhanden,
                        dt.Year, pfad);
                    Check.CreateMeldung(Regenschreiber.chObjectCaption, stationsname, Properties.KosimCheck.Pfad, meldtext, Meldungstyp.Fehler, ProtokollKind.DataSet);
                }
                // Adding a year keeps the day and month. Only the Year part matters for the loop
                // and the file names.
                dt = dt.AddYears(1);
            }

            return meldTot;
        } // CheckPfad

        /// <summary>
        /// Any exception from FileInfo, for example for an invalid path, counts as a missing file,
        /// so the caller reports it instead of failing.
        /// </summary>
        private static bool CheckRegendateiName(string filename)
        {
            bool existier = false;
            try
            {
                FileInfo fi = new FileInfo(filename);
                if (fi.Exists) // true wenn vorhanden und nicht gelockt
                    existier = true;
            }
            catch (Exception) { }
            return existier;
        }
		#endregion CheckPfad

		#region CheckIntervallbreite
		/// <summary>
		/// Zeiteinheitenänderung für Regenschreiber prüfen
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung</param>
		/// <param name="intervallbreite">Intervallbreite</param>
		/// <param name="idZuPruefenderRegenschreiber">ID des aktuellen, also zuprüfenden Regenschreiber</param>
		/// <param name="pK">ProtokollKind</param>
		/// <returns>0=ok</returns>
		public static int CheckIntervallbreite(string bezeichnung, int intervallbreite, int idZuPruefenderRegenschreiber, ProtokollKind pK)
		{
			// Requires all gauges to share one interval width. The first other gauge whose width
			// differs from the proposed one produces a single message and ends the scan. Gauges 1
			// (5) and 2 (10), with 5 proposed for gauge 1, give one message; a single gauge never
			// does.
			int meldTot = 0;
			InventoryManager invent = InventoryManager.Manager;

			foreach (KosimInventory.RegenschreiberRow row in invent.dsKosimInventory.Regenschreiber)
			{
				// andere Regenschreiber mit abweichender Intervallbreite suchen
				if (idZuPruefenderRegenschreiber != row.id && row.Intervallbreite != intervallbreite)
				{
					// The configured message text is used as the format string, with no arguments.
					string meldtext = String.Format(chIntervallbreite.meldung);
					meldTot = Check.CreateMeldung(chObjectCaption, "", chIntervallbreite.caption, meldtext,
						Meldungstyp.Fehler, pK);
					return meldTot;
				}
			}
			return meldTot;

		} // CheckIntervallbreite

		#endregion CheckIntervallbreite
		#endregion Check

		#region ColumnChanging
		/// <summary>
		/// Each call adds one more subscription, so calling it twice runs the handler twice on each
		/// change.
		/// </summary>
		internal static void DataTableColumnChanging(ref InventoryManager manager)
		{
			manager.dsKosimInventory.Regenschreiber.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Column_Changing);
		} // ColumnChanging

		/// <summary>
		/// ColumnChanging fires before the value is stored. The interval check therefore compares
		/// ProposedValue, not the old value, against the other rows.
		/// </summary>
		private static void Column_Changing(Object sender, System.Data.DataColumnChangeEventArgs e)
		{
			// Resets the shared check info on every column change, whichever column changed.
			Check.checkInfo.Init();

			switch (e.Column.ColumnName)
			{
				case "Pfad":
					break;
				// The proposed value and the row's id are cast directly to int, so both must hold
				// integers.
				case "Intervallbreite":
					// Zeiteinheitenänderung für Regenschreiber prüfen
					CheckIntervallbreite(e.Row["Intervallbreite"].ToString(), (int)e.ProposedValue, (int)e.Row["id"],
						ProtokollKind.CheckInfo);
					break;
				default:
					break;
			}
		}
		#endregion ColumnChanging

        #region CheckAndSet_Merge für Merge

        /// <summary>
        /// Must run after the merge data has been read into dsMerge and before it is copied into
        /// the inventory. Otherwise references in the merged objects would still point at the ids
        /// from the merged file.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // ids in merge-daten prüfen
            foreach (KosimInventory.RegenschreiberRow row in manager.dsMerge.Regenschreiber.Rows)
            {
                // Merge matching goes through GetIDByBezeichnung, which compares the merged row's
                // Bezeichnung against Bezeichnung in the target table. A merged gauge is only
                // reused if its label equals an existing label. When nothing
                // matches, the references are remapped to 0 and the row keeps its old id.
                int idNew = GetIDByBezeichnung(ref manager, row.Bezeichnung);
                if (idNew > 0)
                {         
                    // Eintrag in Tabelle vorhanden
                    if (row.id != idNew)
                    {
                        // The references are remapped before the row's id changes, because they
                        // are found by the old id.
                        UpdateRefereces_Merge(ref manager, row.id, idNew);
                        row.id = idNew;
                    }
                }
                else
                {
                UpdateRefereces_Merge(ref manager, row.id, 0);
                }
            }
        } // CheckAndSet_Merge

        /// <summary>
        /// Rewrites references from idOld to idNew in five object types of the merge data. With
        /// idNew 0, those references end up pointing at no gauge.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
			Gebiet.UpdateID_Merge(ref manager, idOld, idNew);
			A117.UpdateID_Merge(ref manager, idOld, idNew);
			A128.UpdateID_Merge(ref manager, idOld, idNew);
			Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
			Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);
		} // UpdateRefereces_Merge
		#endregion CheckAndSet_Merge für Merge

		#endregion public Methoden

		/// <summary>
		/// Empty until ReadCheck runs. Every message from this class uses it as the object caption.
		/// </summary>
		public static string				chObjectCaption = "";
		/// <summary>
		/// Set by ReadCheck from the Element whose typ is Pfad.
		/// </summary>
		public static CheckString			chPfad = new CheckString();
		/// <summary>
		/// Set by ReadCheck from the Element whose typ is Intervallbreite. Its caption and message
		/// are used by CheckIntervallbreite.
		/// </summary>
		public static CheckString			chIntervallbreite = new CheckString();

	} // class Regenschreiber
} // namespace
