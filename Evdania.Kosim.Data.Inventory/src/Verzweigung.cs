/*
 * Keeps the branch records of the inventory data set: it creates, finds, deletes, reads and writes
 * them, checks them and merges them from a second data set. Each row holds up to two target ids,
 * IDZiel1 and IDZiel2, and the shown code resolves them as ids of Transport rows. The area, Fd and
 * EGLV figures for a branch are built by walking the Transport rows whose IDZiel points at it and
 * summing or accumulating what Transport returns. CSV, binary and XML all read and write the same
 * sixteen columns, and each reader must keep its writer's field order. A merge runs through
 * manager.dsMerge: CheckAndSet_Merge renumbers clashing ids and their references, and
 * ReadMergeInInventory copies the rows into dsKosimInventory.
 */
using Evdania.IO;
using Evdania.Kosim.Data.Inventory.Properties;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Has only static members apart from the empty constructor, so all state lives in the
    /// manager's data sets and in the two static check fields further down.
    /// </summary>
    public class Verzweigung : KosimObjekt
    {

        public Verzweigung()
        {
        }
        /// <summary>
        /// Gives every column of a fresh row a value. Typed row properties cannot be read while a
        /// column still holds DBNull, and WriteHeader and the readers depend on this. Both flow
        /// splits, Ablauf1 and Ablauf2, start at 50.
        /// </summary>
        private static void RowInit(ref KosimInventory.VerzweigungRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel1 = 0;
            row.IDZiel2 = 0;
            row.Ablauf1 = 50;
            row.Ablauf2 = 50;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf1 = false;
            row.GanglinieAblauf2 = false;
            row.AblaufkennlinieBenDef = false;
            row.Hilf1 = 0;
            row.Hilf2 = 0;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
        }

        /// <summary>
        /// Returns true as soon as the first row with this id turns up, and false for an empty
        /// table.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager , int id)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For Kosimdaten, a system id is first taken from KosimSystem and a screen entry is made
        /// for it, so the new branch row and those entries share one id. For Vorbelegung, only a
        /// default row is added to the preset table and 0 is returned. Any other DatenKind adds
        /// nothing and returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager , DatenKind datenKind)
        {
            int ID = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.VERZWEIGUNG, out ID);
                KosimSystemScreen.Create(ref manager, ID);

                KosimInventory.VerzweigungRow row = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();

                // The preset row is used only when exactly one exists. Zero or several preset rows
                // fall back to the hard-coded defaults.
                if (manager.dsVorbelegung.Verzweigung.Rows.Count == 1)
                {
                    KosimInventory.VerzweigungRow vblg_row = ((KosimInventory.VerzweigungRow)manager.dsVorbelegung.Verzweigung.Rows[0]);
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                // This has to come after RowVorbelegung, because copying the ItemArray also
                // overwrites id and Bezeichnung with the preset row's values.
                row.id = ID;
                // Builds the default label. With ID 7 the label is the localized "Verzweigung"
                // text followed by " 7".
                row.Bezeichnung = manager.rm.GetString("Verzweigung") + " " + ID.ToString();

                manager.dsKosimInventory.Verzweigung.AddVerzweigungRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                KosimInventory.VerzweigungRow vblg_row = manager.dsVorbelegung.Verzweigung.NewVerzweigungRow();

                RowInit(ref vblg_row);

                manager.dsVorbelegung.Verzweigung.AddVerzweigungRow(vblg_row);
            }

            return ID;
        }

        /// <summary>
        /// Removes nothing when Get finds no row with this id. Transport rows, KosimSystem entries
        /// and screen entries for the id are left as they are.
        /// </summary>
        public static void Delete(ref InventoryManager manager , int id)
        {
            KosimInventory.VerzweigungRow row;
            row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Verzweigung.RemoveVerzweigungRow(row);
            }
        }
        /// <summary>
        /// Sums Transport.GetFlaeche over every Transport row whose IDZiel equals id. With two such
        /// transports of area 1.5 and 2.0 the result is 3.5, and with none it is 0.
        /// </summary>
        public static double GetFlaeche(KosimInventory dsKosimInventory, FlaecheKind typ, int id)
        {

            double flge = 0;
            // ToList takes a snapshot of the matching rows before the Transport calls run.
            foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.AsEnumerable().Where(c => c.Field<int>("IDZiel") == id).ToList())
            {
                flge = flge + Transport.GetFlaeche(dsKosimInventory, typ, row.id);
            }

            return flge;
        }

        /// <summary>
        /// Passes the same three ref totals to Transport.GetFd for each transport that ends at
        /// idBauwerk. Whatever one call does to them carries over to the next, and with no such
        /// transport they are left untouched.
        /// </summary>
        public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, bool onlyFirstLevel, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {

            foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(c => c.Field<int>("IDZiel") == idBauwerk).ToList())
            {
                Transport.GetFd(dsKosimInventory, row.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            }
        }

        /// <summary>
        /// Feeds mwbWerte through Transport.CalcEGLVWerte once for each transport that ends at
        /// idBauwerk, always with false as the last argument, so the results pile up in the same
        /// ref structure.
        /// </summary>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory,  int idBauwerk, ref Mischwasserbauwerk.MwbWerte mwbWerte , IProcessDatenUtil iProcessdatenUtil)
        {
            foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(c => c.Field<int>("IDZiel") == idBauwerk).ToList())
            {
                Transport.CalcEGLVWerte(dsKosimInventory, row, ref mwbWerte, iProcessdatenUtil, false);
            }
        }

        /// <summary>
        /// Copies all column values from the preset row, the preset's id included. The caller
        /// overwrites the fields that must differ.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.VerzweigungRow row, ref KosimInventory.VerzweigungRow vblg_row)
        {
            row.ItemArray = (object[])(vblg_row.ItemArray);
        }

        /// <summary>
        /// Scans the table in a line and returns the first row with a matching id, or null.
        /// </summary>
        public static KosimInventory.VerzweigungRow Get(ref InventoryManager manager , int id)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (row.id == id)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Looks a branch up by exact label through a DataView row filter. Single quotes are
        /// doubled so the filter expression stays valid, for example A'B becomes 'A''B'. A null
        /// label is searched as an empty string.
        /// </summary>
        public static int GetID(ref InventoryManager manager , string bezeichnung)
        {

            string strfilter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string strsort = "Bezeichnung";


            DataView dv = new DataView(manager.dsKosimInventory.Verzweigung , strfilter , strsort , DataViewRowState.CurrentRows);

            // Returns 0 when no row matches. If several rows share the label, the id of the first
            // one in sort order is returned.
            if (dv.Count == 0) return 0;
            return (int)dv[0]["id"];
        }
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager , int id)
        {
            string strfilter = "id = " + id.ToString();
            string strsort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Verzweigung , strfilter , strsort , DataViewRowState.CurrentRows);
            if (dv.Count == 0) return null;
            return (string)dv[0]["Bezeichnung"];
        }

        /// <summary>
        /// Projects each branch into a Systemelement that carries both target ids. An empty table
        /// gives an empty list.
        /// </summary>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Verzweigung.Select(item => new Systemelement(){id = item.id, bez = item.Bezeichnung, typ = KosimObjekt.Objekttyp.VERZWEIGUNG, idZiel = item.IDZiel1, idZiel2 = item.IDZiel2}).ToList();
        }
       
        /// <summary>
        /// Returns false if any current row's Bezeichnung equals the given label. The filter
        /// narrows the view, and FindRows then searches it on its sort key, Bezeichnung.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager , string bezeichnung)
        {
            string strfilter1 = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            DataView dv1 = new DataView(manager.dsKosimInventory.Verzweigung , strfilter1 , "Bezeichnung ASC" , DataViewRowState.CurrentRows);
            if (dv1.FindRows(bezeichnung).Length != 0) return false;

            return true;
        }


        /// <summary>
        /// Builds a row from one CSV record. When manager.Merge is set, the row goes into dsMerge
        /// instead of the inventory. The fields must be read in exactly the order that the CSV
        /// Write emits them, after the leading identifier column, which this method does not read.
        /// </summary>
        public static void Read(ref InventoryManager manager , ref CSVReader csv)
        {
            KosimInventory.VerzweigungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();
            }
            else
            {
                row = manager.dsMerge.Verzweigung.NewVerzweigungRow();
            }
            // RowInit runs first, so every column already has a value before the fields are
            // assigned.
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel1 = csv.ReadInt32();
            row.IDZiel2 = csv.ReadInt32();
            row.Ablauf1 = csv.ReadDouble();
            row.Ablauf2 = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf1 = csv.ReadBoolean();
            row.GanglinieAblauf2 = csv.ReadBoolean();
            row.AblaufkennlinieBenDef = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Verzweigung.AddVerzweigungRow(row);
            }
            else
            {
                manager.dsMerge.Verzweigung.AddVerzweigungRow(row);
            }
        }


        /// <summary>
        /// Each record line starts with the localized identifier from the CSVKennungVerzweigung
        /// resource, followed by the sixteen fields in the order the CSV Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager , ref CSVWriter csv , bool withHeader)
        {
            // The optional header line goes before all data lines.
            if (withHeader)
                WriteHeader(ref manager , ref csv);
            string kennung = manager.rm.GetString("CSVKennungVerzweigung");
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel1);
                csv.WriteInt32(row.IDZiel2);
                csv.WriteDouble(row.Ablauf1);
                csv.WriteDouble(row.Ablauf2);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf1);
                csv.WriteBoolean(row.GanglinieAblauf2);
                csv.WriteBoolean(row.AblaufkennlinieBenDef);
                csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes one header line. Each column name is the localized label plus "_" plus the .NET
        /// type code of the default value, for example the id label followed by "_Int32", and
        /// "_Double" or "_Boolean" for the other types. A throwaway row filled by RowInit supplies
        /// those values, and it is never added to the table.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager , ref CSVWriter csv)
        {
            KosimInventory.VerzweigungRow row = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Verzweigung");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel1") + "_" + row.IDZiel1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel2") + "_" + row.IDZiel2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ablauf1") + "_" + row.Ablauf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ablauf2") + "_" + row.Ablauf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf1") + "_" + row.GanglinieAblauf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf2") + "_" + row.GanglinieAblauf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AblaufkennlinieBenutzerdefiniert") + "_" + row.AblaufkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Binary counterpart of the CSV reader. It starts directly with id, so the integer that
        /// Write puts in front of each record is not read here. Field order and types must match
        /// the binary Write.
        /// </summary>
        public static void Read(ref InventoryManager manager , ref BinaryReader bin)
        {
            KosimInventory.VerzweigungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();
            }
            else
            {
                row = manager.dsMerge.Verzweigung.NewVerzweigungRow();
            }
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel1 = bin.ReadInt32();
            row.IDZiel2 = bin.ReadInt32();
            row.Ablauf1 = bin.ReadDouble();
            row.Ablauf2 = bin.ReadDouble();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf1 = bin.ReadBoolean();
            row.GanglinieAblauf2 = bin.ReadBoolean();
            row.AblaufkennlinieBenDef = bin.ReadBoolean();
            row.Hilf1 = bin.ReadDouble();
            row.Hilf2 = bin.ReadDouble();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Verzweigung.AddVerzweigungRow(row);
            }
            else
            {
                manager.dsMerge.Verzweigung.AddVerzweigungRow(row);
            }

        }

        /// <summary>
        /// Writes every row as the integer 165 followed by the sixteen fields in the order the
        /// binary Read consumes them. The column types decide which BINWriter overload is used.
        /// </summary>
        public static void Write(ref InventoryManager manager , ref BINWriter bin)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                bin.Write(165);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel1);
                bin.Write(row.IDZiel2);
                bin.Write(row.Ablauf1);
                bin.Write(row.Ablauf2);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf1);
                bin.Write(row.GanglinieAblauf2);
                bin.Write(row.AblaufkennlinieBenDef);
                bin.Write(row.Hilf1);
                bin.Write(row.Hilf2);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
            }
        }

        /// <summary>
        /// Expects the reader to be on a Verzweigung start element that carries the id attribute.
        /// It then reads child elements until the matching end tag. Unknown child elements are
        /// skipped, and fields that are absent keep their RowInit defaults.
        /// </summary>
        public static void Read(ref InventoryManager manager , ref XmlTextReader tr)
        {
            KosimInventory.VerzweigungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();
            }
            else
            {
                row = manager.dsMerge.Verzweigung.NewVerzweigungRow();
            }
            RowInit(ref row);

            row.id = XMLHelper.getAttributeInt32(tr , "id");
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            switch (tr.Name)
                            {
                                case "Bezeichnung":
                                    {
                                        row.Bezeichnung = XMLHelper.getElementString(tr);
                                        break;
                                    }

                                case "Beschreibung":
                                    {
                                        row.Beschreibung = XMLHelper.getElementString(tr);
                                        break;
                                    }

                                case "IDZiel1":
                                    {
                                        row.IDZiel1 = XMLHelper.getElementInt32(tr);
                                        break;
                                    }

                                case "IDZiel2":
                                    {
                                        row.IDZiel2 = XMLHelper.getElementInt32(tr);
                                        break;
                                    }

                                case "Ablauf1":
                                    {
                                        row.Ablauf1 = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "Ablauf2":
                                    {
                                        row.Ablauf2 = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "GanglinieZulauf":
                                    {
                                        row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                                        break;
                                    }

                                case "GanglinieAblauf1":
                                    {
                                        row.GanglinieAblauf1 = XMLHelper.getElementBoolean(tr);
                                        break;
                                    }

                                case "GanglinieAblauf2":
                                    {
                                        row.GanglinieAblauf2 = XMLHelper.getElementBoolean(tr);
                                        break;
                                    }

                                case "AblaufkennlinieBenutzerdefiniert":
                                    {
                                        row.AblaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                                        break;
                                    }

                                case "Hilf1":
                                    {
                                        row.Hilf1 = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "Hilf2":
                                    {
                                        row.Hilf2 = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "GKKRechts":
                                    {
                                        row.GKKRechts = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "GKKHoch":
                                    {
                                        row.GKKHoch = XMLHelper.getElementDouble(tr);
                                        break;
                                    }

                                case "mNN":
                                    {
                                        row.mNN = XMLHelper.getElementDouble(tr);
                                        break;
                                    }
                            }
                            break;
                        }

                    case XmlNodeType.EndElement:
                        {
                            // The row is added only when the closing Verzweigung tag is reached.
                            // If the stream ends first, the while loop finishes and the partly
                            // read row is discarded.
                            if (tr.Name.CompareTo("Verzweigung") == 0)
                            {
                                if (!manager.Merge)
                                {
                                    manager.dsKosimInventory.Verzweigung.AddVerzweigungRow(row);
                                }
                                else
                                {
                                    manager.dsMerge.Verzweigung.AddVerzweigungRow(row);
                                }
                                return;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Element names must match the cases in the XML Read, including
        /// AblaufkennlinieBenutzerdefiniert for the AblaufkennlinieBenDef column. Doubles are
        /// formatted with manager.nf, so the reader has to parse them the same way.
        /// </summary>
        public static void Write(ref InventoryManager manager , ref XmlTextWriter tw)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                tw.WriteStartElement("Verzweigung");
                tw.WriteAttributeString("id" , row.id.ToString());
                tw.WriteElementString("Bezeichnung" , row.Bezeichnung);
                tw.WriteElementString("Beschreibung" , row.Beschreibung);
                tw.WriteElementString("IDZiel1" , row.IDZiel1.ToString());
                tw.WriteElementString("IDZiel2" , row.IDZiel2.ToString());
                tw.WriteElementString("Ablauf1" , row.Ablauf1.ToString(manager.nf));
                tw.WriteElementString("Ablauf2" , row.Ablauf2.ToString(manager.nf));
                tw.WriteElementString("GanglinieZulauf" , row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf1" , row.GanglinieAblauf1.ToString());
                tw.WriteElementString("GanglinieAblauf2" , row.GanglinieAblauf2.ToString());
                tw.WriteElementString("AblaufkennlinieBenutzerdefiniert" , row.AblaufkennlinieBenDef.ToString());
                tw.WriteElementString("Hilf1" , row.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2" , row.Hilf2.ToString(manager.nf));
                tw.WriteElementString("GKKRechts" , row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch" , row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN" , row.mNN.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Passes each non-zero target, together with the branch's own id, through
        /// manager.SetZielConvertDateaForGraphic and stores the returned id. A target of 0 means
        /// none and is left alone.
        /// </summary>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (row.IDZiel1 != 0)
                {
                    row.IDZiel1 = manager.SetZielConvertDateaForGraphic(ref manager , row.id , row.IDZiel1);
                }
                if (row.IDZiel2 != 0)
                {
                    row.IDZiel2 = manager.SetZielConvertDateaForGraphic(ref manager , row.id , row.IDZiel2);
                }
            }
        }

        /// <summary>
        /// Counts the rows whose two coordinates are both exactly 0. A row with only one coordinate
        /// at 0 is not counted.
        /// </summary>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            int ct = 0;
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                if (row.GKKHoch == 0 && row.GKKRechts == 0)
                    ct = ct + 1;
            }
            return ct;
        }

        /// <summary>
        /// Collects the ids of branches for which Transport.GetLinkedObjects returns an empty
        /// array. The coordinates are not looked at. The ids are boxed ints in an ArrayList.
        /// </summary>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            ArrayList arr = new ArrayList();
            int[] trans_verz;
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                trans_verz = Transport.GetLinkedObjects(ref manager , row.id);
                if (trans_verz.Length == 0)
                    arr.Add(row.id);
            }
            return arr;
        }

        /// <summary>
        /// SetElevationData gets loc1 as it came in, before any change. Positions and targets are
        /// set only when the branch exists and at least one of its targets is non-zero; otherwise
        /// loc1, loc2, ebeneX and both target outputs keep their incoming values.
        /// </summary>
        public static void TransformKoordinates(ref InventoryManager manager , int id , ref int idZiel1 , ref int idZiel2 , ref PointF loc1 , ref PointF loc2 , int ebeneY , ref int ebeneX , int objectsize , PositionKind richtung)
        {
            KosimSystemScreen.SetElevationData(ref manager , id , loc1 , (int)richtung);

            KosimInventory.VerzweigungRow row = Get(ref manager , id);
            if (row != null && (row.IDZiel1 != 0 | row.IDZiel2 != 0))
            {
                // Places the two outputs side by side on the same level. With ebeneY 2, ebeneX 3
                // and objectsize 40, loc1 becomes (120, 80), loc2 becomes (160, 80), and ebeneX
                // comes back as 4.
                loc1.Y = (float)(ebeneY * objectsize);
                loc1.X = (float)(ebeneX * objectsize);
                loc2.Y = (float)(ebeneY * objectsize);
                ebeneX = ebeneX + 1;
                loc2.X = (float)(ebeneX * objectsize);
                // Each target is the id of a Transport row. The output is that transport's own
                // IDZiel, so the layout skips over the transport to the element behind it, or gets
                // 0 if the transport is missing.
                KosimInventory.TransportRow row1 = Transport.Get(ref manager , row.IDZiel2);
                if (row1 != null)
                {
                    idZiel2 = row1.IDZiel;
                }
                else
                {
                    idZiel2 = 0;
                }

                row1 = Transport.Get(ref manager , row.IDZiel1);
                if (row1 != null)
                {
                    idZiel1 = row1.IDZiel;
                }
                else
                {
                    idZiel1 = 0;
                }
            }
        }

        /// <summary>
        /// Returns the smallest GKKRechts, starting from the first row. For values 5, 2 and 9 the
        /// result is 2. With no rows it returns -1. Despite its name, mx holds the minimum.
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Verzweigung.Rows.Count > 0)
            {
                double mx = ((KosimInventory.VerzweigungRow)manager.dsKosimInventory.Verzweigung.Rows[0]).GKKRechts;
                foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
                {
                    if (row.GKKRechts < mx)
                        mx = row.GKKRechts;
                }
                return mx;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Same pattern as GetMinGKKRechts, applied to GKKHoch, with -1 for an empty table.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Verzweigung.Rows.Count > 0)
            {
                double mx = ((KosimInventory.VerzweigungRow)manager.dsKosimInventory.Verzweigung.Rows[0]).GKKHoch;
                foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
                {
                    if (row.GKKHoch < mx)
                        mx = row.GKKHoch;
                }
                return mx;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the largest GKKRechts. For values 5, 2 and 9 the result is 9, and with no rows
        /// it is -1.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Verzweigung.Rows.Count > 0)
            {
                double mn = ((KosimInventory.VerzweigungRow)manager.dsKosimInventory.Verzweigung.Rows[0]).GKKRechts;
                foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
                {
                    if (row.GKKRechts > mn)
                        mn = row.GKKRechts;
                }
                return mn;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Same pattern as GetMaxGKKRechts, applied to GKKHoch.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Verzweigung.Rows.Count > 0)
            {
                double mn = ((KosimInventory.VerzweigungRow)manager.dsKosimInventory.Verzweigung.Rows[0]).GKKHoch;
                foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
                {
                    if (row.GKKHoch > mn)
                        mn = row.GKKHoch;
                }
                return mn;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Passes each row's coordinates, the shared factor and the given minimum values to
        /// KosimSystemScreen.SetScreenKoordinates, one row at a time.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager , double faktor , double minGKKRechts , double minGKKHoch)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager , row.id , faktor , row.GKKRechts , row.GKKHoch , minGKKRechts , minGKKHoch);
            }
        }

        /// <summary>
        /// Check
        /// </summary>

        static public string chObjectCaption = "";  //Objektbezeichnung
        /// <summary>
        /// chObjectCaption is empty until ReadCheck sets it, and it is shared by all checks of this
        /// class. chBezeichnung is passed unchanged into every Check.CompareBezeichnung call.
        /// </summary>
        static public CheckBezeichnung chBezeichnung = new CheckBezeichnung(); //neuer Check auf doppelten Namen

        /// <summary>
        /// Stores the caption read by Check.ReadObjectCaption. It then moves the reader forward and
        /// returns at the first end element, whatever its name.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (tr.Name.CompareTo("Element") == 0)
                            {
                                tr.GetAttribute("typ");
                            }
                            break;
                        }

                    case XmlNodeType.EndElement:
                        {
                            return;
                        }
                }
            }
        }
        /// <summary>
        /// führt bei allen Verzweigungs-Elementen einen Check durch
        /// und schreibt die Meldungen in der Ergebnistabelle
        /// </summary>
        /// <returns>Meldungsanzahl</returns>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Adds up the message counts of two checks per row, the missing-name check and the
            // outflow-curve check. Row labels go in both as the caption and as the checked value.
            int mcount = 0;
            foreach (KosimInventory.VerzweigungRow row in invent.Verzweigung)
            {
                mcount = mcount + CheckNameVorhanden(row.Bezeichnung , row.Bezeichnung , ProtokollKind.DataSet);
                mcount = mcount + CheckKennlinieAblauf(row.Bezeichnung.ToString() , row.id , ProtokollKind.DataSet , row.AblaufkennlinieBenDef);

            }

            return mcount;
        }

        /// <summary>
        /// A name made only of whitespace counts as missing and produces one error message through
        /// Check.CreateMeldung. Any other name gives 0. elementbezeichnung must not be null,
        /// because Trim is called on it.
        /// </summary>
        public static int CheckNameVorhanden(string bezeichnung , string elementbezeichnung , ProtokollKind pK)
        {
            if (elementbezeichnung.Trim() == string.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Verzweigung , bezeichnung , KosimObjektX.Bezeichnung , KosimCheck.ObjektNameFehlt , Meldungstyp.Fehler , pK);
            }
            return 0;
        }
        
        /// <summary>
        /// Works on the shared InventoryManager.Manager and not on a passed-in manager. It reports
        /// the result of IsUnique to CheckEindeutigkeit, then returns the message count from
        /// Check.CompareBezeichnung, which compares the old label with the new one.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung , string elementbezeichnung , ProtokollKind pK)
        {
            InventoryManager myInventoryManager = InventoryManager.Manager;
            myInventoryManager.CheckEindeutigkeit(IsUnique(ref myInventoryManager , elementbezeichnung) , myInventoryManager.dsKosimInventory.Verzweigung , elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption , bezeichnung , InventoryManager.chrm.GetString("Bezeichnung") , elementbezeichnung , IsUnique(ref myInventoryManager , elementbezeichnung) , chBezeichnung , pK);
        }

        /// <summary>
        /// Uses the Ablauf curve kind and the VERZWEIGUNG type for this branch id. bendef tells the
        /// curve check whether the user-defined curve is switched on.
        /// </summary>
        private static int CheckKennlinieAblauf(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Ablaufkennlinie"), id, KosimObjekt.Objekttyp.VERZWEIGUNG, KennlinienartKind.Ablauf, protokollKind, bendef);
        }

        /// <summary>
        /// Hooks Column_Changing to the inventory table. Each further call adds another
        /// subscription, and then every change runs the check once per subscription.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Verzweigung.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }
        

        /// <summary>
        /// Column_Changing wird bei Änderung eines Spalteninhaltes ausgelöst
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // checkInfo is reset on every column change. The name check that follows runs only for
            // Bezeichnung, and ColumnChanging fires before the new value is stored, so the row
            // still carries its old label during the uniqueness test.
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }

        }


        /// <summary>
        /// The id filter is written as a quoted string literal. Both targets of each matching row
        /// are replaced by whatever manager.CheckAndSetBinding returns for them.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            foreach (KosimInventory.VerzweigungRow row in myInventoryManager.dsKosimInventory.Verzweigung.Select("id = '" + idObject.ToString() + "'"))
            {
                row.IDZiel1 = myInventoryManager.CheckAndSetBinding(row.IDZiel1);
                row.IDZiel2 = myInventoryManager.CheckAndSetBinding(row.IDZiel2);
            }
        }


        /// <summary>
        /// For each merge row whose id KosimSystem.Exists reports, a free id is chosen first.
        /// References in Transport, Kennlinie, KosimSystem and KosimSystemScreen are rewritten
        /// while the row still holds its old id, and only then are the row's id and label changed.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.VerzweigungRow row in manager.dsMerge.Verzweigung.Rows)
            {
                int idLocal = Verzweigung.GetID(ref manager, row.Bezeichnung);
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int newID = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, newID);
                    row.id = newID;
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, KosimObjekt.Objekttyp.VERZWEIGUNG, true);
                }
            }
        }

        /// <summary>
        /// Rewrites idOld to idNew in the other tables that refer to a branch id. Kennlinie is
        /// included so that the branch's curves follow it.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Renumbers the targets of merge rows. With IDZiel1 12, idOld 12 and idNew 40, IDZiel1
        /// becomes 40, and IDZiel2 is changed separately by the same test.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.VerzweigungRow row in myInventoryManager.dsMerge.Verzweigung.Rows)
            {
                if (row.IDZiel1 == idOld)
                {
                    row.IDZiel1 = idNew;
                }
                if (row.IDZiel2 == idOld)
                {
                    row.IDZiel2 = idNew;
                }
            }
        }


        /// <summary>
        /// Copies each merge row into a new inventory row by its ItemArray, so the id stays the
        /// same. The KosimSystem and screen entries for that id are then merged in.
        /// CheckAndSet_Merge is the method here that gives clashing merge rows new ids first.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            KosimInventory.VerzweigungRow rowNewElement;
            foreach (KosimInventory.VerzweigungRow row in manager.dsMerge.Verzweigung.Rows)
            {
                rowNewElement = manager.dsKosimInventory.Verzweigung.NewVerzweigungRow();
                rowNewElement.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Verzweigung.AddVerzweigungRow(rowNewElement);
                KosimSystem.ReadMergeInInventory(ref manager, rowNewElement.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, rowNewElement.id);
            }
        }

    }

}
