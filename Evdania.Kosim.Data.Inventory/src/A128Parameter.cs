/*
 * Keeps the A128 parameter row of the inventory dataset and moves it between that table and three
 * storage formats: delimited text, binary and XML. Create and the three Read overloads build a
 * row, fill it with defaults through RowInit and, for Read, overwrite the fields from the source;
 * Read adds the row to dsMerge instead of dsKosimInventory whenever manager.Merge is set. The
 * three Write overloads iterate the rows of dsKosimInventory only, emitting the fields in one
 * fixed order. The text and binary formats are positional, so the field order in each Read must
 * stay aligned with its Write. The static bIsCreated flag is shared by all managers.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Data;
using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
   /// <summary>
    /// Klasse für den A128 Datenbestand.
    /// </summary>
    public class A128Parameter : KosimObjekt
    {
        /// <summary>
        /// Kennzeichen, ob der Datenbestand bereits angelegt wurde.
        /// </summary>
        public static bool bIsCreated;

        /// <summary>
        /// Anlegen des Datenbestands mit Standardwerten, falls noch nicht geschehen.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        public static void Create(ref InventoryManager manager)
        {
            // The flag is static, so it is shared by every manager instance, and only this method
            // sets it. Once a row has been added, later calls add a row only to a manager whose
            // table holds no row with id 0.
            if (!bIsCreated || !Exist(ref manager, 0))
            {
                // NewA128ParameterRow only builds a detached row with the table's schema; it
                // becomes part of the table when AddA128ParameterRow runs two lines below.
                KosimInventory.A128ParameterRow row = manager.dsKosimInventory.A128Parameter.NewA128ParameterRow();
                RowInit(ref row);
                manager.dsKosimInventory.A128Parameter.AddA128ParameterRow(row);
                // The flag is set only after the row has been added, so a failure in RowInit or in
                // the add leaves it false and the next call tries again.
                bIsCreated = true;
            }
        }

        /// <summary>
        /// Rückgabe des zum Datenbestand gehörigen DataRow Objekts.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <returns>DataRow A128-Parameter</returns>
        public static KosimInventory.A128ParameterRow Get(ref InventoryManager manager)
        {
            // Returns the first row in table order, or null when the table is empty; the loop with
            // break is just a way to take the first element.
            KosimInventory.A128ParameterRow row = null;
            foreach (KosimInventory.A128ParameterRow parameter in manager.dsKosimInventory.A128Parameter)
            {
                row = parameter;
                break;
            }
            return row;
        }

        /// <summary>
        /// Initialisierung einer DataRow mit Standardwerten.
        /// </summary>
        /// <param name="row">DataRow A128-Parameter</param>
        private static void RowInit(ref KosimInventory.A128ParameterRow row)
        {
            // Every row built through RowInit gets id 0, and no format reads or writes id, so
            // every loaded row also carries 0; Create's Exist(ref manager, 0) check relies on this
            // key.
            row.id = 0;
            row.MittlereHNAAusZeitreihe = 0;
            row.MittlereHNA = 800.0;
            row.TypNiedrigwasserabfluss = 1;
            row.Niedrigwasserabfluss = 0.0;
            row.StandardbemessungA128 = true;
            row.MinEinflusswertStarkverschmutz = 1.0;
            row.TypEinflusswertHNA = 0;
            row.EinflusswertHNA = 0.0;
            row.FaktorEinflusswertKanalablager = 1.0;
            row.MaximaleRegenabflussspende = 2.0;
            row.EntlastungsrateGE25LE75 = true;
            row.FaktorEntlastungsrate = 1.0;
            row.GewaehltesVolAusVorhandenem = false;
        }

        /// <summary>
        /// Prüfung ob der Datenbestand existiert.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <param name="id">Key</param>
        /// <returns>Ergebnis</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Counts every row with the given id; the result is true when at least one matches.
            var parameter = from c in manager.dsKosimInventory.A128Parameter where (c.id == id) select c;
            return (parameter.Count() > 0);
        }


        /// <summary>
        /// Einlesen des Datenbestands aus Textdatei.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <param name="csv">Objekt zum Einlesen der Textdatei</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.A128ParameterRow row;
            // The same Merge test is repeated before the add, and both must agree because a row
            // made by one DataTable's NewRow cannot be added to another table.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.A128Parameter.NewA128ParameterRow();
            }
            else
            {
                row = manager.dsMerge.A128Parameter.NewA128ParameterRow(); 
            }
            // Every field except id is overwritten below, so here RowInit mainly supplies id = 0
            // and a fully set row in case a read throws.
            RowInit(ref row);

			// Values are consumed positionally in exactly Write's order. The identifier string
			// that Write puts first on each line is not read here, so this method starts at the
			// first value.
			row.MittlereHNAAusZeitreihe = csv.ReadInt32();
			row.MittlereHNA = csv.ReadDouble();
			row.TypNiedrigwasserabfluss = csv.ReadInt32();
			row.Niedrigwasserabfluss = csv.ReadDouble();
			row.StandardbemessungA128 = csv.ReadBoolean();
			row.MinEinflusswertStarkverschmutz = csv.ReadDouble();
			row.TypEinflusswertHNA = csv.ReadInt32();
			row.EinflusswertHNA = csv.ReadDouble();
			row.FaktorEinflusswertKanalablager = csv.ReadDouble();
			row.MaximaleRegenabflussspende = csv.ReadDouble();
			row.EntlastungsrateGE25LE75 = csv.ReadBoolean();
			row.FaktorEntlastungsrate = csv.ReadDouble();
			row.GewaehltesVolAusVorhandenem = csv.ReadBoolean();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.A128Parameter.AddA128ParameterRow(row);
            }
            else
            {
                manager.dsMerge.A128Parameter.AddA128ParameterRow(row);
            }
        }

        /// <summary>
        /// Schreiben des Datenbestands in Textdatei.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <param name="csv">Objekt zum Schreiben der Textdatei</param>
        /// <param name="withHeader">Kopfzeile schreiben</param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is optional; WriteHeader emits it once, before any data lines.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            // The localized identifier is looked up once and written as the first cell of every
            // data line.
            String kennung = manager.rm.GetString("CSVKennungA128Parameter");

			// One line per row in the main table; with the single row from Create or Read this is
			// one line.
			foreach (KosimInventory.A128ParameterRow row in manager.dsKosimInventory.A128Parameter)
			{
                csv.WriteString(kennung);
				csv.WriteInt32(row.MittlereHNAAusZeitreihe);
				csv.WriteDouble(row.MittlereHNA);
				csv.WriteInt32(row.TypNiedrigwasserabfluss);
				csv.WriteDouble(row.Niedrigwasserabfluss);
				csv.WriteBoolean(row.StandardbemessungA128);
				csv.WriteDouble(row.MinEinflusswertStarkverschmutz);
				csv.WriteInt32(row.TypEinflusswertHNA);
				csv.WriteDouble(row.EinflusswertHNA);
				csv.WriteDouble(row.FaktorEinflusswertKanalablager);
				csv.WriteDouble(row.MaximaleRegenabflussspende);
				csv.WriteBoolean(row.EntlastungsrateGE25LE75);
				csv.WriteDouble(row.FaktorEntlastungsrate);
				csv.WriteBoolean(row.GewaehltesVolAusVorhandenem);
				csv.NextLine();
			}
		}

		/// <summary>
		/// Schreiben des CSV Kopfes.
		/// </summary>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A template row that is never added to the table; it exists only so GetTypeCode can
            // name each column's type. For example, MittlereHNA is a double, so its header cell is
            // the localized label followed by "_Double", while TypNiedrigwasserabfluss gives
            // "_Int32" and StandardbemessungA128 gives "_Boolean".
            KosimInventory.A128ParameterRow row = manager.dsKosimInventory.A128Parameter.NewA128ParameterRow(); //Template
            RowInit(ref row);
            // This fixed marker is not localized, unlike the column labels that follow it.
            csv.WriteString("HEADER_A128Parameter");
            csv.WriteString(manager.rm.GetString("MittlereJahresniederschlagshoeheAusZeitreihe") + "_" + row.MittlereHNAAusZeitreihe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlereJahresniederschlagshoehe") + "_" + row.MittlereHNA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypNiedrigwasserabfluss") + "_" + row.TypNiedrigwasserabfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Niedrigwasserabfluss") + "_" + row.Niedrigwasserabfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StandardbemessungA128") + "_" + row.StandardbemessungA128.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MinimalerEinflusswertStarkverschmutzer") + "_" + row.MinEinflusswertStarkverschmutz.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypEinflusswertJahresniederschlagshoehe") + "_" + row.TypEinflusswertHNA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("EinflusswertJahresniederschlagshoehe") + "_" + row.EinflusswertHNA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorEinflusswertKanalablagerungen") + "_" + row.FaktorEinflusswertKanalablager.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaximaleRegenabflussspende") + "_" + row.MaximaleRegenabflussspende.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("EntlastungsrateGE25LE75") + "_" + row.EntlastungsrateGE25LE75.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorEntlastungsrate") + "_" + row.FaktorEntlastungsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GewaehltesVolumenAusVorhandenemUebernehmen") + "_" + row.GewaehltesVolAusVorhandenem.GetTypeCode().ToString());
            csv.NextLine();
        }


		/// <summary>
		/// Einlesen des Datenbestands aus Binärdatei.
		/// </summary>
		/// <param name="manager">Datenmanager</param>
		/// <param name="bin">Objekt zum Einlesen der Binärdatei</param>
		public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.A128ParameterRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.A128Parameter.NewA128ParameterRow();
            }
            else
            {
                row = manager.dsMerge.A128Parameter.NewA128ParameterRow();
            }
            RowInit(ref row);

			// BinaryReader reads 4 bytes per Int32, 8 per Double and 1 per Boolean, so the
			// sequence of types must match Write's exactly or every later field is shifted. The
			// value Write puts before each row is not read here; reading starts at the first
			// field.
			row.MittlereHNAAusZeitreihe = bin.ReadInt32();
			row.MittlereHNA = bin.ReadDouble();
			row.TypNiedrigwasserabfluss = bin.ReadInt32();
			row.Niedrigwasserabfluss = bin.ReadDouble();
			row.StandardbemessungA128 = bin.ReadBoolean();
			row.MinEinflusswertStarkverschmutz = bin.ReadDouble();
			row.TypEinflusswertHNA = bin.ReadInt32();
			row.EinflusswertHNA = bin.ReadDouble();
			row.FaktorEinflusswertKanalablager = bin.ReadDouble();
			row.MaximaleRegenabflussspende = bin.ReadDouble();
			row.EntlastungsrateGE25LE75 = bin.ReadBoolean();
			row.FaktorEntlastungsrate = bin.ReadDouble();
			row.GewaehltesVolAusVorhandenem = bin.ReadBoolean();

			if (!manager.Merge)
            {
                manager.dsKosimInventory.A128Parameter.AddA128ParameterRow(row);
            }
            else
            {
                manager.dsMerge.A128Parameter.AddA128ParameterRow(row);
            }
        }

        /// <summary>
        /// Schreiben des Datenbestands in Binärdatei.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <param name="bin">Objekt zum Schreiben der Binärdatei</param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.A128ParameterRow row in manager.dsKosimInventory.A128Parameter)
            {
                // Written before the fields of every row; Read(BinaryReader) does not consume it
                // and begins with MittlereHNAAusZeitreihe.
                bin.Write(176);

				bin.Write(row.MittlereHNAAusZeitreihe);
				bin.Write(row.MittlereHNA);
				bin.Write(row.TypNiedrigwasserabfluss);
				bin.Write(row.Niedrigwasserabfluss);
				bin.Write(row.StandardbemessungA128);
				bin.Write(row.MinEinflusswertStarkverschmutz);
				bin.Write(row.TypEinflusswertHNA);
				bin.Write(row.EinflusswertHNA);
				bin.Write(row.FaktorEinflusswertKanalablager);
				bin.Write(row.MaximaleRegenabflussspende);
				bin.Write(row.EntlastungsrateGE25LE75);
				bin.Write(row.FaktorEntlastungsrate);
				bin.Write(row.GewaehltesVolAusVorhandenem);
			}
		}



		/// <summary>
		/// Einlesen des Datenbestands aus XML-Datei.
		/// </summary>
		/// <param name="manager">Datenmanager</param>
		/// <param name="tr">Objekt zum Einlesen der XML-Datei</param>
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.A128ParameterRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.A128Parameter.NewA128ParameterRow();
            }
            else
            {
                row = manager.dsMerge.A128Parameter.NewA128ParameterRow();
            }
            RowInit(ref row);

            // Nodes are consumed until the closing A128Parameter tag, where the row is added and
            // the method returns. If the stream ends first, the loop exits and the partly filled
            // row is never added to any table.
            while (tr.Read())
            {
                String temp = String.Intern(tr.Name);
                switch (tr.NodeType)
                {

                    case XmlNodeType.Element: //<Attribut>
						// Names are compared one by one; an element that matches none of them is
						// ignored. Any field whose element is absent keeps its RowInit default;
						// for example, a file without Niedrigwasserabfluss yields 0.0.
						if (tr.Name.CompareTo("MittlereJahresniederschlagshoeheAusZeitreihe") == 0)
						{
							row.MittlereHNAAusZeitreihe = XMLHelper.getElementInt32(tr);
						}
						else if (tr.Name.CompareTo("MittlereJahresniederschlagshoehe") == 0)
						{
							row.MittlereHNA = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("TypNiedrigwasserabfluss") == 0)
						{
							row.TypNiedrigwasserabfluss = XMLHelper.getElementInt32(tr);
						}
						else if (tr.Name.CompareTo("Niedrigwasserabfluss") == 0)
						{
							row.Niedrigwasserabfluss = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("StandardbemessungA128") == 0)
						{
							row.StandardbemessungA128 = XMLHelper.getElementBoolean(tr);
						}
						else if (tr.Name.CompareTo("MinimalerEinflusswertStarkverschmutzer") == 0)
						{
							row.MinEinflusswertStarkverschmutz = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("TypEinflusswertJahresniederschlagshoehe") == 0)
						{
							row.TypEinflusswertHNA = XMLHelper.getElementInt32(tr);
						}
						else if (tr.Name.CompareTo("EinflusswertJahresniederschlagshoehe") == 0)
						{
							row.EinflusswertHNA = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("FaktorEinflusswertKanalablagerungen") == 0)
						{
							row.FaktorEinflusswertKanalablager = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("MaximaleRegenabflussspende") == 0)
						{
							row.MaximaleRegenabflussspende = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("MaxVsEntlastungsrateGE25LE75") == 0 || tr.Name.CompareTo("EntlastungsrateGE25LE75") == 0)
						{
							// Either of the two element names tested above sets this field, while
							// Write emits only EntlastungsrateGE25LE75.
							row.EntlastungsrateGE25LE75 = XMLHelper.getElementBoolean(tr);
						}
						else if (tr.Name.CompareTo("FaktorEntlastungsrate") == 0)
						{
							row.FaktorEntlastungsrate = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("GewaehltesVolumenAusVorhandenemUebernehmen") == 0)
						{
							row.GewaehltesVolAusVorhandenem = XMLHelper.getElementBoolean(tr);
						}
                        break;

                    case XmlNodeType.EndElement: //</Attribut>
                        // End tags of the single-value elements fall through here; only the
                        // closing tag of the enclosing A128Parameter element completes the row.
                        if (tr.Name.CompareTo("A128Parameter") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.A128Parameter.AddA128ParameterRow(row);
                            }
                            else
                            {
                                manager.dsMerge.A128Parameter.AddA128ParameterRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Schreiben des Datenbestads in XML-Datei.
        /// </summary>
        /// <param name="manager">Datenmanager</param>
        /// <param name="tw">XML-Datei zum schreiben</param>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            // Each row becomes its own A128Parameter element. Read(XmlTextReader) stops at the
            // first closing tag, so one Read call consumes one such element.
            foreach (KosimInventory.A128ParameterRow row in manager.dsKosimInventory.A128Parameter)
            {
                tw.WriteStartElement("A128Parameter");

                //Einzelattribute schreiben
				tw.WriteElementString("MittlereJahresniederschlagshoeheAusZeitreihe", row.MittlereHNAAusZeitreihe.ToString());
				// Doubles are formatted with manager.nf, while integers and booleans use plain
				// ToString(); bool.ToString() yields True or False.
				tw.WriteElementString("MittlereJahresniederschlagshoehe", row.MittlereHNA.ToString(manager.nf));
				tw.WriteElementString("TypNiedrigwasserabfluss", row.TypNiedrigwasserabfluss.ToString());
				tw.WriteElementString("Niedrigwasserabfluss", row.Niedrigwasserabfluss.ToString(manager.nf));
				tw.WriteElementString("StandardbemessungA128", row.StandardbemessungA128.ToString());
				tw.WriteElementString("MinimalerEinflusswertStarkverschmutzer", row.MinEinflusswertStarkverschmutz.ToString(manager.nf));
				tw.WriteElementString("TypEinflusswertJahresniederschlagshoehe", row.TypEinflusswertHNA.ToString());
				tw.WriteElementString("EinflusswertJahresniederschlagshoehe", row.EinflusswertHNA.ToString(manager.nf));
				tw.WriteElementString("FaktorEinflusswertKanalablagerungen", row.FaktorEinflusswertKanalablager.ToString(manager.nf));
				tw.WriteElementString("MaximaleRegenabflussspende", row.MaximaleRegenabflussspende.ToString(manager.nf));
				tw.WriteElementString("EntlastungsrateGE25LE75", row.EntlastungsrateGE25LE75.ToString());
				tw.WriteElementString("FaktorEntlastungsrate", row.FaktorEntlastungsrate.ToString(manager.nf));
				tw.WriteElementString("GewaehltesVolumenAusVorhandenemUebernehmen", row.GewaehltesVolAusVorhandenem.ToString());

				// Closes the A128Parameter element, which produces the end tag that
				// Read(XmlTextReader) waits for before it adds the row.
				tw.WriteEndElement();
            }
        }
    }
}
