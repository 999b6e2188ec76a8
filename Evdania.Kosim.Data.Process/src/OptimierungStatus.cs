/*
 * Turns the optimisation's numeric end status into a localized reason and keeps both in the
 * KosimProcess dataset's OptimierungStatus table. Read (CSV) and ReadBin (binary) each read one
 * code, build the text and add a row; WriteBin writes only the code, so the text is rebuilt on
 * every read. Codes 13 to 15 insert steadyZyk or maxFailed from OptimierungParameterKonstant, so
 * those parameters must be loaded before the status, or the text shows 0. GetAbbruchgrund returns
 * the stored text.
 */
namespace Evdania.Kosim.Data.Process
{
	using System.IO;
	using System.Data;
	using Evdania.IO;


	/// <summary>
	/// Summary description for OptimierungStatus.
	/// </summary>
	public class OptimierungStatus : KosimObjekt
	{
		public OptimierungStatus()
			: base()
		{}

		/// <summary>
		/// Datenbank Row initialisieren
		/// </summary>
		/// <param name="row">DB-Row</param>
		private static void RowInit(ref KosimProcess.OptimierungStatusRow row)
		{
			// New rows get a fresh ID and empty defaults before the reader overwrites type, code
			// and text.
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.Status = 0;
			row.StatusAsString = "";
		}

		/// <summary>
		/// Datensatz aus Datei einlesen
		/// </summary>
		/// <param name="csv">CSV-Datei</param>
		public static void Read(ref CSVReader csv,ref KosimProcess dsKosimProcess,ref ProcessManager manager)
		{
			KosimProcess.OptimierungStatusRow row = dsKosimProcess.OptimierungStatus.NewOptimierungStatusRow();

			RowInit(ref row);
			// The CSV reader always files the status under KOSIM_OPTIMIERUNG; no type is read from
			// the file.
			row.Simulationstyp = (int)Simulationstyp.KOSIM_OPTIMIERUNG;
			// The code is the only value this record holds in the CSV stream.
			row.Status = csv.ReadInt32();

			// Codes 10 to 15 map to resource texts; example: code 13 with steadyZyk 20 gives the
			// "AbbruchNach" text, " 20 ", then the "ZyklenOhneVerbesserung" text.
			switch(row.Status)
			{
				case 10 :
					row.StatusAsString = ProcessManager.rmStr.GetString("BeendetNachBerechnungDerMaxZyklen");
					break;
				case 11 :
					row.StatusAsString = ProcessManager.rmStr.GetString("RestriktionImAusgangszustandNichtEingehalten");
					break;
				case 12 :
					row.StatusAsString = ProcessManager.rmStr.GetString("PopulationsgroesseGleich0");
					break;
				// The parameter lookup always uses KOSIM_OPTIMIERUNG, whatever the row's own type.
				case 13 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetSteadyZyk(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG).ToString();
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ZyklenOhneVerbesserung");
					break;
				// The int from GetMaxFailedSim is turned into text by the string concatenation
				// itself, with no explicit ToString.
				case 14 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetMaxFailedSim(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG);
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ErfolglosenSimulationenBeimErzeugenDerPopulation");
					break;
				case 15 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetMaxFailedSim(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG);
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ErfolglosenSimulationenBeimErzeugenImOptimierungsprozess");
					break;
				// Unknown codes are stored as their number, e.g. 7 becomes "7".
				default:
					row.StatusAsString = row.Status.ToString();
					break;
			}


			// Adding does not replace an earlier row, so repeated reads leave several rows per
			// type.
			dsKosimProcess.OptimierungStatus.AddOptimierungStatusRow(row);
		}

		/// <summary>
		/// Datensatz in Datei schreiben
		/// </summary>
		/// <param name="csv">CSV-Datei</param>
		public static void Write(ref CSVWriter csv,ref KosimProcess dsKosimProcess,ref ProcessManager manager,bool withHeader)
		{
		}

		/// <summary>
		/// Überschrift in CSV-Datei schreiben
		/// </summary>
		/// <param name="csv">CSV-Datei</param>
		private static void WriteHeader(ref CSVWriter csv)
		{
		}

		/// <summary>
		/// Datensatz aus binärer Datei einlesen
		/// </summary>
		/// <param name="bin">Binäre Datei</param>
		public static void ReadBin(ref BinaryReader bin,ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			KosimProcess.OptimierungStatusRow row = dsKosimProcess.OptimierungStatus.NewOptimierungStatusRow();

			RowInit(ref row);
			// Unlike the CSV path, the row's type comes from the caller, while the text lookups
			// below still use KOSIM_OPTIMIERUNG.
			row.Simulationstyp = (int)simtype;
			// As with the parameters, the type tag and record number must already be consumed;
			// this reads the code directly.
			row.Status = bin.ReadInt32();

			// Same mapping as in Read; a change to one switch has to be made in both.
			switch(row.Status)
			{
				case 10 :
					row.StatusAsString = ProcessManager.rmStr.GetString("BeendetNachBerechnungDerMaxZyklen");
					break;
				case 11 :
					row.StatusAsString = ProcessManager.rmStr.GetString("RestriktionImAusgangszustandNichtEingehalten");
					break;
				case 12 :
					row.StatusAsString = ProcessManager.rmStr.GetString("PopulationsgroesseGleich0");
					break;
				case 13 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetSteadyZyk(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG).ToString();
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ZyklenOhneVerbesserung");
					break;
				case 14 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetMaxFailedSim(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG);
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ErfolglosenSimulationenBeimErzeugenDerPopulation");
					break;
				case 15 :
					row.StatusAsString = ProcessManager.rmStr.GetString("AbbruchNach");
					row.StatusAsString += " ";
					row.StatusAsString += OptimierungParameterKonstant.GetMaxFailedSim(ref dsKosimProcess,Simulationstyp.KOSIM_OPTIMIERUNG);
					row.StatusAsString += " ";
					row.StatusAsString += ProcessManager.rmStr.GetString("ErfolglosenSimulationenBeimErzeugenImOptimierungsprozess");
					break;
				default:
					row.StatusAsString = row.Status.ToString();
					break;
			}
			dsKosimProcess.OptimierungStatus.AddOptimierungStatusRow(row);
		}

		/// <summary>
		/// Datensatz in Datei schreiben
		/// </summary>
		/// <param name="bin">Binäre Datei</param>
		public static void WriteBin(ref BINWriter bin,ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			// Stays 0, so every status record is written with record number 0.
			int parDatensatzNr =  0;

			// create filter
			string strFilter = "";

			// Only rows of the requested simulation type are written.
			strFilter += "Simulationstyp = '" + ((int)simtype) + "'";


			foreach(KosimProcess.OptimierungStatusRow row in dsKosimProcess.OptimierungStatus.Select(strFilter))
			{
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				bin.Write((int)EBINTyp.OptimierungStatus);
				bin.Write(parDatensatzNr);
				// StatusAsString is not written; ReadBin derives it again from this code.
				bin.Write(row.Status);

				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// Returns the formatted reason of the first status row for the type, or "" if there is
		/// none.
		/// </summary>
		internal static string GetAbbruchgrund(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			string filter = "(Simulationstyp = '" + ((int)sSimtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungStatus.Select(filter);

			foreach(KosimProcess.OptimierungStatusRow row in rows)
			{
				return row.StatusAsString;
			}
			return "";

		}
	}
}
