/*
 * Moves the parameter sets held in the ParamAbflussNatBestand table between that typed dataset
 * table and a text listing or a binary record stream. Each reader builds one row with RowInit
 * defaults and fills it in a fixed field order. Display texts for the set, its evaporation
 * reference and its base-flow period are resolved by ID from the dataset rather than read. Writers
 * filter by simulation type, and WriteBin also filters by run. Binary records end with a substance
 * part delegated to StoffRW, and WriteBin records each record's bounds in BINManager. GetDSCount
 * counts the rows of one simulation type and run.
 */
using System;
using System.IO;
using System.Data;
using System.Text;

using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// beschreibt die Parameter einer natürlichen Teileinzugsgebietsfläche (NatürlichBestand)
	/// </summary>
	public class ParametersatzAbflussNatuerlichBestand : KosimObjekt
	{
		#region public Function
		/// <summary>
		/// initialisiert eine Instanz der Klasse
		/// </summary>
		public ParametersatzAbflussNatuerlichBestand()
		{
		}
		#endregion
		#region Read and Write
		#region Initialisierung des Zeilenformates
		/// <summary>Initialisierung des Zeilenformates </summary>
		private static void RowInit(ref KosimProcess.ParamAbflussNatBestandRow row)
		{
			// Defaults every column the readers fill except PeriodeBasisabfluss, which both Read
			// and ReadBin assign from a lookup. The other fields are never left DBNull for the
			// unboxing casts in WriteBin.
			row.Simulationstyp					= 0;
			row.IDRechenlauf					= 0;
			row.ID								= 0;
			row.Parametersatztyp				= 0;
			row.ParametersatztypAsString		= "";
			row.Bezeichnung						= "";
			row.Beschreibung					= "";
			row.IDVerdunstung					= 0;
			row.Verdunstung						= "";
			row.PsiA							= 0.0F;
			row.PsiE							= 0.0F;
			row.VMuld							= 0.0F;
			row.VBen							= 0.0F;
			row.StartwertBenetzungspeicher		= 0.0F;
			row.StartwertMuldenauffuellgrad		= 0.0F;
			row.StartwertInfiltrationsrate		= 0.0F;
			// Two parallel storage-constant groups, suffixed 1 and 2. Each holds a constant flag,
			// a characteristic rainfall value, a minimum, a maximum and a factor.
			row.SpeicherkonstanteKonstant1		= false;
			row.CharakteristischeRegenspende1	= 0.0F;
			row.SpeicherkonstanteMin1			= 0.0F;
			row.SpeicherkonstanteMax1			= 0.0F;
			row.FaktorSpeicherkonstante1		= 0.0F;
			row.SpeicherkonstanteKonstant2		= false;
			row.CharakteristischeRegenspende2	= 0.0F;
			row.SpeicherkonstanteMin2			= 0.0F;
			row.SpeicherkonstanteMax2			= 0.0F;
			row.FaktorSpeicherkonstante2		= 0.0F;
			// Calculation method, soil class and soil moisture class are plain integer codes with
			// no text column beside them.
			row.TypBerechnungsverfahren			= 0;
			row.TypBodenklasse					= 0;
			row.TypBodenfeuchteklasse			= 0;
			row.CurveNumber						= 0.0F;
			row.Basisabflussspende				= 0.0F;
			row.IDPeriodeBasisabfluss			= 0;			
		}
		#endregion
		#region Read Value from List
		/// <summary>Auslesen der Werte aus der übergebenen CSV-Liste</summary>
		/// <param name="csv">Zeiger auf die CSV-Datei</param>
		/// <param name="dsKosimProcess">Zeiger auf das übergeordnete Dataset</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// The row stays detached until the Add at the end, so a failing csv read adds nothing
			// to the table.
			KosimProcess.ParamAbflussNatBestandRow row = dsKosimProcess.ParamAbflussNatBestand.NewParamAbflussNatBestandRow();
			RowInit(ref row);

			// Values are taken strictly in this order from the reader's current position. Any
			// change in sequence shifts every later field.
			row.Simulationstyp							= csv.ReadInt32();
			row.IDRechenlauf							= csv.ReadInt32();
			row.ID										= csv.ReadInt32();
			row.Parametersatztyp						= csv.ReadInt32();
			// Enum.GetName yields null for an integer with no matching member of the enum.
			row.ParametersatztypAsString				= Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);
			// Name and description are not part of the listing. They are looked up by the set's ID
			// in texts the dataset already holds.
			row.Bezeichnung								= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung							= KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDVerdunstung							= csv.ReadInt32();
			row.Verdunstung								= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA									= csv.ReadSingle();
			row.PsiE									= csv.ReadSingle();
			row.VMuld									= csv.ReadSingle();
			row.VBen									= csv.ReadSingle();
			row.StartwertBenetzungspeicher				= csv.ReadSingle();
			row.StartwertMuldenauffuellgrad				= csv.ReadSingle();
			row.StartwertInfiltrationsrate				= csv.ReadSingle();
			// First storage-constant group. The second follows with the same five fields in the
			// same order.
			row.SpeicherkonstanteKonstant1				= csv.ReadBoolean();
			row.CharakteristischeRegenspende1			= csv.ReadSingle();
			row.SpeicherkonstanteMin1					= csv.ReadSingle();
			row.SpeicherkonstanteMax1					= csv.ReadSingle();
			row.FaktorSpeicherkonstante1				= csv.ReadSingle();
			row.SpeicherkonstanteKonstant2				= csv.ReadBoolean();
			row.CharakteristischeRegenspende2			= csv.ReadSingle();
			row.SpeicherkonstanteMin2					= csv.ReadSingle();
			row.SpeicherkonstanteMax2					= csv.ReadSingle();
			row.FaktorSpeicherkonstante2				= csv.ReadSingle();
			// Three Int32 classification codes come first, then the curve number and base-flow
			// value as singles, then the period ID.
			row.TypBerechnungsverfahren					= csv.ReadInt32();
			row.TypBodenklasse							= csv.ReadInt32();
			row.TypBodenfeuchteklasse					= csv.ReadInt32();
			row.CurveNumber								= csv.ReadSingle();
			row.Basisabflussspende						= csv.ReadSingle();
			row.IDPeriodeBasisabfluss					= csv.ReadInt32();
			// The base-flow period ID is resolved to its name like the evaporation reference. This
			// text is kept only in the dataset and the listing, not in the binary record.
			row.PeriodeBasisabfluss						= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeBasisabfluss);
			dsKosimProcess.ParamAbflussNatBestand.AddParamAbflussNatBestandRow(row);
		}
		#endregion
		#region Write Value to Writer
		/// <summary>
		/// Schreiben der aktuellen Werte in den Writer
		/// </summary>
		/// <param name="dsKosimProcess">Zeiger auf das übergeordnete Dataset</param>
		/// <param name="pw">Zeiger auf 'ProcessWriter'-Instanz</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Current rows of one simulation type across all runs, ordered by run ID. Deleted rows
			// are not written.
			DataRow[] subRows = dsKosimProcess.ParamAbflussNatBestand.Select("(Simulationstyp = '" + (int)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
			bool ersteZeile = true;
			foreach (KosimProcess.ParamAbflussNatBestandRow row in subRows)
			{
				// The header is emitted only once the first matching row exists, so an empty
				// selection writes nothing.
				if (ersteZeile)
				{
					WriteHeader(ref pw);
					ersteZeile = false;
				}
				// Each line holds 34 cells: the localized label plus 33 values, in the same order
				// as the titles in WriteHeader.
				pw.Write(ProcessManager.rmStr.GetString("PAN_Bestand"));
				pw.Write(row.Simulationstyp										);
				pw.Write(row.IDRechenlauf										);
				pw.Write(row.ID													);
				pw.Write(row.Parametersatztyp									);
				pw.Write(row.ParametersatztypAsString							);
				pw.Write(row.Bezeichnung										);
				pw.Write(row.Beschreibung										);
				pw.Write(row.IDVerdunstung										);
				pw.Write(row.Verdunstung										);
				pw.Write(row.PsiA												);
				pw.Write(row.PsiE												);
				pw.Write(row.VMuld												);
				pw.Write(row.VBen												);
				pw.Write(row.StartwertBenetzungspeicher							);
				pw.Write(row.StartwertMuldenauffuellgrad						);
				pw.Write(row.StartwertInfiltrationsrate							);
				pw.Write(row.SpeicherkonstanteKonstant1							);
				pw.Write(row.CharakteristischeRegenspende1						);
				pw.Write(row.SpeicherkonstanteMin1								);
				pw.Write(row.SpeicherkonstanteMax1								);
				pw.Write(row.FaktorSpeicherkonstante1							);
				pw.Write(row.SpeicherkonstanteKonstant2							);
				pw.Write(row.CharakteristischeRegenspende2						);
				pw.Write(row.SpeicherkonstanteMin2								);
				pw.Write(row.SpeicherkonstanteMax2								);
				pw.Write(row.FaktorSpeicherkonstante2							);
				pw.Write(row.TypBerechnungsverfahren							);
				pw.Write(row.TypBodenklasse										);
				pw.Write(row.TypBodenfeuchteklasse								);
				pw.Write(row.CurveNumber										);
				pw.Write(row.Basisabflussspende									);
				pw.Write(row.IDPeriodeBasisabfluss								);
				pw.Write(row.PeriodeBasisabfluss								);
				pw.NextLine();
			}
		}

		/// <summary>Schreiben der Spaltenüberschriften in den Writer </summary>
		private static void WriteHeader(ref ProcessWriter pw)
		{
			// Thirty-four titles, one for each cell of a Write line. A new column must be added at
			// the same position in both methods.
			pw.Write(ProcessManager.rmStr.GetString("PAN_Typ"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Simulationstyp"							));
			pw.Write(ProcessManager.rmStr.GetString("PAN_IDRechenlauf"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_ID"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Parametersatztyp"							));
			pw.Write(ProcessManager.rmStr.GetString("PAN_ParametersatztypAsString"					));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Bezeichnung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Beschreibung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_IDVerdunstung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Verdunstung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_PsiA"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_PsiE"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_VMuld"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_VBen"										));
			pw.Write(ProcessManager.rmStr.GetString("PAN_StartwertBenetzungspeicher"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_StartwertMuldenauffuellgrad"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_StartwertInfiltrationsrate"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteKonstant1"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_CharakteristischeRegenspende1"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteMin1"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteMax1"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_FaktorSpeicherkonstante1"					));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteKonstant2"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_CharakteristischeRegenspende2"				));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteMin2"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_SpeicherkonstanteMax2"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_FaktorSpeicherkonstante2"					));
			pw.Write(ProcessManager.rmStr.GetString("PAN_TypBerechnungsverfahren"					));
			pw.Write(ProcessManager.rmStr.GetString("PAN_TypBodenklasse"							));
			pw.Write(ProcessManager.rmStr.GetString("PAN_TypBodenfeuchteklasse"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_CurveNumber"								));
			pw.Write(ProcessManager.rmStr.GetString("PAN_Basisabflussspende"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_IDPeriodeBasisabfluss"						));
			pw.Write(ProcessManager.rmStr.GetString("PAN_PeriodeBasisabfluss"						));
			pw.NextLine();
		}
		#endregion
		#region ReadBin - W2K D-SGR-ETS
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, int anzahlSG, Simulationstyp simtype)
		{
			KosimProcess.ParamAbflussNatBestandRow row = dsKosimProcess.ParamAbflussNatBestand.NewParamAbflussNatBestandRow();
			RowInit(ref row);
			// Simulation type and run number come from the caller. The stream starts with the
			// set's ID.
			row.Simulationstyp						= (int)simtype;
			row.IDRechenlauf						= rechenlaufnr;
			// From here the read order matches WriteBin from ID onwards. Each field's type must
			// match what WriteBin wrote at that position.
			row.ID									= bin.ReadInt32();
			row.Parametersatztyp					= bin.ReadInt32();
			row.ParametersatztypAsString			= Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);

			// Unlike Read, both texts come from one call. When GetTexte returns false, the row
			// keeps the empty strings set by RowInit.
			string bezeichnung = "";
			string beschreibung = "";
			if (KosimSystem.GetTexte(dsKosimProcess, row.ID, ref bezeichnung, ref beschreibung))
			{
				row.Bezeichnung						= bezeichnung;
				row.Beschreibung					= beschreibung;
			}

			// The text lookup above reads nothing from the stream, so the evaporation ID follows
			// directly after Parametersatztyp.
			row.IDVerdunstung						= bin.ReadInt32();
			row.Verdunstung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA								= bin.ReadSingle();
			row.PsiE								= bin.ReadSingle();
			row.VMuld								= bin.ReadSingle();
			row.VBen								= bin.ReadSingle();
			row.StartwertBenetzungspeicher			= bin.ReadSingle();
			row.StartwertMuldenauffuellgrad			= bin.ReadSingle();
			row.StartwertInfiltrationsrate			= bin.ReadSingle();
			// First storage-constant group, a boolean and four singles. The second group below has
			// the same layout.
			row.SpeicherkonstanteKonstant1			= bin.ReadBoolean();
			row.CharakteristischeRegenspende1		= bin.ReadSingle();
			row.SpeicherkonstanteMin1				= bin.ReadSingle();
			row.SpeicherkonstanteMax1				= bin.ReadSingle();
			row.FaktorSpeicherkonstante1			= bin.ReadSingle();
			row.SpeicherkonstanteKonstant2			= bin.ReadBoolean();
			row.CharakteristischeRegenspende2		= bin.ReadSingle();
			row.SpeicherkonstanteMin2				= bin.ReadSingle();
			row.SpeicherkonstanteMax2				= bin.ReadSingle();
			row.FaktorSpeicherkonstante2			= bin.ReadSingle();
			// Three Int32 codes, two singles and the period ID close the fixed part of the record.
			row.TypBerechnungsverfahren				= bin.ReadInt32();
			row.TypBodenklasse						= bin.ReadInt32();
			row.TypBodenfeuchteklasse				= bin.ReadInt32();
			row.CurveNumber							= bin.ReadSingle();
			row.Basisabflussspende					= bin.ReadSingle();
			row.IDPeriodeBasisabfluss				= bin.ReadInt32();
			row.PeriodeBasisabfluss					= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeBasisabfluss);
			// This flag tells whether substance data for the set follows directly in the stream.
			bool stoffvorhanden						= bin.ReadBoolean();
			// The row is added before any substance data is read, so it stays in the table even if
			// StoffRW.ReadBin throws.
			dsKosimProcess.ParamAbflussNatBestand.AddParamAbflussNatBestandRow(row);
			if (stoffvorhanden)
			{
				// Substance data is linked to the set through the run, ID and simulation type of
				// the new row.
				StoffRW.ReadBin(ref	bin, ref dsKosimProcess, anzahlSG, row.IDRechenlauf, row.ID, 
					row.Simulationstyp);
			}
		}
		#endregion
		#region WriteBin - W2K D-SGR-ETS
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int	status	= 0;
			// One simulation type and one run, sorted by ID. For simtype cast to 2 and rl = 5 the
			// filter is (Simulationstyp = '2') AND (IDRechenlauf = '5').
			string rlselect = "(Simulationstyp = '" + (int)simtype + "')";
			rlselect		= rlselect + " AND (IDRechenlauf = '" + rl + "')";
			DataView dv = new DataView(dsKosimProcess.ParamAbflussNatBestand, rlselect, "ID", DataViewRowState.CurrentRows);

			foreach (DataRowView row in dv)
			{
				// The shared static BINManager positions are overwritten per record. After the
				// loop they hold the bounds of the last record.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;		// Datensatzanfang merken

				// Type code PAN and a status of 0 precede the fields that ReadBin parses.
				bin.Write((int)Parametertyp.PAN												);
				bin.Write(status															);
				// Each cast unboxes the stored value and requires exactly that type. DBNull or
				// another numeric type throws InvalidCastException.
				bin.Write((int)row["ID"]													);
				bin.Write((int)row["Parametersatztyp"]										);
				// This record has no surface-type field, so the evaporation ID follows the
				// parameter set type directly.
				bin.Write((int)row["IDVerdunstung"]											);
				bin.Write((float)row["PsiA"]												);
				bin.Write((float)row["PsiE"]												);
				bin.Write((float)row["VMuld"]												);
				bin.Write((float)row["VBen"]												);
				bin.Write((float)row["StartwertBenetzungspeicher"]							);
				bin.Write((float)row["StartwertMuldenauffuellgrad"]							);
				bin.Write((float)row["StartwertInfiltrationsrate"]							);
				bin.Write((bool)row["SpeicherkonstanteKonstant1"]							);
				bin.Write((float)row["CharakteristischeRegenspende1"]						);
				bin.Write((float)row["SpeicherkonstanteMin1"]								);
				bin.Write((float)row["SpeicherkonstanteMax1"]								);
				bin.Write((float)row["FaktorSpeicherkonstante1"]							);
				bin.Write((bool)row["SpeicherkonstanteKonstant2"]							);
				bin.Write((float)row["CharakteristischeRegenspende2"]						);
				bin.Write((float)row["SpeicherkonstanteMin2"]								);
				bin.Write((float)row["SpeicherkonstanteMax2"]								);
				bin.Write((float)row["FaktorSpeicherkonstante2"]							);
				// The three class codes are written as Int32 and the next two values as singles,
				// matching ReadBin's reads.
				bin.Write((int)row["TypBerechnungsverfahren"]								);
				bin.Write((int)row["TypBodenklasse"]										);
				bin.Write((int)row["TypBodenfeuchteklasse"]									);
				bin.Write((float)row["CurveNumber"]											);
				bin.Write((float)row["Basisabflussspende"]									);
				bin.Write((int)row["IDPeriodeBasisabfluss"]									);

			    // If the substance table has any rows, StoffRW.WriteBin completes the record for
			    // this set. Otherwise a single false tells a reader that no substance data
			    // follows.
			    if (dsKosimProcess.StoffRW.Rows.Count > 0)
			    {
			        StoffRW.WriteBin(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"],
			                         (int)row["ID"], simtype);
			    }
			    else
			    {
			        bin.Write(false);
			    }

			    // Taken after the substance part, so the recorded bounds cover the whole record.
			    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;		// Datensatzende merken
			}
		}			// WriteBin
		#endregion

		/// <summary>
		/// Anzahl der Datensätze für einen Flächentyp
		/// </summary>
		internal static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL)
		{
			// Counts all current rows of the given simulation type and run. No surface type enters
			// the filter, so every row of that run is counted.
			string rlselect = "(Simulationstyp = '" + (int)simtype + "')";
			rlselect		= rlselect + " AND (IDRechenlauf = '" + idRL + "')";
			DataView dataView = new DataView(dsKosimProcess.ParamAbflussNatBestand, 
				rlselect, null, DataViewRowState.CurrentRows);
			return dataView.Count;
		}
		#endregion
	}
}
