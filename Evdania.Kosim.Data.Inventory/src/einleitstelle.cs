/*
 * Keeps the inlet points (Einleitstelle) of a KOSIM inventory as rows of a typed DataSet table and
 * does all work on them through static methods that take the shared InventoryManager by reference.
 * Rows are created from defaults or a preset table, looked up by id or name, and written and read
 * as CSV, binary and XML. Field order and localized element names must match on both sides of each
 * format. Other methods derive screen positions from the rows' coordinates and validate the sole
 * height against limits read from a check file. Imported rows sit in a separate merge DataSet,
 * where their ids and references are renumbered before they are copied into the inventory.
 */
using Evdania.Kosim.Data.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;
using Evdania.IO;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Holds no instance state; every member is static and works on the tables reached through
    /// InventoryManager, so the two check fields below are shared by all callers.
    /// </summary>
    public class Einleitstelle : KosimObjekt
    {
        /// <summary>
        /// Caption read by ReadCheck and passed to Check.Compare for every sole height check; it
        /// stays empty until ReadCheck has run.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Limit settings for SohlhoeheTiefpunkt, filled by ReadCheck through GetAttribute and used
        /// by CheckSohlhoeheTiefpunkt for both whole-table checks and single edits.
        /// </summary>
        public static CheckDouble chSohlhoeheTiefpunkt = new CheckDouble();

        public Einleitstelle()
        {
        }

        /// <summary>
        /// Gives every column a non-null default (0, empty string or false), so later accessors on
        /// a fresh row don't meet DBNull; Read, Create and WriteHeader all call it before filling
        /// or inspecting a row.
        /// </summary>
        private static void RowInit(ref KosimInventory.EinleitstelleRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.IDGebiet = 0;
            row.SohlhoeheTiefpunkt = 0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.Hilf1 = 0;
            row.Hilf2 = 0;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
        }

        /// <summary>
        /// Returns true as soon as the LINQ filter yields a first row with the given id, false for
        /// an empty table or no match.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.EinleitstelleRow omyRow in manager.dsKosimInventory.Einleitstelle.Where(c => c.id == id))
            {
                return true;
            }

            return false;
        }

        // Objekt wird angelegt
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 on the preset path, so Create returns 0 when only a preset row is made.
            int myNewId = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // System

                KosimSystem.Create(ref manager, Objekttyp.EINLEITSTELLE, out myNewId);

                // Bildschirm

                KosimSystemScreen.Create(ref manager, myNewId);

                // Bauwerk

                KosimInventory.EinleitstelleRow newRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();

                // Copies the preset row only when exactly one exists; with zero or several preset
                // rows the new row falls back to RowInit defaults.
                if (manager.dsVorbelegung.Einleitstelle.Rows.Count == 1)
                {
                    KosimInventory.EinleitstelleRow vblg_row = (KosimInventory.EinleitstelleRow)manager.dsVorbelegung.Einleitstelle.Rows[0];
                    RowVorbelegung(ref newRow, ref vblg_row);
                }
                else
                {
                    RowInit(ref newRow);
                }

                // The id and name are set after the preset copy, so they override whatever the
                // preset row holds; with new id 17 the name becomes the localized word plus " 17".
                newRow.id = myNewId;
                newRow.Bezeichnung = manager.rm.GetString("Einleitstelle") + " " + myNewId.ToString();
                manager.dsKosimInventory.Einleitstelle.AddEinleitstelleRow(newRow);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A preset row is only initialized and added; it gets no KosimSystem entry, no
                // screen entry and keeps id 0 from RowInit.
                KosimInventory.EinleitstelleRow newRow = manager.dsVorbelegung.Einleitstelle.NewEinleitstelleRow();

                RowInit(ref newRow);
                manager.dsVorbelegung.Einleitstelle.AddEinleitstelleRow(newRow);

            }

            return myNewId;
        }

        // Objekt wird gelöscht

        public static void Delete(ref InventoryManager manager, int id)
        {
            // Only the row in this table is removed here; if no row has the id, Get returns null
            // and nothing happens.
            KosimInventory.EinleitstelleRow myRow = Einleitstelle.Get(ref manager, id);

            if (myRow != null)
            {
                manager.dsKosimInventory.Einleitstelle.RemoveEinleitstelleRow(myRow);
            }
        }

        private static void RowVorbelegung(ref KosimInventory.EinleitstelleRow row, ref KosimInventory.EinleitstelleRow vblg_row)
        {
            // Copies every column value, id and name included, which is why Create overwrites both
            // afterwards.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Linear scan that returns the first row with a matching id, or null when none matches.
        /// </summary>
        public static KosimInventory.EinleitstelleRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                if (myRow.id == id)
                {
                    return myRow;
                }
            }
            return null;
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Null becomes an empty name and each single quote is doubled for the DataView
            // expression, so O'Berg gives the filter Bezeichnung = 'O''Berg'.
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            DataView myView = new DataView(manager.dsKosimInventory.Einleitstelle, filter, sort, DataViewRowState.CurrentRows);
            // Returns 0 when no current row has that name; with several equal names the first row
            // of the view wins.
            if (myView.Count == 0)
            {
                // Es wurde keine Zeile mit der angegebenen Bezeichnung gefunden
		        return 0;
	        }
	        return (int)myView[0]["id"];
        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
	        // The id is an int, so the filter needs no quoting; the method returns null when no
	        // current row has it.
	        string filter = "id = " + id.ToString();
	        string sort = "id";
            DataView myView = new DataView(manager.dsKosimInventory.Einleitstelle, filter, sort, DataViewRowState.CurrentRows);
            if (myView.Count == 0)
            {
                // Es wurde keine Zeile mit der angegebenen ID gefunden
                return null;
            }
	        return (string)myView[0]["Bezeichnung"];
        }

        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Projects every row, including those with IDZiel 0, into a Systemelement tagged as
            // EINLEITSTELLE.
            return manager.dsKosimInventory.Einleitstelle.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.EINLEITSTELLE,
                idZiel = item.IDZiel
            }).ToList<Systemelement>();
        }

        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The filter text is built from CorrectFindStringName, while FindRows below searches
            // the view's sort key with the raw name.
            string filter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            DataView myView = new DataView(manager.dsKosimInventory.Einleitstelle, filter, "Bezeichnung ASC",
            DataViewRowState.CurrentRows);
            object[] findObject = new object[1];
            findObject[0] = bezeichnung;
            // Any row found under the name means the name is taken, so the result is false; an
            // empty result means true.
            if (myView.FindRows(findObject).Length != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #region ==== Schnittstelle Text ====

        /// <summary>
        /// Reads one record in the column order used by the CSV Write, starting at the id field;
        /// the row-type text that Write puts in front of each record is not read here.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.EinleitstelleRow newRow;

            // With Merge set, the row goes to the merge DataSet and not into the live inventory,
            // so CheckAndSet_Merge can renumber it before it is copied over.
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();
            }
            else
            {
                newRow = manager.dsMerge.Einleitstelle.NewEinleitstelleRow();
            }
            // Defaults are set first so that every column holds a value before any field is read.
            RowInit(ref newRow);

            newRow.id = csv.ReadInt32();
            newRow.Bezeichnung = csv.ReadString();
            newRow.Beschreibung = csv.ReadString();
            newRow.IDZiel = csv.ReadInt32();
            newRow.IDGebiet = csv.ReadInt32();
            newRow.SohlhoeheTiefpunkt = csv.ReadDouble();
            newRow.GanglinieZulauf = csv.ReadBoolean();
            newRow.GanglinieAblauf = csv.ReadBoolean();
            newRow.Hilf1 = csv.ReadDouble();
            newRow.Hilf2 = csv.ReadDouble();
            newRow.GKKRechts = csv.ReadDouble();
            newRow.GKKHoch = csv.ReadDouble();
            // Reading stops after mNN; any extra columns in the record are left for the caller.
            newRow.mNN = csv.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Einleitstelle.AddEinleitstelleRow(newRow);
            }
            else
            {
                manager.dsMerge.Einleitstelle.AddEinleitstelleRow(newRow);
            }
        }

        /// <summary>
        /// Writes an optional header line, then one line per row, each starting with the localized
        /// row-type text and followed by the same 13 fields in the order Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                Einleitstelle.WriteHeader(ref manager, ref csv);
            }
            string rowtype = manager.rm.GetString("CSVKennungEinleitstelle");
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                csv.WriteString(rowtype);
                csv.WriteInt32(myRow.id);
                csv.WriteString(myRow.Bezeichnung);
                csv.WriteString(myRow.Beschreibung);
                csv.WriteInt32(myRow.IDZiel);
                csv.WriteInt32(myRow.IDGebiet);
                csv.WriteDouble(myRow.SohlhoeheTiefpunkt);
                csv.WriteBoolean(myRow.GanglinieZulauf);
                csv.WriteBoolean(myRow.GanglinieAblauf);
                csv.WriteDouble(myRow.Hilf1);
                csv.WriteDouble(myRow.Hilf2);
                csv.WriteDouble(myRow.GKKRechts);
                csv.WriteDouble(myRow.GKKHoch);
                csv.WriteDouble(myRow.mNN);
                csv.NextLine();
            }
        }

        /// <summary>
        /// The row is only created, never added to the table, and exists just to report each
        /// column's .NET type code after RowInit has filled it.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            KosimInventory.EinleitstelleRow myRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();
            RowInit(ref myRow);
            // Each header cell joins the localized column name and the type code, for example the
            // id column gives the name plus "_Int32" and Bezeichnung gives "_String"; unlike data
            // lines there is no row-type cell in front.
            csv.WriteString(manager.rm.GetString("id") + "_" + myRow.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + myRow.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + myRow.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + myRow.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDGebiet") + "_" + myRow.IDGebiet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheTiefpunkt") + "_" + myRow.SohlhoeheTiefpunkt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + myRow.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + myRow.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + myRow.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + myRow.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + myRow.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + myRow.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + myRow.mNN.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Binary counterpart of the CSV Read; fields must come in exactly the order of the binary
        /// Write, since BinaryReader has no markers to resync on, and the leading type tag is not
        /// read here.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.EinleitstelleRow newRow;

            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();
            }
            else
            {
                newRow = manager.dsMerge.Einleitstelle.NewEinleitstelleRow();
            }
            // As in the CSV Read, defaults are set before the 13 fields are read from the stream.
            RowInit(ref newRow);

            newRow.id = bin.ReadInt32();
            newRow.Bezeichnung = bin.ReadString();
            newRow.Beschreibung = bin.ReadString();
            newRow.IDZiel = bin.ReadInt32();
            newRow.IDGebiet = bin.ReadInt32();
            newRow.SohlhoeheTiefpunkt = bin.ReadDouble();
            newRow.GanglinieZulauf = bin.ReadBoolean();
            newRow.GanglinieAblauf = bin.ReadBoolean();
            newRow.Hilf1 = bin.ReadDouble();
            newRow.Hilf2 = bin.ReadDouble();
            newRow.GKKRechts = bin.ReadDouble();
            newRow.GKKHoch = bin.ReadDouble();
            newRow.mNN = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Einleitstelle.AddEinleitstelleRow(newRow);
            }
            else
            {
                manager.dsMerge.Einleitstelle.AddEinleitstelleRow(newRow);
            }
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                // Each record begins with the numeric object type, which lets a reader of the
                // mixed stream tell which object type follows.
                bin.Write((int)Objekttyp.EINLEITSTELLE);
                bin.Write(myRow.id);
                bin.Write(myRow.Bezeichnung);
                bin.Write(myRow.Beschreibung);
                bin.Write(myRow.IDZiel);
                bin.Write(myRow.IDGebiet);
                bin.Write(myRow.SohlhoeheTiefpunkt);
                bin.Write(myRow.GanglinieZulauf);
                bin.Write(myRow.GanglinieAblauf);
                bin.Write(myRow.Hilf1);
                bin.Write(myRow.Hilf2);
                bin.Write(myRow.GKKRechts);
                bin.Write(myRow.GKKHoch);
                bin.Write(myRow.mNN);

            }
        }

        #endregion

        #region ==== Schnittstelle XML ====

        /// <summary>
        /// Builds one row from the children of the current Einleitstelle element and adds it to the
        /// preset, inventory or merge table, in that order of precedence.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            KosimInventory.EinleitstelleRow newRow;

            // Preset data takes priority over the Merge flag, so preset XML never lands in the
            // merge DataSet.
            if (datenKind == DatenKind.Vorbelegung)
            {
                newRow = manager.dsVorbelegung.Einleitstelle.NewEinleitstelleRow();
            }
            else if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();
            }
            else
            {
                newRow = manager.dsMerge.Einleitstelle.NewEinleitstelleRow();
            }
            // Children missing from the XML keep the RowInit defaults.
            RowInit(ref newRow);

            Int32 myTemp = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));

            while (tr.Read())
            {
                var test = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Element names are looked up in the manager's resource strings, so the
                        // file must use the same localized names the XML Write produced; unknown
                        // elements are skipped.
                        if (tr.Name.CompareTo(manager.rm.GetString("Bezeichnung")) == 0)
                        {
                            newRow.Bezeichnung = XMLHelper.getElementString (tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Beschreibung")) == 0)
                        {
                            newRow.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("IDZiel")) == 0)
                        {
                            newRow.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("IDGebiet")) == 0)
                        {
                            newRow.IDGebiet = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("SohlhoeheTiefpunkt")) == 0)
                        {
                            newRow.SohlhoeheTiefpunkt = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GanglinieZulauf")) == 0)
                        {
                            newRow.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GanglinieAblauf")) == 0)
                        {
                            newRow.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Hilf1")) == 0)
                        {
                            newRow.Hilf1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Hilf2")) == 0)
                        {
                            newRow.Hilf2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKRechts")) == 0)
                        {
                            newRow.GKKRechts = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKHoch")) == 0)
                        {
                            newRow.GKKHoch = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("mNN")) == 0)
                        {
                            newRow.mNN = XMLHelper.getElementDouble(tr);
                        }
                        break;
                    // Closing tags of child elements fall through; only the closing Einleitstelle
                    // tag stores the row and ends the method.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo(manager.rm.GetString("Einleitstelle")) == 0)
                        {
                            if (datenKind == DatenKind.Vorbelegung)
                            {
                                manager.dsVorbelegung.Einleitstelle.AddEinleitstelleRow(newRow);
                            }
                            else if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Einleitstelle.AddEinleitstelleRow(newRow);
                            }
                            else
                            {
                                manager.dsMerge.Einleitstelle.AddEinleitstelleRow(newRow);
                            }
                            // If the reader runs out before that closing tag, the loop ends and
                            // the row is never added.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one element per row with the id as attribute and every other column as a child
        /// element named by the same resource strings Read compares against.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("Einleitstelle"));
                tw.WriteAttributeString(manager.rm.GetString("id"), myRow.id.ToString());
                tw.WriteElementString(manager.rm.GetString("Bezeichnung"), myRow.Bezeichnung);
                tw.WriteElementString(manager.rm.GetString("Beschreibung"), myRow.Beschreibung);
                tw.WriteElementString(manager.rm.GetString("IDZiel"), myRow.IDZiel.ToString());
                tw.WriteElementString(manager.rm.GetString("IDGebiet"), myRow.IDGebiet.ToString());
                // Doubles are formatted with the manager's number format, so the decimal separator
                // does not depend on the machine's culture.
                tw.WriteElementString(manager.rm.GetString("SohlhoeheTiefpunkt"), myRow.SohlhoeheTiefpunkt.ToString(manager.nf));
                // Booleans are written with plain ToString, giving True or False.
                tw.WriteElementString(manager.rm.GetString("GanglinieZulauf"), myRow.GanglinieZulauf.ToString());
                tw.WriteElementString(manager.rm.GetString("GanglinieAblauf"), myRow.GanglinieAblauf.ToString());
                tw.WriteElementString(manager.rm.GetString("Hilf1"), myRow.Hilf1.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Hilf2"), myRow.Hilf2.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GKKRechts"), myRow.GKKRechts.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GKKHoch"), myRow.GKKHoch.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("mNN"), myRow.mNN.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Counts rows whose two coordinates are both exactly 0; the non-short-circuit &amp;
        /// evaluates both comparisons but gives the same result as &amp;&amp;.
        /// </summary>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            int count = 0;
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                if (myRow.GKKHoch == 0 & myRow.GKKRechts == 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Collects, in table order, the ids of rows for which Transport.GetLinkedObjects returns
        /// an empty array; the coordinates are not looked at.
        /// </summary>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            ArrayList newlist = new ArrayList();
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                if (Transport.GetLinkedObjects(ref manager, myRow.id).Length == 0)
                {
                    newlist.Add(myRow.id);
                }
            }
            return newlist;
        }

        /// <summary>
        /// Elevation data is always set for the id first, even when no row exists; loc is changed
        /// only for a row with a nonzero IDZiel.
        /// </summary>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            KosimInventory.EinleitstelleRow myRow = Einleitstelle.Get(ref manager, id);
            if (myRow != null)
            {
                if (myRow.IDZiel != 0)
                {
                    // Grid position times object size, for example ebeneY 2, ebeneX 3 and
                    // objectsize 40 give Y 80 and X 120.
                    loc.Y = ebeneY * objectsize;
                    loc.X = ebeneX * objectsize;
                    // Provisorisch
                    KosimInventory.TransportRow nextRow = Transport.Get(ref manager, myRow.IDZiel);
                    if (nextRow != null)
                    {
                        return nextRow.IDZiel;
                    }

                }
            }
            return 0;
        }

        // GKKRechts

        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // The minimum is seeded from the first row; an empty table returns -1.
            if (manager.dsKosimInventory.Einleitstelle.Rows.Count > 0)
            {
                double minGKKRechts = ((KosimInventory.EinleitstelleRow)manager.dsKosimInventory.Einleitstelle.Rows[0]).GKKRechts;
                foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
                {
                    if (myRow.GKKRechts < minGKKRechts)
                    {
                        minGKKRechts = myRow.GKKRechts;
                    }
                }
                return minGKKRechts;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Same scan as GetMinGKKRechts, over the GKKHoch column; -1 for an empty table.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Einleitstelle.Rows.Count > 0)
            {
                double minGKKHoch = ((KosimInventory.EinleitstelleRow)manager.dsKosimInventory.Einleitstelle.Rows[0]).GKKHoch;
                foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
                {
                    if (myRow.GKKHoch < minGKKHoch)
                    {
                        minGKKHoch = myRow.GKKHoch;
                    }
                }
                return minGKKHoch;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Maximum counterpart of GetMinGKKRechts, seeded from the first row; -1 for an empty
        /// table.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Einleitstelle.Rows.Count > 0)
            {
                double maxGKKRechts = ((KosimInventory.EinleitstelleRow)manager.dsKosimInventory.Einleitstelle.Rows[0]).GKKRechts;
                foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
                {
                    if (myRow.GKKRechts > maxGKKRechts)
                    {
                        maxGKKRechts = myRow.GKKRechts;
                    }
                }
                return maxGKKRechts;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Maximum of GKKHoch over all rows, seeded from the first row; -1 for an empty table.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Einleitstelle.Rows.Count > 0)
            {
                double maxGKKHoch = ((KosimInventory.EinleitstelleRow)manager.dsKosimInventory.Einleitstelle.Rows[0]).GKKHoch;
                foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
                {
                    if (myRow.GKKHoch > maxGKKHoch)
                    {
                        maxGKKHoch = myRow.GKKHoch;
                    }
                }
                return maxGKKHoch;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The factor and the minima come from the caller, so every row is mapped with the same
        /// offset and scale by SetScreenKoordinates.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (KosimInventory.EinleitstelleRow myElementRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, myElementRow.id, faktor, myElementRow.GKKRechts, myElementRow.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

        // Umformen der Daten für 
        // => graphische Darstellung

        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Rows with IDZiel 0 are left as they are; every other target is replaced in place by
            // the value the manager returns for it.
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsKosimInventory.Einleitstelle.Rows)
            {
                if (myRow.IDZiel != 0)
                {
                    myRow.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, myRow.id, myRow.IDZiel);
                }
            }
        }

        #endregion

        #region ###### Check ######

        /// <summary>
        /// Reads the caption, then the SohlhoeheTiefpunkt limits from an Element whose typ
        /// attribute names that column; the first end tag of any name ends the method.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                var test = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if ((tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                            && (tr.GetAttribute(InventoryManager.chrm.GetString("typ")) == InventoryManager.chrm.GetString("SohlhoeheTiefpunkt")))
                        {
                            chSohlhoeheTiefpunkt.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Checks every row of the given DataSet and adds up the flag values Check.Compare returns,
        /// so the result is 0 only when every row returns 0.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int iFlags = 0;
            foreach (KosimInventory.EinleitstelleRow myRow in invent.Einleitstelle.Rows)
            {
                iFlags += CheckSohlhoeheTiefpunkt(myRow.Bezeichnung, myRow.SohlhoeheTiefpunkt, ProtokollKind.DataSet);
            }
            return iFlags;
        }

        /// <summary>
        /// Compares one value against the limits loaded by ReadCheck; pK picks whether the result
        /// goes to the dataset log or to the check info of a live edit.
        /// </summary>
        public static int CheckSohlhoeheTiefpunkt(string bezeichnung, double sohlhoeheTiefpunkt, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Einleitstelle"),
                sohlhoeheTiefpunkt, chSohlhoeheTiefpunkt, pK);
        }

        /// <summary>
        /// Each call adds another handler, so calling it twice makes every change be checked twice.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Einleitstelle.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before the new value is stored, so the proposed value is checked; checkInfo is
        /// reset on each column change, even for columns other than SohlhoeheTiefpunkt.
        /// </summary>
        static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Evdania.Kosim.Data.Inventory.Check.checkInfo.Init();
            if (e.Column.ColumnName == "SohlhoeheTiefpunkt")
            {
                // The cast needs the proposed value to be a boxed double; the name comes from the
                // row's current Bezeichnung.
                CheckSohlhoeheTiefpunkt(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
            }

        }

        #endregion

        #region ==== Merge ====

        /// <summary>
        /// The id goes into the filter as a quoted string, and the DataTable expression converts it
        /// for the integer comparison; usually at most one row has the id.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            DataRow[] myFoundRows;

            // Alle Einleitstellen die Bindungen im Inventory auf das Merge-Objekt zeigen korriegieren
            myFoundRows = myInventoryManager.dsKosimInventory.Einleitstelle.Select("id = '" + idObject.ToString() + "'");
            foreach (KosimInventory.EinleitstelleRow row in myFoundRows)
            {
                // Bindung IDGebiet
                row.IDGebiet = myInventoryManager.CheckAndSetBinding(row.IDGebiet);

                // Bindung IDZiel
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }

        /// <summary>
        /// For each merge row whose id is already used in the inventory's KosimSystem, a free id is
        /// taken, the references are moved to it, and the name is made unique for EINLEITSTELLE.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            int iID;

            foreach (KosimInventory.EinleitstelleRow myRowMerge in manager.dsMerge.Einleitstelle.Rows)
            {
                // Prüfen, ob ID bereits vorhanden
                iID = Einleitstelle.GetID(ref manager, myRowMerge.Bezeichnung);
                // Merge rows whose ids are still free keep both id and name.
                if (KosimSystem.Exists(ref manager, myRowMerge.id))
                {
                    // Korrigiere id Nummer in DataSet Merge 
                    int newId = KosimSystem.GetFreeID_Merge(ref manager);
                    // Korrigiere die id aller Binding-Elemente in DataSet Merge und auch die Binding im Inventory 
                    UpdateRefereces_Merge(ref manager, myRowMerge.id, newId);
                    // Korrigiere id im Datenset merge
                    myRowMerge.id = newId;
                    // Korrigiere Bezeichnung 
                    myRowMerge.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(myRowMerge.Bezeichnung, Objekttyp.EINLEITSTELLE, true);
                }
            }
        }

        /// <summary>
        /// Moves references from idOld to idNew in the transport, system and screen data; it runs
        /// while the row still has the old id, so these lookups can still find it.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Updates only rows of the merge table, never the live inventory; both the area and the
        /// target reference are checked, so one id can match either.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            //
            // Durchsucht das DataSet Merge nach Referenzen in diesem Typ.
            //

            foreach (KosimInventory.EinleitstelleRow myMergeRow in myInventoryManager.dsMerge.Einleitstelle.Rows)
            {
                // Area and target are tested separately, so a row whose two references both equal
                // idOld has both replaced.
                if (myMergeRow.IDGebiet == idOld)
                {
                    myMergeRow.IDGebiet = idNew;
                }
                if (myMergeRow.IDZiel == idOld)
                {
                    myMergeRow.IDZiel = idNew;
                }
            }
        }

        /// <summary>
        /// Copies each merge row into the inventory with its current merge id, then pulls the
        /// system and screen entries for that same id, so ids renumbered earlier are the ones
        /// carried over.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            //
            // Einleitstellen werden aus MergeDataSet in das Inventory eingefügt. 

            // Anschließend werden die dazugehörigen Elemente des Objekts (z.B. SystemElemente Screen)
            // aus MergeDataSet in das Inventory aufgenommen. 
            //

            // Objekttabellen werden aus MergeDataSet in das eigentliche Inventory kopiert.
            foreach (KosimInventory.EinleitstelleRow myRow in manager.dsMerge.Einleitstelle.Rows)
            {
                KosimInventory.EinleitstelleRow nextRow = manager.dsKosimInventory.Einleitstelle.NewEinleitstelleRow();
                // Copying the ItemArray takes every column value, id included, into the new
                // inventory row.
                nextRow.ItemArray = myRow.ItemArray;
                manager.dsKosimInventory.Einleitstelle.AddEinleitstelleRow(nextRow);

                // Elemente von DataSet Merge ins eigentliche Inventory holen
                KosimSystem.ReadMergeInInventory(ref manager, nextRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, nextRow.id);
            }
        }

        #endregion
    }
}
