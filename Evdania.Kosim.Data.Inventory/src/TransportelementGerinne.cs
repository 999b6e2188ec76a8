/*
 * Manages the rows of the TransportelementGerinne table in the inventory DataSet held by
 * InventoryManager. It creates rows together with their base records in KosimSystem and
 * KosimSystemScreen, finds them by id or Bezeichnung, deletes them, and moves them to and from
 * CSV, a binary stream and XML. Each Read builds exactly one row and adds it to dsKosimInventory,
 * or to dsMerge when manager.Merge is set. Merged rows have their IDTransportelement remapped
 * through UpdateID_Merge and are then copied into the inventory by ReadMergeInInventory. RowInit,
 * every reader and every writer share one column order, from id through Js, and these must stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections;
using System.Data;

 

using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Apart from the empty constructor, every member is static and works on the tables of the
    /// InventoryManager passed in, so an instance carries no row data.
    /// </summary>
    public class TransportelementGerinne : KosimObjekt
    {
    	#region Initialisierung

        public TransportelementGerinne()
		{
				
		}        
        
        /// <summary>
        /// Every typed column is set to zero so that a new row holds no DBNull; reading a typed
        /// column that holds DBNull throws. Callers then overwrite the fields they know: Create
        /// sets only id, and the readers set all of them.
        /// </summary>
        private static void RowInit(ref KosimInventory.TransportelementGerinneRow row)
        {
            row.id								= 0;
            row.IDTransportelement				= 0;
            row.Vorland							= 0;
            row.Wasserstand						= 0d;
            row.BreiteLinks						= 0d;
            row.KstLinks						= 0d;
            row.BreiteRechts					= 0d;
            row.KstRechts						= 0d;
            row.Js								= 0d;
        }        
        
        #endregion
        #region Einzelzugriff


        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // This is a linear scan over all rows in the table, with no key lookup.
            IEnumerable<KosimInventory.TransportelementGerinneRow> query = from c
                                 in manager.dsKosimInventory.TransportelementGerinne
                                                                           where c.id == id
                                                                           select c;

            // The loop returns true on the first matching row and falls through to false when the
            // query yields nothing.
            foreach (KosimInventory.TransportelementGerinneRow row in query)
            {
                return true;
            }
            
            return false;
        }        
               

        /// <summary>
        /// Ein Element anlegen
        /// </summary>
        /// <remarks>legt Datensätze in der Datenbank an, ersetzt new</remarks>
        /// <returns>id des neuen Datensatzes</returns>
        public static Int32 Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 for any datenKind other than Kosimdaten, so in that case no records are
            // created and the caller gets 0 back.
            Int32 newID = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                // Datensätze in Basisklassen anlegen
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.TRANSPORTELEMENTGERINNE, out newID);
                // The id produced by KosimSystem.Create is reused for the screen record and for
                // this table's row, so all three records share one id.
                KosimSystemScreen.Create(ref manager, newID);

                // Datensatz TransportelementGerinne in der Datenbank anlegen und vorinitialisieren
                KosimInventory.TransportelementGerinneRow pTransportelementGerinneRow = manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow();
                RowInit(ref pTransportelementGerinneRow);
                // This must come after RowInit, because RowInit resets id to 0.
                pTransportelementGerinneRow.id = newID;
                manager.dsKosimInventory.TransportelementGerinne.AddTransportelementGerinneRow(pTransportelementGerinneRow);
            }

            return newID;
        }
        
        /// <summary>
        /// Ein Element löschen
        /// </summary>
        /// <remarks>löscht Datensätze zum Element in der Datenbank</remarks>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Only this table's row is removed. An id that is not present is ignored without
            // error.
            KosimInventory.TransportelementGerinneRow row = TransportelementGerinne.Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.TransportelementGerinne.RemoveTransportelementGerinneRow(row);
            }
        }
        
        /// <summary>
        /// Objekt vorbelegen 
        /// </summary>
        /// <remarks>Datensätze des vorgegebenen Datensatzes werden übernommen</remarks>
        private static void RowVorbelegung(ref KosimInventory.TransportelementGerinneRow row, ref KosimInventory.TransportelementGerinneRow vblg_row)
        {
            // Every column is copied, id included, so the target row takes on the source row's id
            // unless the caller changes it afterwards.
            row.ItemArray = vblg_row.ItemArray;
        }
        
        /// <summary>
        /// Datensatz anhand id suchen
        /// </summary>
        /// <remarks>optimierungsfähig</remarks>
        /// <returns>Datensatz oder null</returns>
        public static KosimInventory.TransportelementGerinneRow Get(ref InventoryManager manager, int id)
        {
            // Walks all rows in table order and returns the first one with the id, so the cost
            // grows with the table size.
            foreach (KosimInventory.TransportelementGerinneRow row in manager.dsKosimInventory.TransportelementGerinne.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }

            return null;
        }

		/// <summary>
		/// Ersten Datensatz lesen
		/// </summary>
		/// <remarks>ersetzt MoveFirst</remarks>
		/// <returns>erster Datensatz oder null</returns>
		public static KosimInventory.TransportelementGerinneRow GetFirst(ref InventoryManager manager)
		{
			// Returns the first row in table order, or null when the table is empty.
			foreach (KosimInventory.TransportelementGerinneRow row in manager.dsKosimInventory.TransportelementGerinne.Rows)
			{
				return row;
			}

		    return null;
		}        
        
        /// <summary>
        /// id anhand Bezeichnung suchen
        /// </summary>
        /// <remarks>optimierungsfähig</remarks>
        /// <returns>id; 0 wenn nicht gefunden</returns>
        public static Int32 GetID(ref InventoryManager manager, String bezeichnung)
        {
            // Single quotes are doubled so that the name stays one string literal in the DataView
            // filter expression; for example A'B becomes 'A''B'. A null name is searched as the
            // empty string.
            String strRowFilter = "Bezeichnung = '" + (bezeichnung ?? String.Empty).Replace("'", "''") + "'";
            String strSort = "Bezeichnung";
            // CurrentRows leaves out rows marked as deleted, so a removed name is not found.
            System.Data.DataView pView = new DataView(manager.dsKosimInventory.TransportelementGerinne, strRowFilter, strSort, DataViewRowState.CurrentRows);

            if (pView.Count == 0) { return 0; }

            // With several rows of the same name, the id of the first row in the view is returned.
            return (int)pView[0]["id"];
        }
       
        /// <summary>
        /// Bezeichnung anhand id suchen
        /// </summary>
        /// <remarks>optimierungsfähig</remarks>
        /// <returns>Bezeichnung; null wenn nicht gefunden</returns>
        public static String GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The id is numeric, so it is put into the filter expression without quotes.
            String strRowFilter = "id = " + id.ToString();
            String strSort = "id";
            System.Data.DataView pView = new DataView(manager.dsKosimInventory.TransportelementGerinne, strRowFilter, strSort, DataViewRowState.CurrentRows);

            // Returns null when no current row has this id.
            if (pView.Count == 0) { return null; }

            return (string)pView[0]["Bezeichnung"];
        }
        
                
        /// <summary>
        /// Einmaligkeit der Bezeichnung prüfen 
        /// </summary>
        /// <remarks>Zuerst lesen, dann prüfen</remarks>
        /// <returns>true wenn einmalig</returns>
        public static bool IsUnique(ref InventoryManager manager, String bezeichnung)
        {
            // The row filter first narrows the view to the given name. FindRows then searches that
            // filtered view on its sort key, Bezeichnung.
            String strRowFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";

            System.Data.DataView pView = new DataView(manager.dsKosimInventory.TransportelementGerinne, strRowFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
            Object[] objs = pView.FindRows(bezeichnung);

            // An empty result means that no current row carries the name, which counts as unique.
            if (objs.Length == 0)
            {
				return true;
            }
            else
            {
				return false;
            }
        }
        
               
        /// <summary>
        /// Anzahl der TransportelementGerinne-Elemente
        /// </summary>
        /// <remarks>ersatz RecordCount</remarks>
        /// <returns>Anzahl TransportelementGerinne-Elemente</returns>
        public static Int32 Count(ref InventoryManager manager)
        {
            // Counts the entries in the table's row collection.
            return manager.dsKosimInventory.TransportelementGerinne.Count;
        }
              
    	#endregion
    	#region IO

    	#region CSV    
    	
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
			KosimInventory.TransportelementGerinneRow row;

			// The row must be created by the same table it is later added to, which is why the
			// Merge choice here is repeated when the row is added.
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow(); 
			}
			else
			{
				row = manager.dsMerge.TransportelementGerinne.NewTransportelementGerinneRow(); 
			}
			RowInit(ref row);
			
			// Values are read in the order that Write emits them after its leading identifier
			// string. The caller must already have consumed that identifier.
			row.id								= csv.ReadInt32();
			row.IDTransportelement				= csv.ReadInt32();
			row.Vorland							= csv.ReadInt32();
			row.Wasserstand						= csv.ReadDouble();
			row.BreiteLinks						= csv.ReadDouble();
			row.KstLinks						= csv.ReadDouble();
			row.BreiteRechts					= csv.ReadDouble();
			row.KstRechts						= csv.ReadDouble();
			row.Js								= csv.ReadDouble();


			
			if (manager.Merge == false)
			{
				manager.dsKosimInventory.TransportelementGerinne.AddTransportelementGerinneRow(row);
			}
			else
			{
				manager.dsMerge.TransportelementGerinne.AddTransportelementGerinneRow(row);
			}
		}

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line, when asked for, comes before all data lines.
            if (withHeader == true)
            {
                WriteHeader(ref manager, ref csv);
            }

            // Looked up once and written at the start of every data line, so a reader can tell
            // which table the line belongs to.
            String kennung = manager.rm.GetString("CSVKennungTransportelementGerinne");

            foreach (KosimInventory.TransportelementGerinneRow row in manager.dsKosimInventory.TransportelementGerinne.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDTransportelement);
                csv.WriteInt32(row.Vorland);
                csv.WriteDouble(row.Wasserstand);
                csv.WriteDouble(row.BreiteLinks);
                csv.WriteDouble(row.KstLinks);
                csv.WriteDouble(row.BreiteRechts);
                csv.WriteDouble(row.KstRechts);
                csv.WriteDouble(row.Js);
                csv.NextLine();
            }
        }
		
		/// <summary>
		/// Writes one line of column labels, each made of the resource string for the column, an
		/// underscore and the value's type code; id gives its label followed by _Int32, and
		/// Wasserstand its label followed by _Double. The temporary row only supplies typed values
		/// to ask for a type code and is never added to the table.
		/// </summary>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			// merke: schreibt nur rudimentäre Information zum Header

			KosimInventory.TransportelementGerinneRow row = manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow();
			// Without this, the typed getters below would throw on the new row's DBNull values.
			RowInit(ref row);
			
			csv.WriteString("HEADER_TransportelementGerinne");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTransportelement") + "_" + row.IDTransportelement.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Vorland") + "_" + row.Vorland.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Wasserstand") + "_" + row.Wasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BreiteLinks") + "_" + row.BreiteLinks.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KstLinks") + "_" + row.KstLinks.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BreiteRechts") + "_" + row.BreiteRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KstRechts") + "_" + row.KstRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Js") + "_" + row.Js.GetTypeCode().ToString());
			csv.NextLine();
		}

    	#endregion

    	#region BINx
    
        /// <summary>
        /// Fields come in the order that the binary Write emits them after its leading type code,
        /// which the caller must already have read. Each record is 3 Int32 of 4 bytes and 6 Double
        /// of 8 bytes, 60 bytes in all, or 64 with the type code.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
		{
			KosimInventory.TransportelementGerinneRow row;
			
			// Chooses the target DataSet in the same way as the CSV reader.
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow(); 
			}
			else
			{
				row = manager.dsMerge.TransportelementGerinne.NewTransportelementGerinneRow(); 
			}
			RowInit(ref row);
			
			row.id								= bin.ReadInt32();
			row.IDTransportelement				= bin.ReadInt32();
			row.Vorland							= bin.ReadInt32();
			row.Wasserstand						= bin.ReadDouble();
			row.BreiteLinks						= bin.ReadDouble();
			row.KstLinks						= bin.ReadDouble();
			row.BreiteRechts					= bin.ReadDouble();
			row.KstRechts						= bin.ReadDouble();
			row.Js								= bin.ReadDouble();


			if (manager.Merge == false)
			{
				manager.dsKosimInventory.TransportelementGerinne.AddTransportelementGerinneRow(row);
			}
			else
			{
				manager.dsMerge.TransportelementGerinne.AddTransportelementGerinneRow(row);
			}
		}

        /// <summary>
        /// No header is written. Each row starts with the Int32 value of
        /// Objekttyp.TRANSPORTELEMENTGERINNE so that a reader can route the record to this class.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.TransportelementGerinneRow row in manager.dsKosimInventory.TransportelementGerinne.Rows)
			{
				bin.Write((int)Objekttyp.TRANSPORTELEMENTGERINNE);

				bin.Write(row.id);
				bin.Write(row.IDTransportelement);
				bin.Write(row.Vorland);
				bin.Write(row.Wasserstand);
				bin.Write(row.BreiteLinks);
				bin.Write(row.KstLinks);
				bin.Write(row.BreiteRechts);
				bin.Write(row.KstRechts);
				bin.Write(row.Js);
			}
        }
    
    	#endregion
    
    	#region XML

        /// <summary>
        /// Expects the reader to be on this record's start element, whose id attribute is read
        /// there. It then walks the children until the matching end tag adds the row and returns.
        /// If the stream ends before that end tag, the row is never added.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
			KosimInventory.TransportelementGerinneRow row;
			
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow();
			}
			else
			{
				row = manager.dsMerge.TransportelementGerinne.NewTransportelementGerinneRow();
			}
			RowInit(ref row);
			
			// This must run before tr.Read() moves the reader off the start element that carries
			// the attribute.
			row.id								= XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));

			while (tr.Read())
			{
				string NAME = string.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						{
                            // Element names come from the resource manager, so they must match the
                            // names Write used. Elements with any other name are skipped, and the
                            // row keeps RowInit's zero for any field that is absent.
                            if (tr.Name.CompareTo(manager.rm.GetString("IDTransportelement")) == 0)
                            {
                                row.IDTransportelement = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("Vorland")) == 0)
                            {
                                row.Vorland = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("Wasserstand")) == 0)
                            {
                                row.Wasserstand = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("BreiteLinks")) == 0)
                            {
                                row.BreiteLinks = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("KstLinks")) == 0)
                            {
                                row.KstLinks = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("BreiteRechts")) == 0)
                            {
                                row.BreiteRechts = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("KstRechts")) == 0)
                            {
                                row.KstRechts = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("Js")) == 0)
                            {
                                row.Js = XMLHelper.getElementDouble(tr);
                            }
						}
						break;
					// End tags of child elements have other names and fall through. Only the end
					// tag named TransportelementGerinne in the resources finishes the record.
					case XmlNodeType.EndElement:
					    {
                            if (tr.Name.CompareTo(manager.rm.GetString("TransportelementGerinne")) == 0)
					        {
					            if (manager.Merge == false)
					            {
					                manager.dsKosimInventory.TransportelementGerinne.
					                    AddTransportelementGerinneRow(row);
					            }
					            else
					            {
					                manager.dsMerge.TransportelementGerinne.
					                    AddTransportelementGerinneRow(row);
					            }
					            // Returning here leaves the reader on this record's end tag, so
					            // the caller can continue with whatever follows.
					            return;
					        }
					    } break;
				}
			}	    	
        }
        
        /// <summary>
        /// Writes one element per row, with id as an attribute and the other columns as child
        /// elements. Doubles are formatted with manager.nf, and the integers with their default
        /// ToString.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.TransportelementGerinneRow row in manager.dsKosimInventory.TransportelementGerinne.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("TransportelementGerinne"));

                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());

                tw.WriteElementString(manager.rm.GetString("IDTransportelement"), row.IDTransportelement.ToString());
                tw.WriteElementString(manager.rm.GetString("Vorland"), row.Vorland.ToString());
                tw.WriteElementString(manager.rm.GetString("Wasserstand"), row.Wasserstand.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("BreiteLinks"), row.BreiteLinks.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("KstLinks"), row.KstLinks.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("BreiteRechts"), row.BreiteRechts.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("KstRechts"), row.KstRechts.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Js"), row.Js.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        
        #endregion
        
        #endregion

        #region Pflegeprogramm
        #region Plausibilitätsprüfungen

		/// <summary>
		/// Set by ReadCheck and passed to Check.CompareBezeichnung as the object caption for check
		/// messages.
		/// </summary>
		public static string chObjectCaption = "";
        
        /// <summary>
        /// One check setting per column. These are static, so every caller shares them.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chIDTransportelement = new CheckInt32();
        public static CheckInt32 chVorland = new CheckInt32();
        public static CheckDouble chWasserstand = new CheckDouble();
        public static CheckDouble chBreiteLinks = new CheckDouble();
        public static CheckDouble chKstLinks = new CheckDouble();
        public static CheckDouble chBreiteRechts = new CheckDouble();
        public static CheckDouble chKstRechts = new CheckDouble();
        public static CheckDouble chJs = new CheckDouble();
        
        /// <summary>
        /// Plausibilität beim Einlesen prüfen; alle Elemente; SubRoutine
        /// </summary>
		public static void ReadCheck(ref XmlTextReader tr)
		{
            // The caption is read first, and then the reader walks forward. It returns at the
            // first end tag of any name.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

			while (tr.Read())
			{
				string NAME = string.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						{
                            if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
		        			{
       							string typ = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
							}
						}
						break;
					case XmlNodeType.EndElement:
                        {
							return;
                        }
                }
            }
        }
        
        /// <summary>
        /// Plausibilität aller Elemente prüfen
        /// </summary>
        public static Int32 CheckAllElements(ref KosimInventory invent)
        {
			int Anzahl = 0;

			foreach (KosimInventory.TransportelementGerinneRow row in invent.TransportelementGerinne)
			{
                
			}

			return Anzahl;
        }
		
        /// <summary>
        /// Plausibilität Bezeichnung prüfen
        /// </summary>
        /// <remarks>wenn Parent-Formular leer dann wird Protokoll geführt</remarks>
        public static Int32 CheckBezeichnung(String bezeichnung, String elementbezeichnung, ProtokollKind pK)
        {
            // Uniqueness is tested for the new name elementbezeichnung. The old name, the new
            // name, that result and chBezeichnung go to Check.CompareBezeichnung, and its Int32
            // result is returned unchanged.
            InventoryManager manager = InventoryManager.Manager;

            return Check.CompareBezeichnung(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung,
                TransportelementGerinne.IsUnique(ref manager, elementbezeichnung), 
                chBezeichnung, pK);
        }

        #region OnControlChanged

		/// <summary>
		/// ColumnChanging fires before the new value is stored. At this point e.Row still holds the
		/// old Bezeichnung, and e.ProposedValue holds the new one.
		/// </summary>
		private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
		{
            // in der temporären SChnittstelle gibt es keine Protokollierung
            Check.checkInfo.Init();

			// Only changes to Bezeichnung are checked. Edits to any other column pass through
			// unchecked.
			if (e.Column.ColumnName == "Bezeichnung")
			{
				// An old value of DBNull turns into the empty string through ToString.
				CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
			}
		}

		/// <summary>
		/// SubRoutine zum Setzen des DataColumnEvents ColumnChanging
		/// </summary>
		/// <remarks>DataColumnChangeEvent</remarks>
		/// <returns>void</returns>
		internal static void DataTableColumnChanging(ref InventoryManager manager)
		{
		    // Each call adds one more subscription. Calling this twice on the same table runs
		    // Column_Changing twice for every change.
		    manager.dsKosimInventory.TransportelementGerinne.ColumnChanging +=
		        new DataColumnChangeEventHandler(Column_Changing);
		}
		#endregion

		#region Merge

		internal static void CheckAndSet_Merge(ref InventoryManager manager)
		{
		}

		/// <remarks>Queryloop</remarks>
		private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
		}

        /// <summary>
        /// Update ID nach Einlesen einer Schnittstelle
        /// </summary>
        /// <remarks>wird aus merge - ObjektDatei lesen des zweiten Formulars aufgerufen</remarks> 
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
		{
            // Replaces idOld by idNew in the IDTransportelement of the merge rows; the rows' own
            // ids stay as they are. Each call acts on the values already updated, so a mapping of
            // 5 to 12 followed by 12 to 20 moves a row that held 5 to 20.
            foreach (KosimInventory.TransportelementGerinneRow row in myInventoryManager.dsMerge.TransportelementGerinne.Rows)
			{
                if (row.IDTransportelement == idOld)
				{
                    row.IDTransportelement = idNew;
				}
			}
		}
		
		
		internal static void ReadMergeInInventory(ref InventoryManager manager)
		{
			// A merge row cannot be added to a different table, so a new inventory row is created
			// for each one and filled with the merge row's values.
			foreach (KosimInventory.TransportelementGerinneRow rowMerge in manager.dsMerge.TransportelementGerinne.Rows)
			{
			    KosimInventory.TransportelementGerinneRow rowInventory = 
                    manager.dsKosimInventory.TransportelementGerinne.NewTransportelementGerinneRow();
				// The id is copied as it is. That same id is then used to copy the KosimSystem and
				// KosimSystemScreen base records in the two calls below.
				rowInventory.ItemArray = rowMerge.ItemArray;
				manager.dsKosimInventory.TransportelementGerinne.AddTransportelementGerinneRow(rowInventory);

				// Basisklasse KosimSystem Vorbelegen
				KosimSystem.ReadMergeInInventory(ref manager, rowInventory.id);

				// Basisklasse KosimSystemScreen Vorbelegen
				KosimSystemScreen.ReadMergeInInventory(ref manager, rowInventory.id);
			}	
		}
	    

		#endregion
        

		#endregion

		#endregion
	}
}
