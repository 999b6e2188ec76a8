/*
 * Reads and writes the single project-data record (project, client and info texts) of an inventory
 * in CSV, binary and XML form, and checks its texts. Every reader builds a row through RowInit,
 * fills the six text fields in one fixed order and adds it either to the main dataset or, while
 * the manager is merging, to the merge dataset. Every writer walks all rows of the main dataset's
 * Projektdaten table and emits the fields in that same order, so a reader accepts what the
 * matching writer wrote. Create adds one default row at most once per process, guarded by a static
 * flag.
 */
using System;
using System.Data;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Zusammenfassung für Projektdaten.
    /// </summary>
    public class Projektdaten : KosimObjekt
    {
        public Projektdaten()
        {
        
        }

        /// <summary>
        /// Static, so it is shared by every manager: once any call to Create has added a row,
        /// further calls add nothing, whatever manager is passed.
        /// </summary>
        public static bool bIsCreated = false;

        public static void Create(ref InventoryManager manager)
        {
            if(!bIsCreated)
            {
                // The new row gets id 0 and empty strings from RowInit before it is added.
                KosimInventory.ProjektdatenRow row =
					manager.dsKosimInventory.Projektdaten.NewProjektdatenRow();
                RowInit(ref row);
                manager.dsKosimInventory.Projektdaten.AddProjektdatenRow(row);
                bIsCreated = true;
            }
        }

        /// <summary>
        /// Gives every column a value so a row can be added even when a reader fills only some of
        /// its fields, as the XML reader does when elements are absent.
        /// </summary>
        private static void RowInit(ref KosimInventory.ProjektdatenRow row)
        {
            row.id = 0;
            row.Projekt1 = "";
            row.Projekt2 = "";
            row.Auftraggeber1 = "";
            row.Auftraggeber2 = "";
            row.Info1 = "";
            row.Info2 = "";
        }

        /// <summary>
        /// True as soon as the first row with a matching id is found; the enumerator stops there,
        /// so duplicates cost nothing extra.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, System.Int32 id)
        {
            System.Collections.Generic.IEnumerable<KosimInventory.ProjektdatenRow>
				projektdaten;
            projektdaten = manager.dsKosimInventory.Projektdaten.Where(
				c => c.id == id);

			using (System.Collections.Generic.IEnumerator<KosimInventory.ProjektdatenRow>
				e = projektdaten.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first row of the table, or null when the table is empty; further rows are
        /// ignored.
        /// </summary>
        public static KosimInventory.ProjektdatenRow
               Get(ref InventoryManager manager)
        {
            foreach(System.Data.DataRow row in
                    manager.dsKosimInventory.Projektdaten.Rows)
            {
                return (KosimInventory.ProjektdatenRow)row;
            }
            return null;
        }

        /// <summary>
        /// True when no current row has this Projekt2 value, false on any match.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager,
                                    System.String Projekt2)
        {
            System.String filter =
                "Projekt2 = '" + CorrectFindStringName(Projekt2) + "'";
            // The view is sorted by Projekt2 so that FindRows can search on that sort key with the
            // raw value.
            System.Data.DataView dataView =
                    new System.Data.DataView(manager.dsKosimInventory.Projektdaten,
                        filter,
                        "Projekt2 ASC",
                        System.Data.DataViewRowState.CurrentRows);

            if(dataView.FindRows(Projekt2).Length != 0)
            {
                return false;
            }
            return true;
        }

        #region CSV
        /// <summary>
        /// Reads exactly six strings in the order Write emits them after its record identifier.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref IO.CSVReader csv)
        {
            KosimInventory.ProjektdatenRow row;

            // While merging, the row is built on and added to the merge dataset instead of the
            // main one.
            if(!manager.Merge)
            {
                row = manager.dsKosimInventory.Projektdaten.NewProjektdatenRow();
            }
            else
            {
                row = manager.dsMerge.Projektdaten.NewProjektdatenRow();
            }
            RowInit(ref row);

            row.Projekt1 = csv.ReadString();
            row.Projekt2 = csv.ReadString();
            row.Auftraggeber1 = csv.ReadString();
            row.Auftraggeber2 = csv.ReadString();
            row.Info1 = csv.ReadString();
            row.Info2 = csv.ReadString();

            if(!manager.Merge)
            {
                manager.dsKosimInventory.Projektdaten.AddProjektdatenRow(row);
            }
            else
            {
                manager.dsMerge.Projektdaten.AddProjektdatenRow(row);
            }
        }

        /// <summary>
        /// Each row becomes one line: the identifier from the resource key CSVKennungProjektdaten,
        /// then the six fields.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref IO.CSVWriter csv,
                                System.Boolean withHeader)
        {
            if(withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            System.String CSVKennungProjektdaten =
                            manager.rm.GetString("CSVKennungProjektdaten");
			foreach (System.Data.DataRow row in
				manager.dsKosimInventory.Projektdaten.Rows)
			{
				KosimInventory.ProjektdatenRow projektdatenRow =
					(KosimInventory.ProjektdatenRow)row;
				csv.WriteString(CSVKennungProjektdaten);
				csv.WriteString(projektdatenRow.Projekt1);
				csv.WriteString(projektdatenRow.Projekt2);
				csv.WriteString(projektdatenRow.Auftraggeber1);
				csv.WriteString(projektdatenRow.Auftraggeber2);
				csv.WriteString(projektdatenRow.Info1);
				csv.WriteString(projektdatenRow.Info2);
				csv.NextLine();

			}
		}

        /// <summary>
        /// Writes one header line whose column names join the resource text with the field's type
        /// code, e.g. "&lt;Projekt1 text&gt;_String".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager,
                                        ref IO.CSVWriter csv)
        {
			// The row serves only to read type codes after RowInit and is never added to the
			// table.
			KosimInventory.ProjektdatenRow row =
				manager.dsKosimInventory.Projektdaten.NewProjektdatenRow();

            RowInit(ref row);

            csv.WriteString("HEADER_Projektdaten");
            csv.WriteString(manager.rm.GetString("Projekt1") + "_" +
					row.Projekt1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Projekt2") + "_" +
					row.Projekt2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Auftraggeber1") + "_" +
					row.Auftraggeber1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Auftraggeber2") + "_" +
					row.Auftraggeber2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Info1") + "_" +
					row.Info1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Info2") + "_" +
					row.Info2.GetTypeCode().ToString());
            csv.NextLine();
        }
        #endregion CSV

        #region BIN
        /// <summary>
        /// Reads the six strings in the order Write emits them after its record marker.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.ProjektdatenRow row;

            if(!manager.Merge)
            {
                row = manager.dsKosimInventory.Projektdaten.NewProjektdatenRow();
            }
            else
            {
                row = manager.dsMerge.Projektdaten.NewProjektdatenRow();
            }
            RowInit(ref row);

            row.Projekt1 = bin.ReadString();
            row.Projekt2 = bin.ReadString();
            row.Auftraggeber1 = bin.ReadString();
            row.Auftraggeber2 = bin.ReadString();
            row.Info1 = bin.ReadString();
            row.Info2 = bin.ReadString();

            if(!manager.Merge)
            {
                manager.dsKosimInventory.Projektdaten.AddProjektdatenRow(row);
            }
            else
            {
                manager.dsMerge.Projektdaten.AddProjektdatenRow(row);
            }
        }

        /// <summary>
        /// Each row is the marker value followed by the six fields, with no line separator.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref IO.BINWriter bin)
        {
			foreach (System.Data.DataRow row in
				manager.dsKosimInventory.Projektdaten.Rows)
			{
				KosimInventory.ProjektdatenRow projektRow =
					(KosimInventory.ProjektdatenRow)row;
				bin.Write(167/*SatzErkennungProjektdaten*/);
				bin.Write(projektRow.Projekt1);
				bin.Write(projektRow.Projekt2);
				bin.Write(projektRow.Auftraggeber1);
				bin.Write(projektRow.Auftraggeber2);
				bin.Write(projektRow.Info1);
				bin.Write(projektRow.Info2);
			}
		}
        #endregion BIN

        #region XML
        /// <summary>
        /// Consumes nodes until the closing Projektdaten element; matched child elements set their
        /// field, unknown elements are skipped.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.ProjektdatenRow row;

            if(!manager.Merge)
            {
                row = manager.dsKosimInventory.Projektdaten.NewProjektdatenRow();
            }
            else
            {
				row = manager.dsMerge.Projektdaten.NewProjektdatenRow();
			}
			RowInit(ref row);

            // If the input ends before the closing element, the loop finishes and the row is never
            // added.
            while(tr.Read())
            {
                String.Intern(tr.Name);
                switch(tr.NodeType)
                {
                case System.Xml.XmlNodeType.Element:
                    if(tr.Name.CompareTo("Projekt1") == 0)
                    {
                        row.Projekt1 = IO.XMLHelper.getElementString(tr);
                    }
                    else if(tr.Name.CompareTo("Projekt2") == 0)
                    {
                        row.Projekt2 = IO.XMLHelper.getElementString(tr);
                    }
                    else if(tr.Name.CompareTo("Auftraggeber1") == 0)
                    {
                        row.Auftraggeber1 = IO.XMLHelper.getElementString(tr);
                    }
                    else if(tr.Name.CompareTo("Auftraggeber2") == 0)
                    {
                        row.Auftraggeber2 = IO.XMLHelper.getElementString(tr);
                    }
                    else if(tr.Name.CompareTo("Info1") == 0)
                    {
                        row.Info1 = IO.XMLHelper.getElementString(tr);
                    }
                    else if(tr.Name.CompareTo("Info2") == 0)
                    {
                        row.Info2 = IO.XMLHelper.getElementString(tr);
                    }
                    break;
                // Only the closing Projektdaten tag adds the row and stops reading, leaving the
                // reader just past this record.
                case System.Xml.XmlNodeType.EndElement:
                    // </EndElement
                    if(tr.Name.CompareTo("Projektdaten") == 0)
                    {
                        if(!manager.Merge)
                        {
                            manager.dsKosimInventory.Projektdaten.AddProjektdatenRow(row);
                        }
                        else
                        {
							manager.dsMerge.Projektdaten.AddProjektdatenRow(row);
						}
                        return;
                    }
                    break;
                }
            }
        }
        #endregion XML

        #region Check
        /// <summary>
        /// Returns the total number of messages produced by six text checks per row; an empty table
        /// gives 0.
        /// </summary>
        public static System.Int32 CheckAllElements(ref KosimInventory invent)
        {
            System.Int32 meldCount = 0;

			foreach (System.Data.DataRow row in invent.Projektdaten.Rows)
			{
				KosimInventory.ProjektdatenRow projektdatenRow =
					(KosimInventory.ProjektdatenRow)row;
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Projekt1", projektdatenRow.Projekt1, ProtokollKind.DataSet);
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Projekt2", projektdatenRow.Projekt2, ProtokollKind.DataSet);
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Info1", projektdatenRow.Info1, ProtokollKind.DataSet);
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Info2", projektdatenRow.Info2, ProtokollKind.DataSet);
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Auftraggeber1", projektdatenRow.Auftraggeber1,
					ProtokollKind.DataSet);
				meldCount += CheckText(Properties.Resources.Projektdaten,
					"Auftraggeber2", projektdatenRow.Auftraggeber2,
					ProtokollKind.DataSet);
			}
            return meldCount;
        }

        /// <summary>
        /// Builds a check description from 127 and passes the caption both as object type and
        /// object name.
        /// </summary>
        public static System.Int32 CheckText(System.String chObjectCaption,
								 System.String bezeichnung,
                                 System.String elementbezeichnung,
								 ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Prüfung der Textkennzeichungen
            CheckBeschreibung chBeschreibung;
            chBeschreibung = new CheckBeschreibung(127);

            return Check.CheckText(chObjectCaption, chObjectCaption, bezeichnung,
					elementbezeichnung, chBeschreibung, pK);
        }
        #endregion Check

        #region XML
        /// <summary>
        /// Each row becomes one Projektdaten element with six child elements in the order the XML
        /// reader accepts.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
			foreach (System.Data.DataRow row in
				manager.dsKosimInventory.Projektdaten.Rows)
			{
				KosimInventory.ProjektdatenRow projektdatenRow =
					(KosimInventory.ProjektdatenRow)row;
				// Projektdaten insgesamt 
				tw.WriteStartElement("Projektdaten");

				// Projekt1 (Element)
				System.String s1 = projektdatenRow.Projekt1.ToString();
				tw.WriteElementString("Projekt1", s1);

				// Projekt2 (Element)
				System.String s2 = projektdatenRow.Projekt2.ToString();
				tw.WriteElementString("Projekt2", s2);

				// Auftraggeber1 (Element)
				System.String s3 = projektdatenRow.Auftraggeber1.ToString();
				tw.WriteElementString("Auftraggeber1", s3);

				// Auftraggeber2 (Element)
				System.String s4 = projektdatenRow.Auftraggeber2.ToString();
				tw.WriteElementString("Auftraggeber2", s4);

				// Info1 (Element)
				System.String s5 = projektdatenRow.Info1.ToString(manager.nf);
				// Info1 and Info2 are strings, so the format provider does not change their text.
				tw.WriteElementString("Info1", s5);

				// Info2 (Element)
				System.String s6 = projektdatenRow.Info2.ToString(manager.nf);
				tw.WriteElementString("Info2", s6);

				tw.WriteEndElement();
			}
		}
        #endregion XML
    }
}
