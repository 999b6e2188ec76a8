using System;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Genetische Lösungskandidaten(Optimierungsvariablen) 
    /// - Beschreibung der variablen Attribute zum Einlesen
    /// </summary>
	public class ChromosomKonstant : KosimObjekt
	{

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public ChromosomKonstant() { }

        /// <summary>
        /// Initialisiert eine Datenpufferzeile
        /// </summary>
        /// <param name="row">Datenpufferzeile</param>
        static private void RowInit(ref KosimProcess.ChromosomKonstantRow row)
        {

            row.Simulationstyp = 0;
            row.ID = 0;
            row.Typ = 0;
            row.IDObjekt = 0;
            row.Minimum = 0.0F;
            row.Maximum = 0.0F;
            row.Step = 0.0F;
            row.Wert = 0.0F;
            row.Attribut = "";
            row.AnzahlVarianten = 0;
            row.Einheit = "";
            row.Bezeichnung = "";
            row.TypBW = 0;
            row.TypBWAsString = "";
        }

        #region csv

        /// <summary>
        /// Liest einen Datensatz aus einer Datei
        /// </summary>
        /// <param name="csv">Referenz auf CSVReader object</param>
        /// <param name="dsKosimProcess">zu füllender Datensatz</param>
        /// <param name="manager">Referenz auf ProcessManager object</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.ChromosomKonstantRow row;			// Datenzeile
            // Datenzeile erzeugen und initializieren
            row = dsKosimProcess.ChromosomKonstant.NewChromosomKonstantRow();
            RowInit(ref row);

            // Reihenfolge des Einlesens:
            // 1. Simulationstyp => Simulationstyp IDRechenlauf => Rechenlauf IDChromosomKonstant => ChromosomKonstant

            row.Simulationstyp = csv.ReadInt32();
            // Column order is fixed: type, ID, kind, object, min, max, step, value, attribute,
            // variant count, unit, label, TypBW. Any change must be mirrored in the file format.
            row.ID = csv.ReadInt32();
            row.Typ = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();
            row.Minimum = csv.ReadSingle();
            row.Maximum = csv.ReadSingle();
            row.Step = csv.ReadSingle();
            row.Wert = csv.ReadSingle();
            row.Attribut = csv.ReadString();
            row.AnzahlVarianten = csv.ReadInt32();
            row.Einheit = csv.ReadString();
            row.Bezeichnung = csv.ReadString();
            row.TypBW = csv.ReadInt32();

            // The type number is turned into an enum name and then a localized string; a number
            // with no Objekttyp member gives a null name to the resource lookup.
            row.TypBWAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(Kosim.Data.Process.KosimObjekt.Objekttyp), row.TypBW));
                   
            // Datensatz in Datentabelle ablegen
            dsKosimProcess.ChromosomKonstant.AddChromosomKonstantRow(row);

        }

        /// <summary>
        /// Schreibt einen Datensatz in eine Datei
        /// </summary>
        /// <param name="csv">Referenz auf CSVWriter object</param>
        /// <param name="dsKosimProcess">zu schreibender Datensatz</param>
        /// <param name="manager">Referenz auf ProcessManager object</param>
        /// <param name="withHeader">Kopfzeile schreiben</param>		
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt die Kopfzeile einer Datei
        /// </summary>
        /// <param name="csv">Referenz auf CSVWriter Object</param>
        private static void WriteHeader(ref CSVWriter csv)
        {

        }
		#endregion
		#region bin

		/// <summary>
		/// Liest einen Datensatz aus einer binären Datei
		/// </summary>
		/// <param name="bin">Referenz auf BinaryReader object</param>
		/// <param name="dsKosimProcess">zu füllender Datensatz</param>
		/// <param name="simtype">zu lesender Simulationstyp</param>
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			KosimProcess.ChromosomKonstantRow row;			// Datenzeile
			// Datenzeile erzeugen und initializieren
			row = dsKosimProcess.ChromosomKonstant.NewChromosomKonstantRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			// Binary order must match WriteBin exactly, minus the leading tag and run number that
			// WriteBin puts before ID.
			row.ID = bin.ReadInt32();
			row.Typ = bin.ReadInt32();
			row.IDObjekt = bin.ReadInt32();
			row.Minimum = bin.ReadSingle();
			row.Maximum = bin.ReadSingle();
			row.Step = bin.ReadSingle();
			row.Wert = bin.ReadSingle();
			// Strings use the BinaryWriter length-prefixed format, so they can only be read back
			// with BinaryReader.ReadString.
			row.Attribut = bin.ReadString();
			row.AnzahlVarianten = bin.ReadInt32();
			row.Einheit = bin.ReadString();
			row.Bezeichnung = bin.ReadString();
			row.TypBW = bin.ReadInt32();

            row.TypBWAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(Kosim.Data.Process.KosimObjekt.Objekttyp), row.TypBW));
                   
			// Datensatz in Datentabelle ablegen
			dsKosimProcess.ChromosomKonstant.AddChromosomKonstantRow(row);
		}

		/// <summary>
		/// Schreibt einen Datensatz in eine binäre Datei
		/// </summary>
		/// <param name="bin">Referenz auf BinaryWriter object</param>
		/// <param name="dsKosimProcess">zu schreibender Datensatz</param>	
		/// <param name="simtype">zu lesender Simulationstyp</param>
		static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			int IDRechenlauf = 0;
			string strWhere;
			string strSort;

			// Reihenfolge des schreibens von Rechenlauf
			// Zunächst Rechenläufe, dann ChromosomKonstant, dann ChromosomBestand

            strWhere = "Simulationstyp = '" + ((int)simtype).ToString() + "'";            
			// Sorted by ID so constants appear in a stable order that the value records, sorted by
			// constant ID, follow.
			strSort = "ID";

			foreach (KosimProcess.ChromosomKonstantRow row in dsKosimProcess.ChromosomKonstant.Select(strWhere, strSort, System.Data.DataViewRowState.CurrentRows))
			{
				// Eintrag
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				// Tag 3200 and a run number of 0 precede every constant record; the constants
				// belong to a simulation type, not to a run.
				bin.Write(3200);
				bin.Write(IDRechenlauf); 
				bin.Write(row.ID);
				bin.Write(row.Typ);
				bin.Write(row.IDObjekt);
				bin.Write(row.Minimum);
				bin.Write(row.Maximum);
				bin.Write(row.Step);
				bin.Write(row.Wert);
				// A null Attribut, Einheit or Bezeichnung would make BinaryWriter.Write throw;
				// RowInit sets them to empty strings for rows built here.
				bin.Write(row.Attribut);
				bin.Write(row.AnzahlVarianten);
				bin.Write(row.Einheit);
				bin.Write(row.Bezeichnung);
				bin.Write(row.TypBW);
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}
		#endregion

		/// <summary>
		/// ermittelt alle Chromosomkonstanten für einen bestimmten Simulationstyp
		/// </summary>
		/// <param name="dsKosimProcess">begutachtender Prozessdatensatz</param>
		/// <param name="sSimtype">zu untersuchender Simulationstyp</param>
		/// <returns>Anzahl Chromosomal-Konstanten für gewünschten Simulationstyp</returns>
		internal static int GetAnzahl(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			String filter = @"(Simulationstyp = '" + ((int)sSimtype).ToString() + @"')";
			// DataTable.Select returns an empty array when nothing matches, so the count is 0 in
			// that case.
			System.Data.DataRow[] erg = dsKosimProcess.ChromosomKonstant.Select(filter);
			if (erg != null)
				return erg.Length;

			return 0;
		}
	}
}
