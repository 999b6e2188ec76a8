/*
 * Keeps simulation base-data rows in the Simulationsgrunddaten table of a KosimProcess dataset,
 * one row per simulation type. RowInit gives a new row a free ID and defaults; Read (CSV) and
 * ReadBin (binary) then overwrite the fields in one fixed order and add the row. WriteBin emits
 * the rows of one simulation type in the order ReadBin expects, and records each record's stream
 * bounds in static fields of BINManager. The Get methods filter the table by simulation type to
 * return the start date, the end date or the list of simulated calendar years.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Globalization;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Diese Klasse verwaltet Objekte vom Typ <c>Simulationsgrunddaten</c>.
	/// </summary>
	public class Simulationsgrunddaten: KosimObjekt
	{
		// ****
		// **** DATENELEMENTE
		// ****

		/// <summary>
		/// <para>
		/// Globalisation-Culture, Datum in Kosim-Daten, 
		/// Importfunktion
		/// </para>
		/// </summary>
		public static CultureInfo DATACULTURE = Data.Inventory.Simulationsgrunddaten.DATACULTURE;

		public Simulationsgrunddaten() : base()
		{
		}

		/// <summary>
		/// Initialisiert einen Datensatz der Tabelle.
		/// </summary>
		private static void RowInit(ref KosimProcess.SimulationsgrunddatenRow row)
		{
			// Apart from this ID, both readers overwrite every value set here, so the defaults
			// only last for rows built elsewhere from RowInit.
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.DeltaT = 0;
			row.Ganglinienausgabe = false;
			row.Ganglinienbeginn = new System.DateTime(1972, 1, 1); 
			row.Ganglinienende = new System.DateTime(1972, 6, 30);
			row.IDRegen = 0;
			row.MindestDNBeiRueckstau = 0;
			row.ProzentEinstauwasserstand = 0;
			row.Simulationsbeginn = new System.DateTime(1972, 1, 1); 
			// The display strings use the current thread culture, while the file dates are parsed
			// and written with DATACULTURE.
			row.SimulationsbeginnAsString = row.Simulationsbeginn.ToShortDateString();
			row.Simulationsende = new System.DateTime(1972, 6, 30);
			row.SimulationsendeAsString = row.Simulationsende.ToShortDateString();
			row.Simulationsdauer = 0;
			row.StatRueckstauInHaltung = false;
			row.StatVolumenVerringerungQt24 = false;
			row.TypUeberregnung = 0;
			row.TypUeberregnungAsString = "";
			row.RetParam = 0;
			row.VerdunstungBeiEreignis = false;
			row.Regenintensitaet = 0;
			row.BemessungsgroesseKlaeranlage = 0;
		}

		/// <summary>
		/// Liest den CSV-Datensatz von Datendatei und 
		/// schreibt die Daten in die Tabelle der Datasetinstanz.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.SimulationsgrunddatenRow row = dsKosimProcess.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
			// die ID ist hier überflüssig
			RowInit(ref row);
			// The reads must follow the column order of the file, because CSVReader is consumed
			// one field at a time.
			row.Simulationstyp = csv.ReadInt32();
			row.DeltaT = csv.ReadInt32();
			row.Simulationsbeginn = System.DateTime.Parse(csv.ReadString(),DATACULTURE);
			row.SimulationsbeginnAsString = row.Simulationsbeginn.ToShortDateString();
			row.Simulationsende = System.DateTime.Parse(csv.ReadString(),DATACULTURE);
			row.SimulationsendeAsString = row.Simulationsende.ToShortDateString();
			// Simulationsdauer counts whole days and excludes the end day: 1972-01-01 to
			// 1972-06-30 gives 181.
			System.TimeSpan span = row.Simulationsende - row.Simulationsbeginn;
			row.Simulationsdauer = span.Days;
			row.Ganglinienbeginn = System.DateTime.Parse(csv.ReadString(),DATACULTURE);
			row.Ganglinienende = System.DateTime.Parse(csv.ReadString(),DATACULTURE);
			row.Ganglinienausgabe = csv.ReadBoolean();
			row.VerdunstungBeiEreignis = csv.ReadBoolean();
			row.StatRueckstauInHaltung = csv.ReadBoolean();
			row.MindestDNBeiRueckstau = csv.ReadSingle();
			row.StatVolumenVerringerungQt24 = csv.ReadBoolean();
			row.ProzentEinstauwasserstand = csv.ReadSingle();
			row.TypUeberregnung = csv.ReadInt32();
			// The numeric type is turned into its UeberregnungKind name, which is then looked up
			// as a localized resource. A value that is not defined in the enum gives a null name,
			// and ResourceManager.GetString throws on null.
			row.TypUeberregnungAsString = manager.rm.GetString(System.Enum.GetName(typeof(UeberregnungKind),row.TypUeberregnung));
			row.IDRegen = csv.ReadInt32();
			row.RetParam = csv.ReadInt32();
			row.Regenintensitaet = csv.ReadSingle();
			row.BemessungsgroesseKlaeranlage = csv.ReadSingle();
			// The row joins the table only after every field has been read, so an exception during
			// parsing leaves the table unchanged.
			dsKosimProcess.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
		}

		/// <summary>
		/// Schreibt die Tabelleninhalte in den Stream eines
		/// <c>CSVWriter</c>-Objekts .
		/// </summary>
		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}

		/// <summary>
		/// Schreibt den Kopf mit Spaltennamen in den über einem
		/// <c>CSVWriter</c>-Objekt angegebenen Stream.
		/// </summary>
		private static void WriteHeader(ref CSVWriter csv)
		{
		}

		public static void ReadBin(ref System.IO.BinaryReader bin, ref ProcessManager manager, Simulationstyp simtype)
		{
			KosimProcess.SimulationsgrunddatenRow row = manager.dsKosimProcess.Simulationsgrunddaten.NewSimulationsgrunddatenRow();
			RowInit(ref row);
			// The binary record does not contain the simulation type, so it is taken from the
			// caller's parameter.
			row.Simulationstyp = (int)simtype;
			// The stream holds DeltaT in seconds and the row holds it in minutes. Integer division
			// truncates: 300 gives 5 and 90 gives 1.
			row.DeltaT = bin.ReadInt32() / 60;
			row.Simulationsbeginn = System.DateTime.Parse(bin.ReadString(),DATACULTURE);
			row.SimulationsbeginnAsString = row.Simulationsbeginn.ToShortDateString();
			row.Simulationsende = System.DateTime.Parse(bin.ReadString(),DATACULTURE);
			row.SimulationsendeAsString = row.Simulationsende.ToShortDateString();
			System.TimeSpan span = row.Simulationsende - row.Simulationsbeginn;
			row.Simulationsdauer = span.Days;
			row.Ganglinienbeginn = System.DateTime.Parse(bin.ReadString(),DATACULTURE);
			row.Ganglinienende = System.DateTime.Parse(bin.ReadString(),DATACULTURE);
			row.Ganglinienausgabe = bin.ReadBoolean();
			row.VerdunstungBeiEreignis = bin.ReadBoolean();
			row.StatRueckstauInHaltung = bin.ReadBoolean();
			row.MindestDNBeiRueckstau = bin.ReadSingle();
			row.StatVolumenVerringerungQt24 = bin.ReadBoolean();
			row.ProzentEinstauwasserstand = bin.ReadSingle();
			row.TypUeberregnung = bin.ReadInt32();
			row.TypUeberregnungAsString = manager.rm.GetString(System.Enum.GetName(typeof(UeberregnungKind),row.TypUeberregnung));
			row.IDRegen = bin.ReadInt32();
			row.RetParam = bin.ReadInt32();
			row.Regenintensitaet = bin.ReadSingle();
			row.BemessungsgroesseKlaeranlage = bin.ReadSingle();
			// Only the binary format carries Schneeschmelze, and Read never sets it.
			row.Schneeschmelze = bin.ReadBoolean();
			manager.dsKosimProcess.Simulationsgrunddaten.AddSimulationsgrunddatenRow(row);
		}

		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			// The id is never incremented, so every record is written with id 0.
			int id = 0;
			foreach (KosimProcess.SimulationsgrunddatenRow row 
				in dsKosimProcess.Simulationsgrunddaten.Rows)
			{
				// Rows of other simulation types are skipped. Simulationstyp itself is not
				// written, because ReadBin takes it from its parameter.
				if (row.Simulationstyp == (int)simtype)
				{
					// These static positions are overwritten for each matching row. After several
					// matches they hold the bounds of the last record.
					BINManager.StartDatensatz = (int)bin.BaseStream.Position;
					// A fixed integer and the id come before the fields, and ReadBin starts
					// reading at DeltaT, after these two values.
					bin.Write(1063);
					bin.Write(id);
					// Turns minutes back into the seconds that ReadBin divides by 60.
					bin.Write(row.DeltaT * 60);
					// Dates are written as strings in DATACULTURE so that ReadBin can parse them
					// with the same culture. The default DateTime format includes the time of day.
					bin.Write(row.Simulationsbeginn.ToString(DATACULTURE));
					bin.Write(row.Simulationsende.ToString(DATACULTURE));
					bin.Write(row.Ganglinienbeginn.ToString(DATACULTURE));
					bin.Write(row.Ganglinienende.ToString(DATACULTURE));
					bin.Write(row.Ganglinienausgabe);
					bin.Write(row.VerdunstungBeiEreignis);
					bin.Write(row.StatRueckstauInHaltung);
					bin.Write(row.MindestDNBeiRueckstau);
					bin.Write(row.StatVolumenVerringerungQt24);
					bin.Write(row.ProzentEinstauwasserstand);
					bin.Write(row.TypUeberregnung);
					bin.Write(row.IDRegen);
					bin.Write(row.RetParam);
					bin.Write(row.Regenintensitaet);
					bin.Write(row.BemessungsgroesseKlaeranlage);
					bin.Write(row.Schneeschmelze);
					BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
				}
			}
		}

		/// <summary>
		/// Liefert den Datum des Simulationsbeginns für den
		/// angebenen <c>Simulationstyp</c>.
		/// </summary>
		public static System.DateTime GetSimulationsbeginn(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			// If no row matches, this DateTime.MinValue is returned instead of a start date.
			System.DateTime dvalue = new DateTime(0);
			// The filter compares the column with the type number as a quoted literal, so DataView
			// converts it for comparison.
			string filterExpression = "(Simulationstyp = '"+
				((int)simtype).ToString()+"')";
			foreach (DataRowView rowView in 
				new DataView(dsKosimProcess.Simulationsgrunddaten,filterExpression,null,DataViewRowState.CurrentRows))
			{
				// Returns from inside the loop, so only the first matching row in view order is
				// used.
				return (DateTime)rowView["Simulationsbeginn"];
			}
			return dvalue;		
		}

		/// <summary>
		/// Liefert den Datum des Simulationsendes für den
		/// angebenen <c>Simulationstyp</c>.
		/// </summary>
		public static System.DateTime GetSimulationsende(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			// As with the start date, DateTime.MinValue signals that no row matches.
			System.DateTime dvalue = new DateTime(0);
			string filterExpression = "(Simulationstyp = '"+
				((int)simtype).ToString()+"')";
			foreach (DataRowView rowView in 
				new DataView(dsKosimProcess.Simulationsgrunddaten,filterExpression,null,DataViewRowState.CurrentRows))
			{
				return (DateTime)rowView["Simulationsende"];
			}
			return dvalue;		
		}

		/// <summary>
		/// Liefert eine <c>ArrayList</c> mit allen simulierten Jahren 
		/// für den angebenen <c>Simulationstyp</c>. Wird keine Simulation
		/// gefunden, wird <i>null</i> zurückgegeben.
		/// </summary>
		public static System.Collections.ArrayList GetSimulierteJahre(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			System.DateTime von = new DateTime(0);
			System.DateTime bis = new DateTime(0);
			System.Collections.ArrayList list = new ArrayList();
			string filterExpression = "(Simulationstyp = '"+
				((int)simtype).ToString()+"')";
			DataView ddv = new DataView(dsKosimProcess.Simulationsgrunddaten,
				filterExpression,null,DataViewRowState.CurrentRows);
			bool found = false;
			// All matching rows are visited, and the dates of the last one win.
			foreach (DataRowView rowView in ddv)
			{
				found = true;
				von = (DateTime)rowView["Simulationsbeginn"];
				bis = (DateTime)rowView["Simulationsende"];
			}
			// Null, not an empty list, signals that no row exists for this simulation type.
			if (!found)
			{
				return null;
			}
			// The range of years includes both ends: 1972-03-01 to 1973-02-28 gives 2 years and
			// the list [1972, 1973]. An end year before the start year gives zero or fewer years
			// and an empty list.
			int num_years = bis.Year - von.Year+1;
			for (int i = 0; i < num_years; i++)
			{
				list.Add(von.Year+i);
			}
			return list;
		}
	}
}
