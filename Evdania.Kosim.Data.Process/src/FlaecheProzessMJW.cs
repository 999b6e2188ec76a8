/*
 * Moves per-area water balance results, and the per-substance results belonging to each area,
 * between CSV or binary input, the KosimProcess typed dataset, and tabular or binary output. Each
 * FlaecheProzessMJW row owns a block of FlaecheProzessSGMJW rows that share its Simulationstyp,
 * IDRechenlauf and ID, one row per substance position counted from 1. ReadBin chains into
 * ReadBinSG, and both writers append the substance block after the parent fields, so the two
 * tables always travel together. Names and the SFrs ratio are not stored in the input; they are
 * derived while reading from lookups into the same dataset, so those tables and the area inventory
 * must be filled first. Readers take fields purely by position, so each reader's field order must
 * match its writer exactly.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// All members are static and the class holds no fields of its own; it works only on the
	/// dataset and the streams passed in.
	/// </summary>
	public class FlaecheProzessMJW : KosimObjekt
	{
		public FlaecheProzessMJW()
		{
		}

		/// <summary>
		/// Sets every column of a new area row to zero, false or an empty string before it is
		/// filled. NBrutto and NNetto are never read from input, so they hold 0 instead of DBNull
		/// until PrepareForReport copies values in, and Write can read them through the typed
		/// properties.
		/// </summary>
		private static void RowInit(ref KosimProcess.FlaecheProzessMJWRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Flaechentyp = 0;
			row.FlaechentypAsString = "";
			row.Bezeichnung = "";
			row.IDNiederschlagProzessMJW = 0;
			row.NiederschlagProzessMJW = "";
			row.NBrutto = 0;
			row.NNetto = 0;
			row.TypZuflussOberhalb = false;
			row.ZuflussDirektOberhalb = 0;
			row.ZuflussDirektFlaeche = 0;
			row.ZuflussDirekt = 0;
			row.ZuflussInterflowOberhalb = 0;
			row.ZuflussInterflowFlaeche = 0;
			row.ZuflussInterflow = 0;
			row.ZuflussBasisOberhalb = 0;
			row.ZuflussBasisFlaeche = 0;
			row.ZuflussBasis = 0;
			row.ZuflussOberhalb = 0;
			row.ZuflussFlaeche = 0;
			row.Zufluss = 0;
			row.VQR = 0;
			row.VQRDirekt = 0;
			row.VQRInterflow = 0;
			row.VQRBasis = 0;
			row.VOLFehlerDirekt = 0;
			row.VOLFehlerInterflow = 0;
			row.VOLFehlerBasis = 0;
		}

		/// <summary>
		/// Gives a new substance row the same defaults. SFrs is never read from input, so it keeps
		/// this 0 whenever the area looked up in ReadSG or ReadBinSG is 0.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.FlaecheProzessSGMJWRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFrzuDirektOberhalb = 0;
			row.CrzuDirektOberhalb = 0;
			row.SFrzuDirektFlaeche = 0;
			row.CrzuDirektFlaeche = 0;
			row.SFrzuDirekt = 0;
			row.CrzuDirekt = 0;
			row.SFrzuInterflowOberhalb = 0;
			row.CrzuInterflowOberhalb = 0;
			row.SFrzuInterflowFlaeche = 0;
			row.CrzuInterflowFlaeche = 0;
			row.SFrzuBasisOberhalb = 0;
			row.CrzuBasisOberhalb = 0;
			row.SFrzuBasisFlaeche = 0;
			row.CrzuBasisFlaeche = 0;
			row.SFrzuBasis = 0;
			row.CrzuBasis = 0;
			row.SFrzuOberhalb = 0;
			row.CrzuOberhalb = 0;
			row.SFrzuFlaeche = 0;
			row.CrzuFlaeche = 0;
			row.SFrzu = 0;
			row.Crzu = 0;
			row.SFrab = 0;
			row.Crab = 0;
			row.SFrabDirekt = 0;
			row.CrabDirekt = 0;
			row.SFrabInterflow = 0;
			row.CrabInterflow = 0;
			row.SFrabBasis = 0;
			row.CrabBasis = 0;
			row.SFrs = 0;
			row.SFFehlerDirekt = 0;
			row.SFFehlerInterflow = 0;
			row.SFFehlerBasis = 0;
		}

		// HDKOMMLAND NASKOMMLAND
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// Reads one area record from the current CSV position into a new row, in this fixed
			// order: Simulationstyp, IDRechenlauf, ID, Flaechentyp, the precipitation process ID,
			// the TypZuflussOberhalb flag, then 19 single values from ZuflussDirektOberhalb to
			// VOLFehlerBasis. The substance block for the area is read separately by ReadSG.
			KosimProcess.FlaecheProzessMJWRow row = dsKosimProcess.FlaecheProzessMJW.NewFlaecheProzessMJWRow();
			RowInit(ref row);
			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			row.Flaechentyp = csv.ReadInt32();
			// Enum.GetName returns the member name for the numeric type, or null when the number
			// is not a defined FlaecheKind value.
			row.FlaechentypAsString = Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.FlaecheKind), row.Flaechentyp);
			// Names are looked up in the dataset by ID rather than read from the file, so the
			// system data must already be loaded; the same applies to the precipitation process
			// name two lines below.
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.IDNiederschlagProzessMJW = csv.ReadInt32();
			row.NiederschlagProzessMJW = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDNiederschlagProzessMJW);
			// The flag sits between the precipitation ID and the flows; reading it as another type
			// would misalign every later field.
			row.TypZuflussOberhalb = csv.ReadBoolean();
			row.ZuflussDirektOberhalb = csv.ReadSingle();
			row.ZuflussDirektFlaeche = csv.ReadSingle();
			row.ZuflussDirekt = csv.ReadSingle();
			row.ZuflussInterflowOberhalb = csv.ReadSingle();
			row.ZuflussInterflowFlaeche = csv.ReadSingle();
			row.ZuflussInterflow = csv.ReadSingle();
			row.ZuflussBasisOberhalb = csv.ReadSingle();
			row.ZuflussBasisFlaeche = csv.ReadSingle();
			row.ZuflussBasis = csv.ReadSingle();
			row.ZuflussOberhalb = csv.ReadSingle();
			row.ZuflussFlaeche = csv.ReadSingle();
			row.Zufluss = csv.ReadSingle();
			row.VQR = csv.ReadSingle();
			row.VQRDirekt = csv.ReadSingle();
			row.VQRInterflow = csv.ReadSingle();
			row.VQRBasis = csv.ReadSingle();
			row.VOLFehlerDirekt = csv.ReadSingle();
			row.VOLFehlerInterflow = csv.ReadSingle();
			row.VOLFehlerBasis = csv.ReadSingle();
			// The row is added only after all fields are set, so a read that throws partway
			// through adds nothing to the table.
			dsKosimProcess.FlaecheProzessMJW.AddFlaecheProzessMJWRow(row);
		}

		// HDKOMMLAND NASKOMMLAND
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// Reads the substance block of one area: a key of simulation type, run number and area
			// ID, a substance count, then that many groups of 35 single values. Unlike ReadBinSG,
			// the count comes from the file itself, and a count of 0 or less adds no rows.
			int iSimtyp = csv.ReadInt32();
			int rechenlaufnr = csv.ReadInt32();
			int id = csv.ReadInt32();
			int iAnzahlSG = csv.ReadInt32();

			// The area is looked up once from the inventory for this key and reused for every
			// substance below.
			float f_FlArea = FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, rechenlaufnr, id);
			for (int iSG = 1; iSG <= iAnzahlSG; iSG++)
			{
				// Each substance gets its own row carrying the same area key, which is what
				// WriteSG and WriteBinSG filter on.
				KosimProcess.FlaecheProzessSGMJWRow row = dsKosimProcess.FlaecheProzessSGMJW.NewFlaecheProzessSGMJWRow();
				FlaecheProzessMJW.RowInitSG(ref row);
				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				// The loop index is a 1-based position that Stoffgroessen.GetID maps to the
				// substance ID for the simulation type, so the groups in the file must follow that
				// order.
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFrzuDirektOberhalb = csv.ReadSingle();
				row.CrzuDirektOberhalb = csv.ReadSingle();
				row.SFrzuDirektFlaeche = csv.ReadSingle();
				row.CrzuDirektFlaeche = csv.ReadSingle();
				row.SFrzuDirekt = csv.ReadSingle();
				row.CrzuDirekt = csv.ReadSingle();
				row.SFrzuInterflowOberhalb = csv.ReadSingle();
				row.CrzuInterflowOberhalb = csv.ReadSingle();
				row.SFrzuInterflowFlaeche = csv.ReadSingle();
				row.CrzuInterflowFlaeche = csv.ReadSingle();
				row.SFrzuInterflow = csv.ReadSingle();
				row.CrzuInterflow = csv.ReadSingle();
				row.SFrzuBasisOberhalb = csv.ReadSingle();
				row.CrzuBasisOberhalb = csv.ReadSingle();
				row.SFrzuBasisFlaeche = csv.ReadSingle();
				row.CrzuBasisFlaeche = csv.ReadSingle();
				row.SFrzuBasis = csv.ReadSingle();
				row.CrzuBasis = csv.ReadSingle();
				row.SFrzuOberhalb = csv.ReadSingle();
				row.CrzuOberhalb = csv.ReadSingle();
				row.SFrzuFlaeche = csv.ReadSingle();
				row.CrzuFlaeche = csv.ReadSingle();
				row.SFrzu = csv.ReadSingle();
				row.Crzu = csv.ReadSingle();
				row.SFrab = csv.ReadSingle();
				row.Crab = csv.ReadSingle();
				row.SFrabDirekt = csv.ReadSingle();
				row.CrabDirekt = csv.ReadSingle();
				row.SFrabInterflow = csv.ReadSingle();
				row.CrabInterflow = csv.ReadSingle();
				row.SFrabBasis = csv.ReadSingle();
				row.CrabBasis = csv.ReadSingle();
				// SFrs is derived, not read: it is SFrzu divided by the area, so SFrzu 50 over an
				// area of 2.5 gives 20. With an area of 0 the division is skipped and SFrs keeps
				// the 0 set by RowInitSG. The file has no value at this position; the next read
				// continues with the error fields.
				if (f_FlArea != 0)
					row.SFrs = row.SFrzu / f_FlArea;
				row.SFFehlerDirekt = csv.ReadSingle();
				row.SFFehlerInterflow = csv.ReadSingle();
				row.SFFehlerBasis = csv.ReadSingle();
				dsKosimProcess.FlaecheProzessSGMJW.AddFlaecheProzessSGMJWRow(row);
			}
		}

		// HDKOMMLAND NASKOMMLAND
		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager,bool withHeader)
		{
		}

		// HDKOMMLAND NASKOMMLAND
		private static void WriteHeader(ref CSVWriter csv)
		{
		}

		// HDKOMMLAND NASKOMMLAND
		public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager,bool withHeader)
		{

		}

		private static void WriteHeaderSG(ref CSVWriter csv)
		{

		}

		// HDKOMMLAND NASKOMMLAND
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Writes every area row of the simulation type as one wide line, ordered by run
			// number: a tag, the 30 area fields, then the substance columns that WriteSG appends
			// for that area. The header goes out only before the first row, so an empty selection
			// writes nothing at all, not even a header.
			string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
			// DataViewRowState.CurrentRows leaves deleted rows out of the selection.
			DataRow[] rows = dsKosimProcess.FlaecheProzessMJW.Select(sFilter, "IDRechenlauf", DataViewRowState.CurrentRows);
			bool isFirstLine = true;
			
			foreach (KosimProcess.FlaecheProzessMJWRow row in rows)
			{
				if (isFirstLine)
				{
					// The header repeats the substance caption group once per substance known for
					// the simulation type, so the columns line up only when each area has exactly
					// that many substance rows.
					int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
					isFirstLine = false;
				}

				// This resource string tag fills the column captioned FlaecheMJW_Typ in
				// WriteHeader.
				pw.Write(ProcessManager.rmStr.GetString("Flaeche_MJW"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Flaechentyp);
				pw.Write(row.FlaechentypAsString);
				pw.Write(row.Bezeichnung);
				pw.Write(row.IDNiederschlagProzessMJW);
				pw.Write(row.NiederschlagProzessMJW);
				// NBrutto and NNetto are still 0 unless PrepareForReport ran after reading.
				pw.Write(row.NBrutto);
				pw.Write(row.NNetto);
				pw.Write(row.TypZuflussOberhalb);
				pw.Write(row.ZuflussDirektOberhalb);
				pw.Write(row.ZuflussDirektFlaeche);
				pw.Write(row.ZuflussDirekt);
				pw.Write(row.ZuflussInterflowOberhalb);
				pw.Write(row.ZuflussInterflowFlaeche);
				pw.Write(row.ZuflussInterflow);
				pw.Write(row.ZuflussBasisOberhalb);
				pw.Write(row.ZuflussBasisFlaeche);
				pw.Write(row.ZuflussBasis);
				pw.Write(row.ZuflussOberhalb);
				pw.Write(row.ZuflussFlaeche);
				pw.Write(row.Zufluss);
				pw.Write(row.VQR);
				pw.Write(row.VQRDirekt);
				pw.Write(row.VQRInterflow);
				pw.Write(row.VQRBasis);
				pw.Write(row.VOLFehlerDirekt);
				pw.Write(row.VOLFehlerInterflow);
				pw.Write(row.VOLFehlerBasis);
				// The substance fields go on the same line, before NextLine ends it.
				FlaecheProzessMJW.WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
        }


		// HDKOMMLAND NASKOMMLAND
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			// Captions come from the resource manager in the same order as the values Write emits,
			// one per value, 31 in all including the tag column.
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Flaechentyp"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_FlaechentypAsString"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_IDNiederschlagProzessMJW"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_NiederschlagProzessMJW"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_NBrutto"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_NNetto"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_TypZuflussOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussDirektOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussDirektFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussInterflowOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussInterflowFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussBasisOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussBasisFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ZuflussFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Zufluss"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VQR"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VQRDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VQRInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VQRBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VOLFehlerDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VOLFehlerInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_VOLFehlerBasis"));


			// One caption group per substance, matching the blocks WriteSG appends for each area.
			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}


		// HDKOMMLAND NASKOMMLAND
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			// Selects the substance rows of one area by run number, area ID and simulation type,
			// and writes 39 values per row to match the captions in WriteHeaderSG. Unlike the
			// binary form, this output includes the area ID, the substance ID and name, and the
			// derived SFrs.
			string sFilter = "(IDRechenlauf = '" + rl + "')";
			sFilter += " AND (ID = '" + id + "')";
			sFilter += " AND (Simulationstyp = '" + (int)simtype + "')";
			DataRow[] rowsSG = dsKosimProcess.FlaecheProzessSGMJW.Select(sFilter, "ID", DataViewRowState.CurrentRows);
			foreach (KosimProcess.FlaecheProzessSGMJWRow rowSG in rowsSG)
			{
				pw.Write(rowSG.ID);
				pw.Write(rowSG.IDStoffgroesse);
				pw.Write(rowSG.Stoffgroesse);
				pw.Write(rowSG.SFrzuDirektOberhalb);
				pw.Write(rowSG.CrzuDirektOberhalb);
				pw.Write(rowSG.SFrzuDirektFlaeche);
				pw.Write(rowSG.CrzuDirektFlaeche);
				pw.Write(rowSG.SFrzuDirekt);
				pw.Write(rowSG.CrzuDirekt);
				pw.Write(rowSG.SFrzuInterflowOberhalb);
				pw.Write(rowSG.CrzuInterflowOberhalb);
				pw.Write(rowSG.SFrzuInterflowFlaeche);
				pw.Write(rowSG.CrzuInterflowFlaeche);
				pw.Write(rowSG.SFrzuInterflow);
				pw.Write(rowSG.CrzuInterflow);
				pw.Write(rowSG.SFrzuBasisOberhalb);
				pw.Write(rowSG.CrzuBasisOberhalb);
				pw.Write(rowSG.SFrzuBasisFlaeche);
				pw.Write(rowSG.CrzuBasisFlaeche);
				pw.Write(rowSG.SFrzuBasis);
				pw.Write(rowSG.CrzuBasis);
				pw.Write(rowSG.SFrzuOberhalb);
				pw.Write(rowSG.CrzuOberhalb);
				pw.Write(rowSG.SFrzuFlaeche);
				pw.Write(rowSG.CrzuFlaeche);
				pw.Write(rowSG.SFrzu);
				pw.Write(rowSG.Crzu);
				pw.Write(rowSG.SFrab);
				pw.Write(rowSG.Crab);
				pw.Write(rowSG.SFrabDirekt);
				pw.Write(rowSG.CrabDirekt);
				pw.Write(rowSG.SFrabInterflow);
				pw.Write(rowSG.CrabInterflow);
				pw.Write(rowSG.SFrabBasis);
				pw.Write(rowSG.CrabBasis);
				pw.Write(rowSG.SFrs);
				pw.Write(rowSG.SFFehlerDirekt);
				pw.Write(rowSG.SFFehlerInterflow);
				pw.Write(rowSG.SFFehlerBasis);
			}
		}

		// HDKOMMLAND NASKOMMLAND
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			// FlaecheMJW_ID appears here again because every substance block repeats the area ID.
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuDirektOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuDirektOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuDirektFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuDirektFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuInterflowOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuInterflowOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuInterflowFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuInterflowFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuBasisOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuBasisOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuBasisFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuBasisFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzuFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrzuFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrzu"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Crzu"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrab"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_Crab"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrabDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrabDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrabInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrabInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrabBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_CrabBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFrs"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFFehlerDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFFehlerInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheMJW_SFFehlerBasis"));
		}

		// HDKOMMLAND NASKOMMLAND
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			// Reads one area record from a binary stream positioned at its ID field. Simulation
			// type, run number and substance count are not part of the record and come from the
			// caller. WriteBin writes 3010 and nr before the ID, so a caller reading its output
			// must consume those two integers first.
			KosimProcess.FlaecheProzessMJWRow row = dsKosimProcess.FlaecheProzessMJW.NewFlaecheProzessMJWRow();
			RowInit(ref row);
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Flaechentyp = bin.ReadInt32();
			row.FlaechentypAsString = Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.FlaecheKind), row.Flaechentyp);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.IDNiederschlagProzessMJW = bin.ReadInt32();
			row.NiederschlagProzessMJW = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDNiederschlagProzessMJW);
			row.TypZuflussOberhalb = bin.ReadBoolean();
			row.ZuflussDirektOberhalb = bin.ReadSingle();
			row.ZuflussDirektFlaeche = bin.ReadSingle();
			row.ZuflussDirekt = bin.ReadSingle();
			row.ZuflussInterflowOberhalb = bin.ReadSingle();
			row.ZuflussInterflowFlaeche = bin.ReadSingle();
			row.ZuflussInterflow = bin.ReadSingle();
			row.ZuflussBasisOberhalb = bin.ReadSingle();
			row.ZuflussBasisFlaeche = bin.ReadSingle();
			row.ZuflussBasis = bin.ReadSingle();
			row.ZuflussOberhalb = bin.ReadSingle();
			row.ZuflussFlaeche = bin.ReadSingle();
			row.Zufluss = bin.ReadSingle();
			row.VQR = bin.ReadSingle();
			row.VQRDirekt = bin.ReadSingle();
			row.VQRInterflow = bin.ReadSingle();
			row.VQRBasis = bin.ReadSingle();
			row.VOLFehlerDirekt = bin.ReadSingle();
			row.VOLFehlerInterflow = bin.ReadSingle();
			row.VOLFehlerBasis = bin.ReadSingle();
			dsKosimProcess.FlaecheProzessMJW.AddFlaecheProzessMJWRow(row);
			// The substance block follows the area fields directly in the stream, so it is read
			// next, using the ID just read; the parent row is already in the table by then.
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		// HDKOMMLAND NASKOMMLAND
		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// Reads anzahlSG groups of 35 single values for one area. The count is not stored in
			// the stream, so it must equal the number of substance rows WriteBinSG wrote for this
			// area, or every later read in the stream is shifted.
			float f_FlArea = FlaecheBestand.GetFlaeche(ref dsKosimProcess, iSimtyp, rechenlaufnr, id);
			for (int iSG = 1; iSG <= anzahlSG; iSG++)
			{
				KosimProcess.FlaecheProzessSGMJWRow row = dsKosimProcess.FlaecheProzessSGMJW.NewFlaecheProzessSGMJWRow();
				RowInitSG(ref row);
				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFrzuDirektOberhalb = bin.ReadSingle();
				row.CrzuDirektOberhalb = bin.ReadSingle();
				row.SFrzuDirektFlaeche = bin.ReadSingle();
				row.CrzuDirektFlaeche = bin.ReadSingle();
				row.SFrzuDirekt = bin.ReadSingle();
				row.CrzuDirekt = bin.ReadSingle();
				row.SFrzuInterflowOberhalb = bin.ReadSingle();
				row.CrzuInterflowOberhalb = bin.ReadSingle();
				row.SFrzuInterflowFlaeche = bin.ReadSingle();
				row.CrzuInterflowFlaeche = bin.ReadSingle();
				row.SFrzuInterflow = bin.ReadSingle();
				row.CrzuInterflow = bin.ReadSingle();
				row.SFrzuBasisOberhalb = bin.ReadSingle();
				row.CrzuBasisOberhalb = bin.ReadSingle();
				row.SFrzuBasisFlaeche = bin.ReadSingle();
				row.CrzuBasisFlaeche = bin.ReadSingle();
				row.SFrzuBasis = bin.ReadSingle();
				row.CrzuBasis = bin.ReadSingle();
				row.SFrzuOberhalb = bin.ReadSingle();
				row.CrzuOberhalb = bin.ReadSingle();
				row.SFrzuFlaeche = bin.ReadSingle();
				row.CrzuFlaeche = bin.ReadSingle();
				row.SFrzu = bin.ReadSingle();
				row.Crzu = bin.ReadSingle();
				row.SFrab = bin.ReadSingle();
				row.Crab = bin.ReadSingle();
				row.SFrabDirekt = bin.ReadSingle();
				row.CrabDirekt = bin.ReadSingle();
				row.SFrabInterflow = bin.ReadSingle();
				row.CrabInterflow = bin.ReadSingle();
				row.SFrabBasis = bin.ReadSingle();
				row.CrabBasis = bin.ReadSingle();
				// Same derivation as in ReadSG: SFrs is SFrzu over the area, left at 0 when the
				// area is 0, and never stored in the binary record.
				if (f_FlArea != 0)
					row.SFrs = row.SFrzu / f_FlArea;
				row.SFFehlerDirekt = bin.ReadSingle();
				row.SFFehlerInterflow = bin.ReadSingle();
				row.SFFehlerBasis = bin.ReadSingle();
				dsKosimProcess.FlaecheProzessSGMJW.AddFlaecheProzessSGMJWRow(row);
			}
		}

		// HDKOMMLAND NASKOMMLAND
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			// Writes each area row of one simulation type and run as a binary record: the integer
			// 3010, nr, ID, Flaechentyp, the precipitation process ID, the flag, 19 single values,
			// then the substance block. Simulation type, run number, names and NBrutto/NNetto are
			// left out; ReadBin takes the first two as arguments and looks the names up again.
			int nr = 0;
			string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
			sFilter += " AND (IDRechenlauf = '" + rl + "')";
			// The DataView uses the same filter and sorts by ID, so records come out in ascending
			// area ID within the run.
			DataView rows = new DataView(dsKosimProcess.FlaecheProzessMJW, sFilter, "ID", DataViewRowState.CurrentRows);
			foreach (DataRowView row in rows)
			{
				// StartDatensatz and EndeDatensatz are overwritten on every record, so after the
				// loop they hold the start and end offsets of the last record written; the stream
				// position is cast to int.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				bin.Write(3010);
				bin.Write(nr);
				bin.Write((int)row["ID"]);
				bin.Write((int)row["Flaechentyp"]);
				bin.Write((int)row["IDNiederschlagProzessMJW"]);
				bin.Write((bool)row["TypZuflussOberhalb"]);
				bin.Write((float)row["ZuflussDirektOberhalb"]);
				bin.Write((float)row["ZuflussDirektFlaeche"]);
				bin.Write((float)row["ZuflussDirekt"]);
				bin.Write((float)row["ZuflussInterflowOberhalb"]);
				bin.Write((float)row["ZuflussInterflowFlaeche"]);
				bin.Write((float)row["ZuflussInterflow"]);
				bin.Write((float)row["ZuflussBasisOberhalb"]);
				bin.Write((float)row["ZuflussBasisFlaeche"]);
				bin.Write((float)row["ZuflussBasis"]);
				bin.Write((float)row["ZuflussOberhalb"]);
				bin.Write((float)row["ZuflussFlaeche"]);
				bin.Write((float)row["Zufluss"]);
				bin.Write((float)row["VQR"]);
				bin.Write((float)row["VQRDirekt"]);
				bin.Write((float)row["VQRInterflow"]);
				bin.Write((float)row["VQRBasis"]);
				bin.Write((float)row["VOLFehlerDirekt"]);
				bin.Write((float)row["VOLFehlerInterflow"]);
				bin.Write((float)row["VOLFehlerBasis"]);
				// The substance values are written inside the record, before its end position is
				// taken, so EndeDatensatz includes them.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		// HDKOMMLAND NASKOMMLAND
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			// Writes 35 single values per substance row of the area, in the order ReadBinSG reads
			// them. SFrs is left out because ReadBinSG derives it from SFrzu and the area. IDs and
			// names are left out because the reader rebuilds them from the substance position.
			string sFilter = "(IDRechenlauf = '" + idRechenlauf + "')";
			sFilter += " AND (ID = '" + id + "')";
			sFilter += " AND (Simulationstyp = '" + (int)simtype + "')";
			DataView rowsSG = new DataView(dsKosimProcess.FlaecheProzessSGMJW, sFilter, "ID", DataViewRowState.CurrentRows);
			foreach (DataRowView rowSG in rowsSG)
			{
				bin.Write((float)rowSG["SFrzuDirektOberhalb"]);
				bin.Write((float)rowSG["CrzuDirektOberhalb"]);
				bin.Write((float)rowSG["SFrzuDirektFlaeche"]);
				bin.Write((float)rowSG["CrzuDirektFlaeche"]);
				bin.Write((float)rowSG["SFrzuDirekt"]);
				bin.Write((float)rowSG["CrzuDirekt"]);
				bin.Write((float)rowSG["SFrzuInterflowOberhalb"]);
				bin.Write((float)rowSG["CrzuInterflowOberhalb"]);
				bin.Write((float)rowSG["SFrzuInterflowFlaeche"]);
				bin.Write((float)rowSG["CrzuInterflowFlaeche"]);
				bin.Write((float)rowSG["SFrzuInterflow"]);
				bin.Write((float)rowSG["CrzuInterflow"]);
				bin.Write((float)rowSG["SFrzuBasisOberhalb"]);
				bin.Write((float)rowSG["CrzuBasisOberhalb"]);
				bin.Write((float)rowSG["SFrzuBasisFlaeche"]);
				bin.Write((float)rowSG["CrzuBasisFlaeche"]);
				bin.Write((float)rowSG["SFrzuBasis"]);
				bin.Write((float)rowSG["CrzuBasis"]);
				bin.Write((float)rowSG["SFrzuOberhalb"]);
				bin.Write((float)rowSG["CrzuOberhalb"]);
				bin.Write((float)rowSG["SFrzuFlaeche"]);
				bin.Write((float)rowSG["CrzuFlaeche"]);
				bin.Write((float)rowSG["SFrzu"]);
				bin.Write((float)rowSG["Crzu"]);
				bin.Write((float)rowSG["SFrab"]);
				bin.Write((float)rowSG["Crab"]);
				bin.Write((float)rowSG["SFrabDirekt"]);
				bin.Write((float)rowSG["CrabDirekt"]);
				bin.Write((float)rowSG["SFrabInterflow"]);
				bin.Write((float)rowSG["CrabInterflow"]);
				bin.Write((float)rowSG["SFrabBasis"]);
				bin.Write((float)rowSG["CrabBasis"]);
				bin.Write((float)rowSG["SFFehlerDirekt"]);
				bin.Write((float)rowSG["SFFehlerInterflow"]);
				bin.Write((float)rowSG["SFFehlerBasis"]);
			}
		}

		/// <summary>
		/// Fills NBrutto and NNetto of every area row from the precipitation process row whose ID
		/// equals the area's IDNiederschlagProzessMJW, taking NNetto from NNettoDirekt. Both tables
		/// must be loaded first, and this must run before Write, which outputs these columns. If
		/// several rows match, the loop stops after the first; if none match, the area keeps its
		/// current values, which are 0 after reading.
		/// </summary>
		internal static void PrepareForReport(ref KosimProcess dsKosimProcess)
		{
			foreach (KosimProcess.FlaecheProzessMJWRow fp in dsKosimProcess.FlaecheProzessMJW.Rows)
			{
				string filter = "ID = '" + fp.IDNiederschlagProzessMJW + "'";
				DataRow[] dr = dsKosimProcess.NiederschlagProzessMJW.Select(filter);
				for (int i = 0; i < dr.Length; i++)
				{
				    KosimProcess.NiederschlagProzessMJWRow npmjw = (KosimProcess.NiederschlagProzessMJWRow)dr[i];
					fp.NBrutto = npmjw.NBrutto;
					fp.NNetto = npmjw.NNettoDirekt;
					break;
				}
			}
		}
	}
}
