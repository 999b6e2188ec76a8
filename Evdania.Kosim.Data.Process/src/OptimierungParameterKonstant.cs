/*
 * Keeps the optimisation settings (population, cycle and generation limits, crossover and mutation
 * rates, target quantity) as rows of the KosimProcess dataset's OptimierungParameterKonstant
 * table. Read and ReadBin each build one row from a CSV or binary stream and add it, and WriteBin
 * writes a simulation type's rows back out in the layout ReadBin expects. The Get helpers filter
 * the table by Simulationstyp and answer from the first matching row, with "", 0, null or
 * nichtDefiniert when there is none. OptimierungStatus reads steadyZyk and maxFailed through these
 * helpers when it formats its texts.
 */
namespace Evdania.Kosim.Data.Process
{
    using System.IO;
    using System.Data;
    using Evdania.IO;

    /* ================================================================================
     * Parameter
     * ================================================================================
     */

	/// <summary>
	/// Summary description for OptimierungParameterKonstant.
	/// </summary>
	public class OptimierungParameterKonstant : KosimObjekt
	{
		/// <summary>
		/// Target quantity of the optimisation, stored as its integer value in the row's
		/// zielgroesse column.
		/// </summary>
		public enum Zielgroesse
		{
			/// <summary>
			/// Returned by GetZielgroesse when no row exists for the requested simulation type.
			/// </summary>
			nichtDefiniert = -1,
			Entlastungsmenge = 0,
			Entlastungsfracht = 1,
			Beckenvolumen = 2,
			Entlastungsrate = 3,
		}

		public OptimierungParameterKonstant()
			: base()
		{}

		/// <summary>
		/// Datenbank Row initialisieren
		/// </summary>
		/// <param name="row">DB-Row</param>
		private static void RowInit(ref KosimProcess.OptimierungParameterKonstantRow row)
		{
			// Every row gets a fresh ID and a value in every column, so columns a reader does not
			// fill keep these defaults.
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.seed = 0;
			row.popSize = 0;
			row.maxZyk = 0;
			row.minZyk = 0;
			row.steadyZyk = 0;
			row.maxGen = 0;
			row.minGen = 0;
			row.steadyGen = 0;
			row.generationNo = 0;
            row.crossoverRate = 0.0f;
			row.mutationRate = 0.0f;
			row.crossoverMutationRate = 0.0f;
			row.zielgroesse = 0;
			row.indexStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.selektionsfunktion = 0;
			row.maxSimultaneMutationen = 0;
			row.bSimultaneMutationenBenDef = false;
			row.bObjektinterneKreuzung = false;
			// Neither Read nor ReadBin sets hypercubeRate through normalMutRate, so rows built by
			// them keep 0.0 here.
			row.hypercubeRate = 0.0f;
			row.segmentRate = 0.0f;
			row.epsilon = 0.0f;
			row.sigma = 0.0f;
			row.uniformMutRate = 0.0f;
			row.detMutRate = 0.0f;
			row.normalMutRate = 0.0f;
            row.DiskretisierungOptimierung = 0.0f;
			row.maxFailed = 0;
            
        }

		/// <summary>
		/// Datensatz aus Datei einlesen
		/// </summary>
		/// <param name="csv">CSV-Datei</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess,ref ProcessManager manager)
		{
			// The row is created but stays detached from the table until the Add at the end, after
			// every field is filled.
			KosimProcess.OptimierungParameterKonstantRow row = dsKosimProcess.OptimierungParameterKonstant.NewOptimierungParameterKonstantRow();
			RowInit(ref row);
			// The CSV order is fixed: Simulationstyp first, then seed through maxFailed in the
			// same order as the binary layout.
			row.Simulationstyp = csv.ReadInt32();
			row.seed = csv.ReadInt32();
			row.popSize = csv.ReadInt32();
			row.maxZyk = csv.ReadInt32();
			row.minZyk = csv.ReadInt32();
			row.steadyZyk = csv.ReadInt32();
			row.maxGen = csv.ReadInt32();
			row.minGen = csv.ReadInt32();
			row.steadyGen = csv.ReadInt32();
			row.generationNo = csv.ReadInt32();
			row.crossoverRate = csv.ReadSingle();
			row.mutationRate = csv.ReadSingle();
			row.crossoverMutationRate = csv.ReadSingle();
			row.zielgroesse = csv.ReadInt32();
			row.indexStoffgroesse = csv.ReadInt32();
			row.Stoffgroesse = csv.ReadString();
			row.selektionsfunktion = csv.ReadInt32();
			row.maxSimultaneMutationen = csv.ReadInt32();
			row.bSimultaneMutationenBenDef = csv.ReadBoolean();
			row.bObjektinterneKreuzung = csv.ReadBoolean();
			row.DiskretisierungOptimierung = csv.ReadSingle();
			row.maxFailed = csv.ReadInt32();
            
			// Adding does not replace an existing row, so reading twice for one type leaves two
			// rows and the Get helpers answer from whichever comes first.
			dsKosimProcess.OptimierungParameterKonstant.AddOptimierungParameterKonstantRow(row);
		}

