/*
 * Manages the Schacht table of the KosimInventory data set through static methods. New rows are
 * made from the single preset row or from defaults, found by id or Bezeichnung, and stored in CSV,
 * binary and XML form: CSV and binary use a fixed field order, and XML matches elements by name.
 * Area, Fd and flow-time results are gathered from the Transport rows whose IDZiel is the shaft.
 * Readers put rows into the preset set, the main set or the merge set, chosen by DatenKind and
 * manager.Merge. Merging first renumbers clashing ids and updates references, then copies the
 * merge rows into the main set.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory.Properties;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    ///Datenstruktur des Bauwerks Schacht und dazugehörige Methoden 
    /// </summary>
    public class Schacht : KosimObjekt
    {
        #region Konstruktor

        #region Member

        /// <summary>
        /// Objektname der ausgewählten Objekteigenschaftsseite
        /// </summary>
        public static string chObjectCaption = "";

        /// <summary>
        /// Prüfung der Eingabe Bezeichnung
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        #endregion

        //------------------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor 
        /// </summary> 
        public Schacht() { }
        #endregion

        #region Public & Internal Methods

        #region Public Methods

        #region Eigenschaftsseite Schacht
        /// <summary>
        /// Gives every column a defined default (zero, empty string or false), so a row is complete
        /// even when a caller sets only some fields. The XML reader relies on this for elements
        /// that are absent from the input.
        /// </summary>
        private static void RowInit(ref KosimInventory.SchachtRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.IDGebiet = 0;
            row.SohlhoeheTiefpunkt = 0.0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.Hilf1 = 0.0;
            row.Hilf2 = 0.0;
            row.GKKRechts = 0.0;
            row.GKKHoch = 0.0;
            row.mNN = 0.0;
        }

        /// <summary>
        /// Returns true as soon as the first row with the given id is found. It returns false for
        /// an empty table or when no id matches.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Where(c => c.id == id)) 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Diese Funktion fügt ein neues SchachtRow in die dsKosimInventory ein.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // id stays 0 on the preset path and for any other DatenKind, so those calls return 0.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Kosim-System-Datensatz
                KosimSystem.Create(ref manager, Objekttyp.SCHACHT, out id);

                // Kosim-System-Screen-Datensatz
                KosimSystemScreen.Create(ref manager,id);

                // Kosim-Data-Datensatz
                KosimInventory.SchachtRow r = manager.dsKosimInventory.Schacht.NewSchachtRow();
                // The preset row is used only when the preset table holds exactly one row; with
                // none or several, the defaults of RowInit apply.
                if (manager.dsVorbelegung.Schacht.Rows.Count == 1)
                {
                    KosimInventory.SchachtRow rv = (KosimInventory.SchachtRow)manager.dsVorbelegung.Schacht.Rows[0];
                    RowVorbelegung(ref r, ref rv);
                }
                else
                {
                    RowInit(ref r);
                }
                // The ItemArray copy also took over the preset's id and Bezeichnung, so both are
                // overwritten here. The name is the resource text for Schacht, a space and the id:
                // id 17 gives that text followed by " 17".
                r.id = id;
                r.Bezeichnung = manager.rm.GetString("Schacht") + " " + id.ToString();
                manager.dsKosimInventory.Schacht.AddSchachtRow(r);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset row keeps every RowInit default, including id 0.
                KosimInventory.SchachtRow r = manager.dsVorbelegung.Schacht.NewSchachtRow();
                RowInit(ref r);
                manager.dsVorbelegung.Schacht.AddSchachtRow(r);
            }
            return id;
        }


        /// <summary>
        /// Diese Funktion löscht einen Datensatz der Tabelle Schacht
        /// </summary> 
        public static void Delete(ref InventoryManager manager, int id)
        {
            // lösche Schacht
            KosimInventory.SchachtRow r = Schacht.Get(ref manager, id);
            // An unknown id does nothing. Only the Schacht row is removed; this method does not
            // touch the KosimSystem and KosimSystemScreen records that Create makes.
            if (r != null)
            {
                manager.dsKosimInventory.Schacht.RemoveSchachtRow(r);
            }
        }

        private static void RowVorbelegung(ref KosimInventory.SchachtRow row, ref KosimInventory.SchachtRow vblg_row)
        {
            // Copies every column value in column order, id and Bezeichnung included, from one
            // SchachtRow to the other.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Rückgabe des SchachtRow mit id
        /// </summary>
        /// <returns>SchachtRow</returns> 
        public static KosimInventory.SchachtRow Get(ref InventoryManager manager, int id)
        {
            // Linear scan in table order: the first row with a matching id is returned, and null
            // when none matches.
            foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }


        /// <summary>
        /// Rückgabe der ID des ersten Schacht mit den Parametern bezeichnung
        /// </summary> 
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes are doubled so the name stays one string literal in the DataView
            // filter, and null is treated as an empty name. For example, A'1 becomes the filter
            // Bezeichnung = 'A''1'.
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            DataView dv = new DataView(manager.dsKosimInventory.Schacht, filter, sort, DataViewRowState.CurrentRows);
            // 0 is returned when no current row has this name; with several equal names, the first
            // row of the view is used.
            if (dv.Count == 0)
            {
                return 0;
            }
            else return ((int)dv[0]["id"]);
        }

        #region Flaechenermittlung
        /// <summary>
        /// Adds up Transport.GetFlaeche for each Transport row whose IDZiel is this shaft, giving
        /// the area of the given kind over all inflows. With no such row the result is 0.
        /// </summary>
        public static double GetFlaeche(KosimInventory dsKosimInventory, FlaecheKind typ, int id)
        {
            double A = 0;
            foreach (KosimInventory.TransportRow rTransport in dsKosimInventory.Transport.AsEnumerable().Where(x => x.Field<int>("IDZiel") == id).ToList())
            {
                A += Transport.GetFlaeche(dsKosimInventory, typ, rTransport.id);
            }
            return A;
        }
        #endregion

        #region Regenabflußermittlung nach Fließzeitverfahren
        /// <summary>
        /// Ermittlung Zahlenwerte A, AxFd und AxBA 
        /// </summary>
        public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, bool onlyFirstLevel, 
            ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {
            // The three ref totals are not reset here: each inflowing Transport row adds to them.
            // The caller sets their start values, and totals from earlier calls carry over.
            foreach (KosimInventory.TransportRow rTransport in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == idBauwerk).ToList())
            {
                Transport.GetFd(dsKosimInventory, rTransport.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            }
        }
        #endregion

        #region Ermittlung Einzugsgebiet-Fließlängenverfahren-Werte
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, int idBauwerk, ref Mischwasserbauwerk.MwbWerte mwbWerte, IProcessDatenUtil iProcessdatenUtil)
        {
            // Each Transport row flowing into the structure updates mwbWerte in turn through
            // Transport.CalcEGLVWerte, with true as the last argument in every call.
            foreach (KosimInventory.TransportRow rTransport in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == idBauwerk).ToList())
            {
                Transport.CalcEGLVWerte(dsKosimInventory, rTransport, ref mwbWerte, iProcessdatenUtil, true);
            }
        }
        #endregion

        #region Ermittlung maximale direkte Fließzeit (Schweizer Verfahren)
        /// <summary>
        /// Ermittlung maximale direkte Fließzeit (Schweizer Verfahren)
        /// über alle Zuflussstrecken
        /// </summary>
        public static double GetTfDirekt(KosimInventory dsKosimInventory, int id)
        {
            // Starts at 0, so the result is 0 when no Transport row flows in or all values are 0
            // or below. Otherwise it is the largest value: 4.5 and 7.2 give 7.2.
            double dTF = 0;

            foreach (KosimInventory.TransportRow rTransport in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == id).ToList())
            {
                double dTFi = Transport.GetTfDirekt(dsKosimInventory, rTransport);
                dTF = Math.Max(dTF, dTFi);
            }
            return dTF;
        }
        #endregion

        /// <summary>
        /// Ermittlung der Schachtbezeichnung von id
        /// </summary>
        /// <returns>Bezeichnung</returns> 
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Filters current rows by id. null, not an empty string, signals that no row has this
            // id.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Schacht, filter, sort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                return null;
            }
            else return ((string)dv[0]["Bezeichnung"]);
        }


        /// <summary>
        /// Rückgabe der IDs aller SystemelementeObject der Tabelle Schacht en mit einem IDZiel
        /// </summary> 
        public static System.Collections.Generic.List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Projects every Schacht row, including rows whose IDZiel is 0, into a Systemelement
            // of type SCHACHT. A new list is built on each call.
            return manager.dsKosimInventory.Schacht.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.SCHACHT,
                idZiel = item.IDZiel
            }).ToList();
        }

        /// <summary>
        /// Prüfen ob der gesuchte Schacht schon vorhanden ist
        /// überprüft wird die Bezeichnung (die Eindeutigkeit der ID wird schon verglichen)
        /// </summary> 
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The searched name passes through CorrectFindStringName and is then compared
            // ordinally, so names differing only in case count as different. true means no row
            // carries the name.
            if (manager.dsKosimInventory.Schacht.FirstOrDefault(e => String.Equals(e.Bezeichnung, CorrectFindStringName(bezeichnung), StringComparison.Ordinal)) == null)
            {
                return true; //eindeutig
            }
            return false;
        }

        /// <summary>
        /// Ermittlung des vorigen Schacht vom Schacht id
        /// </summary> 
        public static KosimInventory.SchachtRow GetPredecessor(ref InventoryManager manager, int id)
        {
            // Returns the first row in table order whose IDZiel equals id, or null. Further rows
            // pointing at the same id are not examined.
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                if (rS.IDZiel == id)
                {
                    return rS; // Schacht
                }
            }
            return null; // kein vorigen Schacht gefunden
        }
        #endregion

        #region Read/Write
        /// <summary>
        /// Einlesen des Datenstroms in Datentabellen Schacht
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.SchachtRow rS;
            // Merge is checked once to create the row and again to add it. It must not change in
            // between, because a DataTable rejects a row that was created by another table.
            if (manager.Merge == false)
            {
                rS = manager.dsKosimInventory.Schacht.NewSchachtRow();
            }
            else
            {
                rS = manager.dsMerge.Schacht.NewSchachtRow();
            }

            // Defaults first; every field is then overwritten from the stream.
            RowInit(ref rS);

            // Fields are read in exactly the order the CSV Write emits them after its leading
            // identifier, which is not read here. Any change to field order or count must be made
            // in Read and Write together.
            rS.id = csv.ReadInt32();
            rS.Bezeichnung = csv.ReadString();
            rS.Beschreibung = csv.ReadString();
            rS.IDZiel = csv.ReadInt32();
            rS.IDGebiet = csv.ReadInt32();
            rS.SohlhoeheTiefpunkt = csv.ReadDouble();
            rS.GanglinieZulauf = csv.ReadBoolean();
            rS.GanglinieAblauf = csv.ReadBoolean();
            rS.Hilf1 = csv.ReadDouble();
            rS.Hilf2 = csv.ReadDouble();
            rS.GKKRechts = csv.ReadDouble();
            rS.GKKHoch = csv.ReadDouble();
            rS.mNN = csv.ReadDouble();

            if (manager.Merge == false)
            {
                manager.dsKosimInventory.Schacht.AddSchachtRow(rS);
            }
            else
            {
                manager.dsMerge.Schacht.AddSchachtRow(rS);
            }
        }



        /// <summary>
        /// Schreiben des Datenstroms aus der Datentabelle Schacht
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is optional and comes before all data lines.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            // Every data line starts with the localized identifier from the resources, followed by
            // the thirteen fields and a line break.
            string propKennung = manager.rm.GetString("CSVKennungSchacht");
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                csv.WriteString(propKennung);
                csv.WriteInt32(rS.id);
                csv.WriteString(rS.Bezeichnung);
                csv.WriteString(rS.Beschreibung);
                csv.WriteInt32(rS.IDZiel);
                csv.WriteInt32(rS.IDGebiet);
                csv.WriteDouble(rS.SohlhoeheTiefpunkt);
                csv.WriteBoolean(rS.GanglinieZulauf);
                csv.WriteBoolean(rS.GanglinieAblauf);
                csv.WriteDouble(rS.Hilf1);
                csv.WriteDouble(rS.Hilf2);
                csv.WriteDouble(rS.GKKRechts);
                csv.WriteDouble(rS.GKKHoch);
                csv.WriteDouble(rS.mNN);

                csv.NextLine();
            }
        }


        /// <summary>
        /// Builds a row only to learn each column's type; the row is never added to a table. Each
        /// header cell is the localized column name, an underscore and the TypeCode name, so the id
        /// column gives the id resource text followed by _Int32.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.SchachtRow rS = manager.dsKosimInventory.Schacht.NewSchachtRow();

            RowInit(ref rS);

            // The marker text is fixed, unlike the localized identifier on the data lines.
            csv.WriteString("HEADER_SCHACHT");
            csv.WriteString(manager.rm.GetString("id") + "_" + rS.id.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + rS.Bezeichnung.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + rS.Beschreibung.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + rS.IDZiel.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDGebiet") + "_" + rS.IDGebiet.GetTypeCode());
            csv.WriteString(manager.rm.GetString("SohlhoeheTiefpunkt") + "_" + rS.SohlhoeheTiefpunkt.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + rS.GanglinieZulauf.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + rS.GanglinieAblauf.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + rS.Hilf1.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + rS.Hilf2.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + rS.GKKRechts.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + rS.GKKHoch.GetTypeCode());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + rS.mNN.GetTypeCode());

            csv.NextLine();
        }

        /// <summary>
        /// Einlesen des Datenstroms in Datentabellen Schacht
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.SchachtRow rS;
            // Chooses the target set the same way as the CSV reader, and the same flag must hold
            // until the row is added.
            if (manager.Merge == false)
            {
                rS = manager.dsKosimInventory.Schacht.NewSchachtRow();
            }
            else
            {
                rS = manager.dsMerge.Schacht.NewSchachtRow();
            }

            RowInit(ref rS);

            // Values are read in the order the binary Write emits them after its leading type
            // code, which is not consumed here.
            rS.id = bin.ReadInt32();
            rS.Bezeichnung = bin.ReadString();
            rS.Beschreibung = bin.ReadString();
            rS.IDZiel = bin.ReadInt32();
            rS.IDGebiet = bin.ReadInt32();
            rS.SohlhoeheTiefpunkt = bin.ReadDouble();
            rS.GanglinieZulauf = bin.ReadBoolean();
            rS.GanglinieAblauf = bin.ReadBoolean();
            rS.Hilf1 = bin.ReadDouble();
            rS.Hilf2 = bin.ReadDouble();
            rS.GKKRechts = bin.ReadDouble();
            rS.GKKHoch = bin.ReadDouble();
            rS.mNN = bin.ReadDouble();

            if (manager.Merge == false)
            {
                manager.dsKosimInventory.Schacht.AddSchachtRow(rS);
            }
            else
            {
                manager.dsMerge.Schacht.AddSchachtRow(rS);
            }
        }


        /// <summary>
        /// Schreiben des Datenstroms aus der Datentabelle Schacht
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Each record starts with the Objekttyp value as an int, followed by the fields in the
            // order the binary Read expects. No header and no separator are written.
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                bin.Write((int)Objekttyp.SCHACHT);
                bin.Write(rS.id);
                bin.Write(rS.Bezeichnung);
                bin.Write(rS.Beschreibung);
                bin.Write(rS.IDZiel);
                bin.Write(rS.IDGebiet);
                bin.Write(rS.SohlhoeheTiefpunkt);
                bin.Write(rS.GanglinieZulauf);
                bin.Write(rS.GanglinieAblauf);
                bin.Write(rS.Hilf1);
                bin.Write(rS.Hilf2);
                bin.Write(rS.GKKRechts);
                bin.Write(rS.GKKHoch);
                bin.Write(rS.mNN);
            }
        }


        /// <summary>
        /// Einlesen des Datenstroms in Datentabellen Schacht
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr, DatenKind datenKind)
        {
            KosimInventory.SchachtRow rS;
            // The preset set takes precedence: with DatenKind.Vorbelegung the row goes there
            // whatever Merge says.
            if (datenKind == DatenKind.Vorbelegung)
            {
                rS = manager.dsVorbelegung.Schacht.NewSchachtRow();
            }
            else if (manager.Merge == false)
            {
                rS = manager.dsKosimInventory.Schacht.NewSchachtRow();
            }
            else
            {
                rS = manager.dsMerge.Schacht.NewSchachtRow();
            }

            // Elements missing from the input keep these defaults, since only elements that are
            // found get assigned.
            RowInit(ref rS);

            // The id comes from an attribute, so the reader must be positioned on the opening
            // Schacht element, where the XML Write places it.
            rS.id = XMLHelper.getAttributeInt32(tr, "id");
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // Element names must match these texts exactly; unknown elements are
                        // skipped without error.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            rS.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            rS.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("IDZiel") == 0)
                        {
                            rS.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDGebiet") == 0)
                        {
                            rS.IDGebiet = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("SohlhoeheTiefpunkt") == 0)
                        {
                            rS.SohlhoeheTiefpunkt = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
                        {
                            rS.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
                        {
                            rS.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("Hilf1") == 0)
                        {
                            rS.Hilf1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Hilf2") == 0)
                        {
                            rS.Hilf2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GKKRechts") == 0)
                        {
                            rS.GKKRechts = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GKKHoch") == 0)
                        {
                            rS.GKKHoch = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("mNN") == 0)
                        {
                            rS.mNN = XMLHelper.getElementDouble(tr);
                        }
                        break;

                    case System.Xml.XmlNodeType.EndElement:
                        // Only the closing Schacht tag ends the record: the row is added to the
                        // set it was created from, and the method returns. If the input ends
                        // first, the row is never added.
                        if (tr.Name.CompareTo("Schacht") == 0)
                        {
                            if (datenKind == DatenKind.Vorbelegung)
                            {
                                manager.dsVorbelegung.Schacht.AddSchachtRow(rS);
                            }
                            else if (manager.Merge == false)
                            {
                                manager.dsKosimInventory.Schacht.AddSchachtRow(rS);
                            }
                            else
                            {
                                manager.dsMerge.Schacht.AddSchachtRow(rS);
                            }
                            return;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Schreiben des Datenstroms aus der Datentabelle Schacht
        /// </summary>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            foreach (KosimInventory.SchachtRow rSchacht in manager.dsKosimInventory.Schacht.Rows)
            {
                // One Schacht element per row, with id as an attribute and the other fields as
                // child elements named as the reader expects. Doubles use manager.nf; integers and
                // booleans use plain ToString, so booleans appear as True or False.
                tw.WriteStartElement("Schacht");
                tw.WriteAttributeString("id", rSchacht.id.ToString());
                tw.WriteElementString("Bezeichnung", rSchacht.Bezeichnung);
                tw.WriteElementString("Beschreibung", rSchacht.Beschreibung);
                tw.WriteElementString("IDZiel", rSchacht.IDZiel.ToString());
                tw.WriteElementString("IDGebiet", rSchacht.IDGebiet.ToString());
                tw.WriteElementString("SohlhoeheTiefpunkt", rSchacht.SohlhoeheTiefpunkt.ToString(manager.nf));
                tw.WriteElementString("GanglinieZulauf", rSchacht.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", rSchacht.GanglinieAblauf.ToString());
                tw.WriteElementString("Hilf1", rSchacht.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2", rSchacht.Hilf2.ToString(manager.nf));
                tw.WriteElementString("GKKRechts", rSchacht.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", rSchacht.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", rSchacht.mNN.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        #endregion

        #region allgemeine Methoden
        /// <summary>
        /// Umwandlung der Daten zur grafischen Darstellung
        /// </summary>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                // 0 means no target and is kept. Any other IDZiel is replaced by the value that
                // SetZielConvertDateaForGraphic returns for this row.
                if (rS.IDZiel != 0)
                {
                    rS.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, rS.id, rS.IDZiel);
                }
            }
        }


        /// <summary>
        /// Rückgabe der Anzahl Schachtrows ohne gesetztem GKK-Koordinaten
        /// </summary>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            int anz = 0;
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                // A row is counted only when both coordinates are exactly 0; a row with one
                // coordinate set is not counted. An empty table gives 0.
                if (rS.GKKHoch == 0 && rS.GKKRechts == 0)
                {
                    anz++;
                }
            }
            return anz;
        }


        /// <summary>
        /// Rückgabe der Schacht-Ids ohne Verlinkung
        /// </summary>
        public static System.Collections.ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            System.Collections.ArrayList als = new System.Collections.ArrayList();
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                // Collects, boxed in the ArrayList, the ids of rows for which
                // Transport.GetLinkedObjects returns an empty array.
                if (Transport.GetLinkedObjects(ref manager, rS.id).Length == 0)
                {
                    als.Add(rS.id);
                }
            }
            return als;
        }


        /// <summary>
        /// Übertragung der Koordinaten in einer srog Datei in Koordinaten für die Bildschirmdarstellung.
        /// Rückgabewert die id des ersten noch nicht bearbeiteten Objekts.
        /// </summary>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref System.Drawing.PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // Stores loc for this shaft first, so the position passed in applies here before loc
            // is moved below.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            KosimInventory.SchachtRow r = Get(ref manager, id);
            // loc moves to the grid cell only when the shaft exists and has a target. For example,
            // ebeneX 2, ebeneY 3 and objectsize 40 give X 80 and Y 120.
            if (r != null && r.IDZiel != 0)
            {
                // Koordinaten der nächsten TransportRow setzen
                loc.Y = ebeneY * objectsize;
                loc.X = ebeneX * objectsize;
                // The shaft's IDZiel names a Transport row, and that row's own IDZiel is returned
                // as the next object to place. 0 is returned when the shaft, its target or the
                // Transport row is missing.
                KosimInventory.TransportRow rT = Transport.Get(ref manager, r.IDZiel);
                if (rT != null)
                {
                    return rT.IDZiel;
                }
            }
            return 0;
        }


        /// <summary>
        /// Ermittlung minimale X-Koordinate im GK-System
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Schacht.Rows.Count > 0)
            {
                // The first row seeds the minimum, so no sentinel value is needed: values 5, 2 and
                // 9 give 2. An empty table gives -1.
                double min = ((KosimInventory.SchachtRow)manager.dsKosimInventory.Schacht.Rows[0]).GKKRechts;
                foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
                {
                    if (rS.GKKRechts < min)
                    {
                        min = rS.GKKRechts;
                    }
                }
                return min;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Ermittlung minimale Y-Koordinate im GK-System
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Schacht.Rows.Count > 0)
            {
                // Same scheme as GetMinGKKRechts, applied to GKKHoch; -1 for an empty table.
                double min = ((KosimInventory.SchachtRow)manager.dsKosimInventory.Schacht.Rows[0]).GKKHoch;
                foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
                {
                    if (rS.GKKHoch < min)
                    {
                        min = rS.GKKHoch;
                    }
                }
                return min;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Ermittlung maximale X-Koordinate im GK-System
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Schacht.Rows.Count > 0)
            {
                // The first row seeds the maximum: values 5, 2 and 9 give 9. An empty table gives
                // -1.
                double max = ((KosimInventory.SchachtRow)manager.dsKosimInventory.Schacht.Rows[0]).GKKRechts;
                foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
                {
                    if (rS.GKKRechts > max)
                    {
                        max = rS.GKKRechts;
                    }
                }
                return max;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Ermittlung maximale Y-Koordinate im GK-System
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Schacht.Rows.Count > 0)
            {
                // Same scheme as GetMaxGKKRechts, applied to GKKHoch; -1 for an empty table.
                double max = ((KosimInventory.SchachtRow)manager.dsKosimInventory.Schacht.Rows[0]).GKKHoch;
                foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
                {
                    if (rS.GKKHoch > max)
                    {
                        max = rS.GKKHoch;
                    }
                }
                return max;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Setzen der Bildschirmkoordinaten
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (KosimInventory.SchachtRow rS in manager.dsKosimInventory.Schacht.Rows)
            {
                // Each row's coordinates go, with the scale factor and the given minima, to
                // KosimSystemScreen.SetScreenKoordinates, keyed by the row's id.
                KosimSystemScreen.SetScreenKoordinates(ref manager, rS.id, faktor, rS.GKKRechts, rS.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

        #endregion
        #endregion

        #region Internal Methods

        #region Lesen aus XML-Datei


        /// <summary>
        /// Stores the caption in the static chObjectCaption, which the Beschreibung and Bezeichnung
        /// checks later use as their label. It then reads nodes up to the first end element and
        /// returns there.
        /// </summary>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // Caption
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            // typ auslesen
                            string typ = tr.GetAttribute("typ");
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        return;
                }
            }
        }


        #endregion

        #region Prüfmethoden
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int sum = 0;

            // Adds up the values returned by the name check and the Beschreibung check over all
            // rows of the given set. An empty table gives 0.
            foreach (KosimInventory.SchachtRow row in invent.Schacht.Rows)
            {
                // Bezeichnung != null
                sum += CheckNameVorhanden(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                // Beschreibung senden
                sum += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
            }
            return sum;
        }


        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // A name made only of whitespace counts as missing, and the value of
            // Check.CreateMeldung is returned. 0 means a name is present.
            if (elementbezeichnung.Trim() == string.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Schacht, bezeichnung, KosimObjektX.Bezeichnung,
                    KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            return 0;
        }


        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            // The check object is built anew on each call with the argument 127 and is passed to
            // Check.CheckBeschreibung together with the static caption.
            CheckBeschreibung check = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung,
                elementbezeichnung, check, pK);
        }


        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // The proposed name is tested with IsUnique both for the manager's uniqueness handling
            // and for the comparison whose result is returned, with the shared chBezeichnung as
            // its rule object.
            InventoryManager manager = InventoryManager.Manager;

            // Prüfung Eindeutigkeit Bezeichnung
            manager.CheckEindeutigkeit(Schacht.IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Schacht, elementbezeichnung);

            // Prüfung Bezeichnung
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"),
                elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// Each call adds one more handler, so calling this twice runs Column_Changing twice per
        /// change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Column Changing Event
            manager.dsKosimInventory.Schacht.ColumnChanging +=
                new DataColumnChangeEventHandler(Column_Changing);
        }

        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // checkInfo is reset on every column change, including changes to columns other than
            // Bezeichnung.
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                // The event fires before the value is stored, so e.Row still holds the old name,
                // which serves as the label. The uniqueness search therefore still sees the old
                // name in the table while the proposed name is checked.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }

        #endregion

        #region Merge
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Selects the row with the given id through a DataTable filter expression, then runs
            // IDGebiet and IDZiel through CheckAndSetBinding and stores the results.
            foreach (KosimInventory.SchachtRow row in myInventoryManager.dsKosimInventory.Schacht.Select("id = '" + idObject.ToString() + "'"))
            {
                row.IDGebiet = myInventoryManager.CheckAndSetBinding(row.IDGebiet);
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }


        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Works on the merge set only. A row whose id already exists in KosimSystem gets a
            // free id and an adjusted Bezeichnung; other rows keep both. UpdateRefereces_Merge
            // must run while row.id still holds the old id, because that id is passed as idOld.
            foreach (KosimInventory.SchachtRow row in manager.dsMerge.Schacht.Rows)
            {
                // existiert Bezeichnung schon im bestehenden Datenbestand
                int idOld = GetID(ref manager, row.Bezeichnung);

                // existiert ID schon im bestehenden Datenbestand
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    // neue ID berechnen
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);

                    // IDs und Tabellen überschreiben, in denen alte ID noch enthalten ist
                    UpdateRefereces_Merge(ref manager, row.id, idNew);

                    // alte id überschreiben
                    row.id = idNew;

                    // Bezeichnung überprüfen
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.SCHACHT, true);                    
                }
            }
        }


        /// <summary>
        /// Passes the id change to Transport, KosimSystem and KosimSystemScreen; the caller
        /// renumbers the Schacht row itself.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // zuerst idNew überall bekannt machen
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }


        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // idRB ersetzen
            foreach (KosimInventory.SchachtRow row in myInventoryManager.dsMerge.Schacht.Rows)
            {
                // Replaces references in the merge Schacht rows. IDGebiet and IDZiel are checked
                // separately, so both may change in one row: with idOld 12 and idNew 40, IDZiel 12
                // becomes 40.
                if (row.IDGebiet == idOld)
                {
                    row.IDGebiet = idNew;
                }
                if (row.IDZiel == idOld)
                {
                    row.IDZiel = idNew;
                }
            }
        }


        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.SchachtRow rowMerge in manager.dsMerge.Schacht.Rows)
            {
                KosimInventory.SchachtRow r = manager.dsKosimInventory.Schacht.NewSchachtRow();
                // Copies the merge row column by column into a new row of the main set, so the ids
                // settled during merge checking are kept as they are.
                r.ItemArray = rowMerge.ItemArray;

                manager.dsKosimInventory.Schacht.AddSchachtRow(r);

                // auch SysteTables aktualisieren
                KosimSystem.ReadMergeInInventory(ref manager, r.id);
                // After the Schacht row is added, the KosimSystem and KosimSystemScreen records
                // for the same id are taken over into the main set.
                KosimSystemScreen.ReadMergeInInventory(ref manager, r.id);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
