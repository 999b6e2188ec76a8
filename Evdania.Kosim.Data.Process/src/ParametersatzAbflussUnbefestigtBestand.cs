/*
 * Converts one kind of parameter set for unpaved-surface runoff between rows of the
 * ParamAbflussUnbefBestand table in a KosimProcess data set and three external forms: CSV input, a
 * tabular report written through ProcessWriter, and a binary record stream. Read and ReadBin both
 * start from a row that RowInit has filled with defaults. They read the numeric fields in one
 * fixed order, look up names and descriptions by ID through KosimSystem, and then add the row.
 * WriteBin emits the same fields in the order ReadBin consumes them, so the two methods must
 * change together. GetDSCount counts the rows that WriteBin would emit for the same simulation
 * type and run.
 */
using System;
using System.Text;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process {
	public class ParametersatzAbflussUnbefestigtBestand : Evdania.Kosim.Data.Process.KosimObjekt {
		public ParametersatzAbflussUnbefestigtBestand()
			: base() {
		}
		
		/// <summary>
		/// Gives every column a value (zero, false or an empty string) before the caller fills the
		/// row, so that no column is still DBNull when the row is added or later read back.
		/// </summary>
		private static void RowInit(ref KosimProcess.ParamAbflussUnbefBestandRow row) {
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Parametersatztyp = 0;
			row.ParametersatztypAsString = "";
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDVerdunstung = 0;
			row.Verdunstung = "";
			row.PsiA = 0;
			row.PsiE = 0;
			row.VMuld = 0;
			row.VBen = 0;
			row.Anfangsinfiltrationsrate = 0;
			row.Endinfiltrationsrate = 0;
			row.Rueckgangskonstante = 0;
			row.Regenerationskonstante = 0;
			row.StartwertBenetzungspeicher = 0;
			row.StartwertMuldenauffuellgrad = 0;
			row.StartwertInfiltrationsrate = 0;
			row.SpeicherkonstanteKonstant = false;
			row.CharakteristischeRegenspende = 0;
			row.SpeicherkonstanteMin = 0;
			row.SpeicherkonstanteMax = 0;
			row.FaktorSpeicherkonstante = 0;
			row.TypBoden = 0;
			row.TypBodenAsString = "";
		}

		/// <summary>
		/// Builds one row from the current CSV record and appends it to the table. The order of the
		/// ReadInt32, ReadSingle and ReadBoolean calls is the column order of the CSV record, so
		/// reordering them shifts every later field.
		/// </summary>
		public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager) {
			KosimProcess.ParamAbflussUnbefBestandRow row = dsKosimProcess.ParamAbflussUnbefBestand.NewParamAbflussUnbefBestandRow();
			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			row.Parametersatztyp = csv.ReadInt32();
			// Enum.GetName returns null when the number read is not a defined ParametertypKind
			// value.
			row.ParametersatztypAsString = System.Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);
			// The name and the description are not stored in the CSV record; they are looked up by
			// ID in the data set, so the entries they come from must already be loaded for them to
			// be found.
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDVerdunstung = csv.ReadInt32();
			row.Verdunstung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA = csv.ReadSingle();
			row.PsiE = csv.ReadSingle();
			row.VMuld = csv.ReadSingle();
			row.VBen = csv.ReadSingle();
			row.Anfangsinfiltrationsrate = csv.ReadSingle();
			row.Endinfiltrationsrate = csv.ReadSingle();
			row.Rueckgangskonstante = csv.ReadSingle();
			row.Regenerationskonstante = csv.ReadSingle();
			row.StartwertBenetzungspeicher = csv.ReadSingle();
			row.StartwertMuldenauffuellgrad = csv.ReadSingle();
			row.StartwertInfiltrationsrate = csv.ReadSingle();
			row.SpeicherkonstanteKonstant = csv.ReadBoolean();
			row.CharakteristischeRegenspende = csv.ReadSingle();
			row.SpeicherkonstanteMin = csv.ReadSingle();
			row.SpeicherkonstanteMax = csv.ReadSingle();
			row.FaktorSpeicherkonstante = csv.ReadSingle();
			row.TypBoden = csv.ReadInt32();
			// The soil type number becomes an enum name, and that name is used as the key into the
			// string resources, giving display text rather than the raw enum identifier.
			row.TypBodenAsString = ProcessManager.rmStr.GetString(System.Enum.GetName(typeof(BodentypKind), row.TypBoden));

			dsKosimProcess.ParamAbflussUnbefBestand.AddParamAbflussUnbefBestandRow(row);
		}

		/// <summary>
		/// Writes every row of the given simulation type, sorted by run ID, as one report line
		/// each, with the same column order as WriteHeader.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw) {
			string strTempSelect = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string strTempSort = "IDRechenlauf";
			System.Data.DataRow[] drArray = dsKosimProcess.ParamAbflussUnbefBestand.Select(strTempSelect, strTempSort);
			// The header is written lazily before the first row, so a simulation type with no rows
			// produces no output at all, not even a header line.
			bool writeHeader = true;
			foreach (KosimProcess.ParamAbflussUnbefBestandRow row in drArray) {
				if (writeHeader) {
					WriteHeader(ref pw);
					writeHeader = false;
				}
				// Each data line starts with a localized label that fills the type column named by
				// the first header entry.
				pw.Write(ProcessManager.rmStr.GetString("PAU_Bestand"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Parametersatztyp);
				pw.Write(row.ParametersatztypAsString);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Beschreibung);
				pw.Write(row.IDVerdunstung);
				pw.Write(row.Verdunstung);
				pw.Write(row.PsiA);
				pw.Write(row.PsiE);
				pw.Write(row.VMuld);
				pw.Write(row.VBen);
				pw.Write(row.Anfangsinfiltrationsrate);
				pw.Write(row.Endinfiltrationsrate);
				pw.Write(row.Rueckgangskonstante);
				pw.Write(row.Regenerationskonstante);
				pw.Write(row.StartwertBenetzungspeicher);
				pw.Write(row.StartwertMuldenauffuellgrad);
				pw.Write(row.StartwertInfiltrationsrate);
				pw.Write(row.SpeicherkonstanteKonstant);
				pw.Write(row.CharakteristischeRegenspende);
				pw.Write(row.SpeicherkonstanteMin);
				pw.Write(row.SpeicherkonstanteMax);
				pw.Write(row.FaktorSpeicherkonstante);
				pw.Write(row.TypBoden);
				pw.Write(row.TypBodenAsString);
				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes the localized column titles in the same order that Write emits the values; adding
		/// a column means adding it here and in Write at the same position.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw) {
			pw.Write(ProcessManager.rmStr.GetString("PAU_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_ID"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Parametersatztyp"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_ParametersatztypAsString"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Beschreibung"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_IDVerdunstung"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Verdunstung"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_PsiA"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_PsiE"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_VMuld"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_VBen"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Anfangsinfiltrationsrate"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Endinfiltrationsrate"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Rueckgangskonstante"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_Regenerationskonstante"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_StartwertBenetzungspeicher"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_StartwertMuldenauffuellgrad"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_StartwertInfiltrationsrate"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_SpeicherkonstanteKonstant"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_CharakteristischeRegenspende"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_SpeicherkonstanteMin"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_SpeicherkonstanteMax"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_FaktorSpeicherkonstante"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_TypBoden"));
			pw.Write(ProcessManager.rmStr.GetString("PAU_TypBodenAsString"));
			pw.NextLine();
		}

		/// <summary>
		/// Reads one binary record into a new row. The stream must be positioned at the ID, past
		/// the record code and parent ID that WriteBin writes first.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, int anzahlSG, Simulationstyp simtype) {
			KosimProcess.ParamAbflussUnbefBestandRow row = dsKosimProcess.ParamAbflussUnbefBestand.NewParamAbflussUnbefBestandRow();
			RowInit(ref row);
			// The simulation type and run number are not in the record; they come from the caller.
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Parametersatztyp = bin.ReadInt32();
			row.ParametersatztypAsString = System.Enum.GetName(typeof(ParametertypKind), row.Parametersatztyp);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDVerdunstung = bin.ReadInt32();
			row.Verdunstung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDVerdunstung);
			row.PsiA = bin.ReadSingle();
			row.PsiE = bin.ReadSingle();
			row.VMuld = bin.ReadSingle();
			row.VBen = bin.ReadSingle();
			row.Anfangsinfiltrationsrate = bin.ReadSingle();
			row.Endinfiltrationsrate = bin.ReadSingle();
			row.Rueckgangskonstante = bin.ReadSingle();
			row.Regenerationskonstante = bin.ReadSingle();
			row.StartwertBenetzungspeicher = bin.ReadSingle();
			row.StartwertMuldenauffuellgrad = bin.ReadSingle();
			row.StartwertInfiltrationsrate = bin.ReadSingle();
			row.SpeicherkonstanteKonstant = bin.ReadBoolean();
			row.CharakteristischeRegenspende = bin.ReadSingle();
			row.SpeicherkonstanteMin = bin.ReadSingle();
			row.SpeicherkonstanteMax = bin.ReadSingle();
			row.FaktorSpeicherkonstante = bin.ReadSingle();
			row.TypBoden = bin.ReadInt32();
			row.TypBodenAsString = ProcessManager.rmStr.GetString(System.Enum.GetName(typeof(BodentypKind), row.TypBoden));
			// This flag is the last field of the record and tells whether substance data follows.
			// The row is added to the table before that substance data is read.
			bool stoffexists = bin.ReadBoolean();
			dsKosimProcess.ParamAbflussUnbefBestand.AddParamAbflussUnbefBestandRow(row);

			if (stoffexists) {
				StoffRW.ReadBin(ref bin, ref dsKosimProcess, anzahlSG, row.IDRechenlauf, row.ID, row.Simulationstyp);
			}
		}

		/// <summary>
		/// Writes one binary record per row matching the simulation type and run, ordered by ID.
		/// For example, simtype 2 and rl 5 give the filter "(Simulationstyp = '2') AND
		/// (IDRechenlauf = '5')".
		/// </summary>
		public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl) {
			int iParentID = 0;

			string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";
			System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.ParamAbflussUnbefBestand, select, sort, System.Data.DataViewRowState.CurrentRows);
			foreach (System.Data.DataRowView row in dv) {
				// The start and end offsets of each record are stored in BINManager, cast to int,
				// so a stream longer than int.MaxValue would overflow them.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Record code and parent ID (always 0 here) precede the fields that ReadBin reads.
				bin.Write(1002);
				bin.Write(iParentID);
				// These unboxing casts need the stored values to be exactly Int32, Single or
				// Boolean; a DBNull or any other type throws InvalidCastException.
				bin.Write((int)row["ID"]);
				bin.Write((int)row["Parametersatztyp"]);
				bin.Write((int)row["IDVerdunstung"]);
				bin.Write((float)row["PsiA"]);
				bin.Write((float)row["PsiE"]);
				bin.Write((float)row["VMuld"]);
				bin.Write((float)row["VBen"]);
				bin.Write((float)row["Anfangsinfiltrationsrate"]);
				bin.Write((float)row["Endinfiltrationsrate"]);
				bin.Write((float)row["Rueckgangskonstante"]);
				bin.Write((float)row["Regenerationskonstante"]);
				bin.Write((float)row["StartwertBenetzungspeicher"]);
				bin.Write((float)row["StartwertMuldenauffuellgrad"]);
				bin.Write((float)row["StartwertInfiltrationsrate"]);
				bin.Write((bool)row["SpeicherkonstanteKonstant"]);
				bin.Write((float)row["CharakteristischeRegenspende"]);
				bin.Write((float)row["SpeicherkonstanteMin"]);
				bin.Write((float)row["SpeicherkonstanteMax"]);
				bin.Write((float)row["FaktorSpeicherkonstante"]);
				bin.Write((int)row["TypBoden"]);

				// The check looks at the whole StoffRW table, not only at entries for this row.
				// When the table is empty, a false is written so that ReadBin's flag reads false
				// and no substance data is expected.
				if (dsKosimProcess.StoffRW.Rows.Count > 0) {
					StoffRW.WriteBin(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
				} else {
					bin.Write(false);
				}

				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// Counts the current rows for the simulation type and run, which equals the number of
		/// records WriteBin writes for the same arguments.
		/// </summary>
		internal static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL) {
			string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			select += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
			System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.ParamAbflussUnbefBestand, select, null, System.Data.DataViewRowState.CurrentRows);
			return dv.Count;
		}
	}
}