		/// <summary>
		/// Datensatz in Datei schreiben
		/// </summary>
		/// <param name="csv">CSV-Datei</param>
		public static void Write(ref CSVWriter csv,ref KosimProcess dsKosimProcess,ref ProcessManager manager, bool withHeader)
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
		/// Datensatz aus Datei einlesen
		/// </summary>
		/// <param name="bin">Binäre Datei</param>
		public static void ReadBin(ref BinaryReader bin,ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			// The stream must already be past the type tag and record number that WriteBin puts in
			// front of each record, because reading starts directly at seed.
			KosimProcess.OptimierungParameterKonstantRow row = dsKosimProcess.OptimierungParameterKonstant.NewOptimierungParameterKonstantRow();

			RowInit(ref row);
			// The simulation type is not stored in the binary record; it comes from the caller,
			// unlike the CSV reader.
			row.Simulationstyp = (int)simtype;
			// These reads mirror WriteBin field for field; changing the order or a type on one
			// side without the other shifts every later value.
			row.seed = bin.ReadInt32();
			row.popSize = bin.ReadInt32();
			row.maxZyk = bin.ReadInt32();
			row.minZyk = bin.ReadInt32();
			row.steadyZyk = bin.ReadInt32();
			row.maxGen = bin.ReadInt32();
			row.minGen = bin.ReadInt32();
			row.steadyGen = bin.ReadInt32();
            row.generationNo = bin.ReadInt32();
			row.crossoverRate = bin.ReadSingle();
			row.mutationRate = bin.ReadSingle();
			row.crossoverMutationRate = bin.ReadSingle();
			row.zielgroesse = bin.ReadInt32();
			row.indexStoffgroesse = bin.ReadInt32();
			row.Stoffgroesse = bin.ReadString();
			row.selektionsfunktion = bin.ReadInt32();
			row.maxSimultaneMutationen = bin.ReadInt32();
			row.bSimultaneMutationenBenDef = bin.ReadBoolean();
			row.bObjektinterneKreuzung = bin.ReadBoolean();
			row.DiskretisierungOptimierung = bin.ReadSingle();
			row.maxFailed = bin.ReadInt32();

			dsKosimProcess.OptimierungParameterKonstant.AddOptimierungParameterKonstantRow(row);
		}

