/*
 * Moves the parameter sets held in the ParamAbflussBefBestand table between that typed dataset
 * table and two outside forms: a text listing and a binary record stream. Read and ReadBin each
 * add one row per call. They first fill it with defaults from RowInit and then with values taken
 * in a fixed order. Write and WriteBin emit rows filtered by simulation type, and WriteBin also
 * filters by run. A binary record can carry substance data handled by StoffRW, and WriteBin stores
 * each record's stream bounds in BINManager. GetDSCount counts matching rows without writing
 * anything.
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
	/// beschreibt den Parametersatz einer 'befestigten Fläche Bestand'.
	/// </summary>
	public class ParametersatzAbflussBefestigtBestand : KosimObjekt
	{
		/// <summary>
		/// initialisiert eine Instanz der Klasse.
		/// </summary>
		public ParametersatzAbflussBefestigtBestand()
		{
		}

		#region 'RW' und 'Recordset'-Funktionen
		#region Initialisierung des Zeilenformates
		/// <summary>Initialisierung des Zeilenformates </summary>
		/// <param name="row">aktuelle Zeile</param>
		private static void RowInit(ref KosimProcess.ParamAbflussBefBestandRow row)
		{
			// Gives every column a defined value before the readers assign theirs. A column a
			// reader skips then never stays DBNull, which the typed row getters and the unboxing
			// casts in WriteBin would reject.
			row.Simulationstyp					= 0;
			row.IDRechenlauf					= 0;
			row.ID								= 0;
			row.Parametersatztyp				= 0;
			row.ParametersatztypAsString		= "";
			row.Flaechentyp						= 0;
			row.FlaechentypAsString				= "";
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
			row.SpeicherkonstanteKonstant		= false;
			row.CharakteristischeRegenspende	= 0.0F;
			row.SpeicherkonstanteMin			= 0.0F;
			row.SpeicherkonstanteMax			= 0.0F;
			row.FaktorSpeicherkonstante			= 0.0F;
		}
		#endregion
		#region Read Value from List
		/// <summary>Auslesen der Werte aus der übergebenen CSV-Liste</summary>
		/// <param name="csv">Zeiger auf die CSV-Datei</param>
		/// <param name="dsKosimProcess">Zeiger auf das übergeordnete Dataset</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// The new row stays detached until the Add at the end, so an exception from any csv
			// read leaves the table unchanged.
			KosimProcess.ParamAbflussBefBestandRow row = dsKosimProcess.ParamAbflussBefBestand.NewParamAbflussBefBestandRow();
			RowInit(ref row);

			// Values are taken strictly in this sequence from the reader's current position.
			// Moving or inserting a read shifts every later field onto the wrong value.
			row.Simulationstyp						= csv.ReadInt32();
			row.IDRechenlauf						= csv.ReadInt32();
			row.ID									= csv.ReadInt32();
			row.Parametersatztyp					= csv.ReadInt32();
			// Enum.GetName returns null when the stored integer matches no member of the enum, so
			// this text can be missing for an unknown code.
			row.ParametersatztypAsString			= Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);
			row.Flaechentyp							= csv.ReadInt32();
			row.FlaechentypAsString					= Enum.GetName(typeof(FlaechentypParamKind), row.Flaechentyp);
			// A stored TGL 213 code is rewritten to the plain paved code. Its text comes from the
			// inventory's surface naming rather than from the enum, so both columns agree on the
			// replacement type.
			if (row.Flaechentyp == (int)FlaechentypParamKind.BefestigteFlaecheTGL213)
			{		// Ab Kosim 7.8.0.2632 wird die TGL 213 nicht mehr unterstützt. Umstufung der Flächentypen
				row.Flaechentyp						= (int)FlaechentypParamKind.befestigt;
				row.FlaechentypAsString				= Flaeche.FlaechKindToString(FlaecheKind.befestigt);
			}

			// Name and description are not in the listing. They are looked up by the set's ID in
			// texts the dataset already holds at read time.
			row.Bezeichnung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung						= KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDVerdunstung						= csv.ReadInt32();
			// The evaporation reference is turned into its display name the same way, using the ID
			// just read.
			row.Verdunstung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA								= csv.ReadSingle();
			row.PsiE								= csv.ReadSingle();
			row.VMuld								= csv.ReadSingle();
			row.VBen								= csv.ReadSingle();
			row.StartwertBenetzungspeicher			= csv.ReadSingle();
			row.StartwertMuldenauffuellgrad			= csv.ReadSingle();
			row.StartwertInfiltrationsrate			= csv.ReadSingle();
			// This is the only boolean in the sequence. It separates the start values from the
			// storage-constant group that follows.
			row.SpeicherkonstanteKonstant			= csv.ReadBoolean();
			row.CharakteristischeRegenspende		= csv.ReadSingle();
			row.SpeicherkonstanteMin				= csv.ReadSingle();
			row.SpeicherkonstanteMax				= csv.ReadSingle();
			row.FaktorSpeicherkonstante				= csv.ReadSingle();

			dsKosimProcess.ParamAbflussBefBestand.AddParamAbflussBefBestandRow(row);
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
			// Takes current rows of the requested simulation type across all runs, ordered by run
			// ID. Deleted rows are left out.
			DataRow[] subRows = dsKosimProcess.ParamAbflussBefBestand.Select("(Simulationstyp = '" + (int)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
			bool ersteZeile = true;
			foreach (KosimProcess.ParamAbflussBefBestandRow row in subRows)
			{
				// The header is written lazily before the first row, so a simulation type with no
				// rows produces no output at all, not even column titles.
				if (ersteZeile)
				{
					WriteHeader(ref pw);
					ersteZeile = false;
				}
			    // Each line opens with a localized label cell, followed by the 23 values in the
			    // same order as the titles in WriteHeader, 24 cells in all.
			    pw.Write(ProcessManager.rmStr.GetString("PAB_Bestand"));
			    pw.Write(row.Simulationstyp										);
			    pw.Write(row.IDRechenlauf										);
				pw.Write(row.ID													);
				pw.Write(row.Parametersatztyp									);
				pw.Write(row.ParametersatztypAsString							);
				pw.Write(row.Flaechentyp										);
				pw.Write(row.FlaechentypAsString								);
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
				pw.Write(row.SpeicherkonstanteKonstant							);
				pw.Write(row.CharakteristischeRegenspende						);
				pw.Write(row.SpeicherkonstanteMin								);
				pw.Write(row.SpeicherkonstanteMax								);
				pw.Write(row.FaktorSpeicherkonstante							);
				pw.NextLine();
			}
		}

		/// <summary>Schreiben der Spaltenüberschriften in den Writer </summary>
		private static void WriteHeader(ref ProcessWriter pw)
		{
			// Twenty-four titles, one for each cell that Write emits per row. A new column has to
			// go in at the same position in both methods.
			pw.Write(ProcessManager.rmStr.GetString("PAB_Typ"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Simulationstyp"							));
			pw.Write(ProcessManager.rmStr.GetString("PAB_IDRechenlauf"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_ID"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Parametersatztyp"							));
			pw.Write(ProcessManager.rmStr.GetString("PAB_ParametersatztypAsString"					));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Flaechentyp"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_FlaechentypAsString"						));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Bezeichnung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Beschreibung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_IDVerdunstung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_Verdunstung"								));
			pw.Write(ProcessManager.rmStr.GetString("PAB_PsiA"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_PsiE"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_VMuld"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_VBen"										));
			pw.Write(ProcessManager.rmStr.GetString("PAB_StartwertBenetzungspeicher"				));
			pw.Write(ProcessManager.rmStr.GetString("PAB_StartwertMuldenauffuellgrad"				));
			pw.Write(ProcessManager.rmStr.GetString("PAB_StartwertInfiltrationsrate"				));
			pw.Write(ProcessManager.rmStr.GetString("PAB_SpeicherkonstanteKonstant"					));
			pw.Write(ProcessManager.rmStr.GetString("PAB_CharakteristischeRegenspende"				));
			pw.Write(ProcessManager.rmStr.GetString("PAB_SpeicherkonstanteMin"						));
			pw.Write(ProcessManager.rmStr.GetString("PAB_SpeicherkonstanteMax"						));
			pw.Write(ProcessManager.rmStr.GetString("PAB_FaktorSpeicherkonstante"					));
			pw.NextLine();
		}
		#endregion
		#region ReadBin - W2K D-SGR-ETS
		public static void ReadBin(ref BinaryReader	bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, int anzahlSG, Simulationstyp simtype)
		{
			KosimProcess.ParamAbflussBefBestandRow row = dsKosimProcess.ParamAbflussBefBestand.NewParamAbflussBefBestandRow();
			RowInit(ref row);
			// Simulation type and run number come from the caller, not from the stream. The stream
			// supplies the set's ID and everything after it.
			row.Simulationstyp						= (int)simtype;
			row.IDRechenlauf						= rechenlaufnr;
			// Field order and widths match WriteBin from ID onwards: four Int32 values, seven
			// singles, a boolean, four singles, then the substance flag.
			row.ID									= bin.ReadInt32();
			row.Parametersatztyp					= bin.ReadInt32();
			row.ParametersatztypAsString			= Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);
			row.Flaechentyp							= bin.ReadInt32();
			row.FlaechentypAsString					= Enum.GetName(typeof(FlaechentypParamKind), row.Flaechentyp);
			row.Bezeichnung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung						= KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDVerdunstung						= bin.ReadInt32();
			row.Verdunstung							= KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA								= bin.ReadSingle();
			row.PsiE								= bin.ReadSingle();
			row.VMuld								= bin.ReadSingle();
			row.VBen								= bin.ReadSingle();
			row.StartwertBenetzungspeicher			= bin.ReadSingle();
			row.StartwertMuldenauffuellgrad			= bin.ReadSingle();
			row.StartwertInfiltrationsrate			= bin.ReadSingle();
			row.SpeicherkonstanteKonstant			= bin.ReadBoolean();
			row.CharakteristischeRegenspende		= bin.ReadSingle();
			row.SpeicherkonstanteMin				= bin.ReadSingle();
			row.SpeicherkonstanteMax				= bin.ReadSingle();
			row.FaktorSpeicherkonstante				= bin.ReadSingle();
			// This flag tells whether substance data for this set follows directly in the stream.
			bool stoffvorhanden						= bin.ReadBoolean();

			// The row is added before the substance data is read, so it is already in the table
			// even if StoffRW.ReadBin throws.
			dsKosimProcess.ParamAbflussBefBestand.AddParamAbflussBefBestandRow(row);
			if (stoffvorhanden)
			{
				// Substance data is tied to the set through the run, ID and simulation type of the
				// row just added.
				StoffRW.ReadBin(ref	bin, ref dsKosimProcess, anzahlSG, row.IDRechenlauf, row.ID, row.Simulationstyp);
			}
		}
		#endregion
		#region WriteBin - W2K D-SGR-ETS
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{	// INT32	INT32		INT32	INT32	INT32	INT32		SIN32	SIN32	SIN32	SIN32	SIN32	SIN32	SIN32	BOOL		SIN32						SIN32				SIN32					SIN32						BOOL
			// Typ		Status		ID		PST		FlTyp	IDVerd		PSIa	PSIe	V.r.	V.a.	VStart	MullStart	QBEStart	Konst1		CharRegSpende1				V-Min-1				V-Max-1					F-Vsp-1						Stoff
			int	status	= 0;
			// Restricts output to one simulation type and one run, sorted by ID. For simtype cast
			// to 1 and rl = 3 the filter reads (Simulationstyp = '1') AND (IDRechenlauf = '3').
			string rlselect = "(Simulationstyp = '" + (int)simtype + "')";
			rlselect		= rlselect + " AND (IDRechenlauf = '" + rl + "')";
			DataView dv = new DataView(dsKosimProcess.ParamAbflussBefBestand, rlselect, "ID", DataViewRowState.CurrentRows);

			foreach (DataRowView row in dv)
			{
				// BINManager positions are shared static state that is overwritten for every
				// record. After the loop they describe the last record written.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;		// Datensatzanfang merken

				// Each record starts with the parameter type code and a status of 0, ahead of the
				// fields that ReadBin parses.
				bin.Write((int)Parametertyp.PAB												);
				bin.Write(status															);
				// These casts unbox the stored values and need them to be exactly int, float or
				// bool. A DBNull or a differently typed value throws InvalidCastException.
				bin.Write((int)row["ID"]													);
				bin.Write((int)row["Parametersatztyp"]										);
				bin.Write((int)row["Flaechentyp"]											);
				bin.Write((int)row["IDVerdunstung"]											);
				bin.Write((float)row["PsiA"]												);
				bin.Write((float)row["PsiE"]												);
				bin.Write((float)row["VMuld"]												);
				bin.Write((float)row["VBen"]												);
				bin.Write((float)row["StartwertBenetzungspeicher"]							);
				bin.Write((float)row["StartwertMuldenauffuellgrad"]							);
				bin.Write((float)row["StartwertInfiltrationsrate"]							);
				bin.Write((bool)row["SpeicherkonstanteKonstant"]							);
				bin.Write((float)row["CharakteristischeRegenspende"]						);
				bin.Write((float)row["SpeicherkonstanteMin"]								);
				bin.Write((float)row["SpeicherkonstanteMax"]								);
				bin.Write((float)row["FaktorSpeicherkonstante"]								);

			    // If the substance table holds any rows at all, the rest of this record is left to
			    // StoffRW.WriteBin for this set. Otherwise a single false is written, which a
			    // reader takes as "no substance data follows".
			    if (dsKosimProcess.StoffRW.Rows.Count > 0)
			    {
			        StoffRW.WriteBin(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"],
			                         (int)row["ID"], simtype);
			    }
			    else
			    {
			        bin.Write(false);
			    }

			    // Recorded after the substance part, so the stored bounds include it.
			    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;		// Datensatzende merken
			}
		}
		#endregion

		/// <summary>
		/// Anzahl der Datensätze für einen Flächentyp
		/// </summary>
		internal static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL, 
			FlaechentypParamKind flaechentypParamKind)
		{
			// Counts current rows of one simulation type, run and surface type. The numbers are
			// quoted in the filter and compared against the integer columns, e.g. (Simulationstyp
			// = '1') AND (IDRechenlauf = '3') AND (Flaechentyp = '…').
			string rlselect = "(Simulationstyp = '" + (int)simtype + "')";
			rlselect		= rlselect + " AND (IDRechenlauf = '" + idRL + "')";
			rlselect		= rlselect + " AND (Flaechentyp = '" + (int)flaechentypParamKind + "')";
			DataView dataView = new DataView(dsKosimProcess.ParamAbflussBefBestand, rlselect, null, DataViewRowState.CurrentRows);
			return dataView.Count;
		}
		#endregion
	}
}