		/// <summary>
		/// Datensatz in Datei schreiben
		/// </summary>
		/// <param name="bin">Binäre Datei</param>
		public static void WriteBin(ref BINWriter bin,ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			// Stays 0, so every record written here carries record number 0.
			int parDatensatzNr =  0;

			// create filter
			string strFilter = "Simulationstyp = '" + ((int)simtype) + "'";


			// The filter compares Simulationstyp with the enum's integer, e.g. KOSIM_OPTIMIERUNG
			// cast to int, so only rows of the requested type are written.
			foreach(KosimProcess.OptimierungParameterKonstantRow row in dsKosimProcess.OptimierungParameterKonstant.Select(strFilter))
			{
				// Start and end positions are overwritten per row, so after several matching rows
				// BINManager holds only the last record's bounds.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Record layout: type tag, record number, then seed through maxFailed without
				// Simulationstyp.
				bin.Write((int)EBINTyp.OptimierungParameterKonstant);
				bin.Write(parDatensatzNr);

				bin.Write(row.seed);
				bin.Write(row.popSize);
				bin.Write(row.maxZyk);
				bin.Write(row.minZyk);
				bin.Write(row.steadyZyk);
				bin.Write(row.maxGen);
				bin.Write(row.minGen);
				bin.Write(row.steadyGen);
				bin.Write(row.generationNo);
				bin.Write(row.crossoverRate);
				bin.Write(row.mutationRate);
				bin.Write(row.crossoverMutationRate);
				bin.Write(row.zielgroesse);
				bin.Write(row.indexStoffgroesse);
				bin.Write(row.Stoffgroesse);
				bin.Write(row.selektionsfunktion);
				bin.Write(row.maxSimultaneMutationen);
				bin.Write(row.bSimultaneMutationenBenDef);
				bin.Write(row.bObjektinterneKreuzung);
				bin.Write(row.DiskretisierungOptimierung);
				bin.Write(row.maxFailed);

				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// Picks the unit of the target quantity from the first row whose zielgroesse matches a
		/// case, e.g. 1 (Entlastungsfracht) gives the "kg" resource text, 3 the "Prozent" text.
		/// </summary>
		public static string GetEinheitZielgroesse(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			// einheit in abhängigkeit der zielgröße ermitteln
			string filter = "(Simulationstyp = '" + ((int)sSimtype) + "')";

			foreach(KosimProcess.OptimierungParameterKonstantRow row in dsKosimProcess.OptimierungParameterKonstant.Select(filter))
			{
				// A value outside 0..3 matches no case and the loop moves on to the next row
				// instead of returning.
				switch((OptimierungParameterKonstant.Zielgroesse)row.zielgroesse)
				{
					case Zielgroesse.Entlastungsmenge:
						return ProcessManager.rmStr.GetString("m3");
					case Zielgroesse.Entlastungsfracht:
						return ProcessManager.rmStr.GetString("kg");
					case Zielgroesse.Beckenvolumen:
						return ProcessManager.rmStr.GetString("m3");
					case Zielgroesse.Entlastungsrate:
						return ProcessManager.rmStr.GetString("Prozent");
				}
			}
			// Reached when no row exists for the type or none has a known target quantity.
			return "";

		}

		public static string GetZielgroesseAsString(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			// ergebnis aufbereiten
			string filter = "(Simulationstyp = '" + ((int)sSimtype) + "')";

			foreach(KosimProcess.OptimierungParameterKonstantRow row in dsKosimProcess.OptimierungParameterKonstant.Select(filter))
			{
				switch((OptimierungParameterKonstant.Zielgroesse)row.zielgroesse)
				{
					case Zielgroesse.Entlastungsmenge:
						return ProcessManager.rmStr.GetString("MinDerEntlastungsmenge");
					case Zielgroesse.Entlastungsfracht:
						return ProcessManager.rmStr.GetString("MinDerEntlastungsfracht");
					case Zielgroesse.Beckenvolumen:
						return ProcessManager.rmStr.GetString("MinDesBeckenvolumens");
					case Zielgroesse.Entlastungsrate:
						return ProcessManager.rmStr.GetString("MinDerEntlastungsrate");
				}
			}
			return "";

		}


		/// <summary>
		/// Only a row whose target is 1 (Entlastungsfracht) yields its Stoffgroesse; any other
		/// target gives "".
		/// </summary>
		public static string GetZielStoffgroesse(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			string filter = "(Simulationstyp = '" + ((int)sSimtype) + "')";


			foreach(KosimProcess.OptimierungParameterKonstantRow row in dsKosimProcess.OptimierungParameterKonstant.Select(filter))
			{
				if(row.zielgroesse == 1)
					return row.Stoffgroesse;
			}
			return "";

		}

		/// <summary>
		/// Casts the stored integer without checking it, so a value outside the enum comes back as
		/// an unnamed Zielgroesse value.
		/// </summary>
		public static Zielgroesse GetZielgroesse(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
		{
			string filter = "(Simulationstyp = '" + ((int)sSimtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungParameterKonstant.Select(filter);

			foreach(KosimProcess.OptimierungParameterKonstantRow row in rows)
			{
				// Returns on the first iteration, making the loop a "first row or default".
				return (Zielgroesse)row.zielgroesse;
			}
			return Zielgroesse.nichtDefiniert;

		}

		internal static string GetStoffgroesse(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungParameterKonstant.Select(filter);

			foreach(KosimProcess.OptimierungParameterKonstantRow row in rows)
			{
				return row.Stoffgroesse;
			}
			return "";

		}

		/// <summary>
		/// Callers must handle the null returned when the type has no row.
		/// </summary>
		internal static KosimProcess.OptimierungParameterKonstantRow GetRow(ref KosimProcess dsKosimProcess, Simulationstyp simtype)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungParameterKonstant.Select(filter);

			foreach(KosimProcess.OptimierungParameterKonstantRow row in rows)
			{
				return row;
			}
			return null;

		}

		/// <summary>
		/// Gives 0 when no row exists, which then appears in the status text for code 13.
		/// </summary>
		internal static int GetSteadyZyk(ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungParameterKonstant.Select(filter);

			foreach(KosimProcess.OptimierungParameterKonstantRow row in rows)
			{
				return row.steadyZyk;
			}
			return 0;
		}

		/// <summary>
		/// Gives 0 when no row exists, which then appears in the status texts for codes 14 and 15.
		/// </summary>
		internal static int GetMaxFailedSim(ref KosimProcess dsKosimProcess,Simulationstyp simtype)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype) + "')";

			DataRow[] rows = dsKosimProcess.OptimierungParameterKonstant.Select(filter);

			foreach(KosimProcess.OptimierungParameterKonstantRow row in rows)
			{
				return row.maxFailed;
			}
			return 0;
		}
	}
}
