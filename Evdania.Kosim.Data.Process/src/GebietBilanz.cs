/*
 * Builds and exports area balance rows for a simulation run on the typed KosimProcess DataSet.
 * Calculate reads the GebietBestand rows of one simulation type and run and sums them into a
 * balance row with derived ratios. It then passes that row through CalculateProzess once for LFZ
 * and once for MJW; each pass sums process volumes, adds a GebietBilanz row and lets CalculateSG
 * add one GebietBilanzSG row per substance index with concentrations. Write later reads these
 * tables back and emits a localized header line, then one line per balance row with its substance
 * blocks appended.
 */
using System.Data;
using System.Windows.Forms;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Holds only static members; the work runs through Calculate and Write on a caller-supplied
	/// DataSet.
	/// </summary>
	public class GebietBilanz : KosimObjekt
	{
		#region Constructors, Destructors

		public GebietBilanz()
		{	
		}

		#endregion

		#region Row-, DataSet-Initialisation

		/// <summary>
		/// Sets every column to zero or false, with a fresh ID from ProcessManager.GetFreeID, so
		/// the typed getters never meet DBNull and the += sums in Calculate start from zero.
		/// </summary>
		static void RowInit(ref KosimProcess.GebietBilanzRow row)
		{
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Gebietstyp = 0;
			row.Neigungsgruppe = 0.0f;      
			row.Einwohnerwerte = 0.0f;
			row.EinwohnerJeHektar = 0.0f;
			row.NiederschlagsbedingtesFW = false;
			row.MaxNiederschlagsbedingtesFW = 0.0f;
			row.MaxNiederschlagsbedingtesFWspez = 0.0f;
			row.FlaecheBef = 0.0f;
			row.FlaecheTeilbef = 0.0f;
			row.FlaecheUnbef = 0.0f;
			row.FlaecheNat = 0.0f;
			row.FlaecheGes = 0.0f;
			row.Qs24 = 0.0f;
			row.Qs24spezifisch = 0.0f;
			row.Qsx = 0.0f;
			row.Qsxspezifisch = 0.0f;
			row.Qf24 = 0.0f;
			row.Qf24spezifisch = 0.0f;
			row.Qt24 = 0.0f;
			row.Qt24spezifisch = 0.0f;
			row.Qtx = 0.0f;
			row.Qtxspezifisch = 0.0f;
			row.X = 0.0f;
			row.VQRbefestigt = 0.0f;
			row.VQRteilbefestigt = 0.0f;
			row.VQRunbefestigt = 0.0f;
			row.VQRnatuerlich = 0.0f;
			row.VQRgesamt = 0.0f;
			row.VQT = 0.0f;
			row.NFW = 0.0f;
			row.VQMW = 0.0f;
			row.Wasserverbrauch = 0.0f;
		}

		/// <summary>
		/// Zeroes every substance column and sets an empty name; CalculateSG accumulates onto these
		/// zeros, and any concentration whose divisor is zero keeps its 0.
		/// </summary>
		static void RowInitSG(ref KosimProcess.GebietBilanzSGRow row)
		{
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Gebietstyp = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";        
			row.Fs24 = 0.0f;
			row.Fs24spezifisch = 0.0f;
			row.Fsx = 0.0f;
			row.Fsxspezifisch = 0.0f;
			row.Ft24 = 0.0f;
			row.Ft24spezifisch = 0.0f;
			row.CtBestand = 0.0f;
			row.SFRbefestigt = 0.0f;
			row.SFRteilbefestigt = 0.0f;
			row.SFRunbefestigt = 0.0f;
			row.SFRnatuerlich = 0.0f;
			row.SFRgesamt = 0.0f;
			row.SFT = 0.0f;
			row.SFNFW = 0.0f;
			row.SFMW = 0.0f;
			row.CRbefestigt = 0.0f;
			row.CRteilbefestigt = 0.0f;
			row.CRunbefestigt = 0.0f;
			row.CRnatuerlich = 0.0f;
			row.CRgesamt = 0.0f;
			row.CT = 0.0f;
			row.CNFW = 0.0f;
			row.CMW = 0.0f;

		}

		#endregion Row-, DataSet-Initialisation

		#region Public methods

		/// <summary>
		/// Selects current balance rows of the given simulation type, ordered by run. If none
		/// match, nothing is written, not even the header.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string select = "(Simulationstyp = '" + (int)simtype + "')";
			string order = "IDRechenlauf";

			DataRow[] rows = dsKosimProcess.GebietBilanz.Select(select, order, DataViewRowState.CurrentRows);

			bool first = true;

			foreach (KosimProcess.GebietBilanzRow row in rows)
			{
				if (first)
				{
					// The substance count is read once and sets how many substance title blocks
					// the header carries; data lines line up only when each balance row has that
					// many GebietBilanzSG rows.
					int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, sgAnzahl);
					first = false;
				}

				// The 36 values written from here to Wasserverbrauch must keep the order of the 36
				// titles in WriteHeader; moving one column means moving it in both places.
				pw.Write(ProcessManager.rmStr.GetString("Gebiet_Bilanz")); // Ereignistyp

				pw.Write(row.Simulationstyp); // Simulationstyp
				pw.Write(row.IDRechenlauf); // IDRechenlauf
				pw.Write(row.Prozesstyp); // Prozesstyp
				pw.Write(row.Gebietstyp); // Gebietstyp
				pw.Write(row.Neigungsgruppe); // Neigungsgruppe

				pw.Write(row.Einwohnerwerte); // Einwohnerwerte
				pw.Write(row.EinwohnerJeHektar); // EinwohnerJeHektar
				pw.Write(row.NiederschlagsbedingtesFW); // NiederschlagsbedingtesFW
				pw.Write(row.MaxNiederschlagsbedingtesFW); // MaxNiederschlagsbedingtesFW
				pw.Write(row.MaxNiederschlagsbedingtesFWspez); // MaxNiederschlagsbedingtesFWspez
				pw.Write(row.FlaecheBef); // FlaecheBef
				pw.Write(row.FlaecheTeilbef); // FlaecheTeilbef
				pw.Write(row.FlaecheUnbef); // FlaecheUnbef
				pw.Write(row.FlaecheNat); // FlaecheNat
				pw.Write(row.FlaecheGes); // FlaecheGes

				pw.Write(row.Qs24); // Qs24
				pw.Write(row.Qs24spezifisch); // Qs24spezifisch
				pw.Write(row.Qsx); // Qsx
				pw.Write(row.Qsxspezifisch); // Qsxspezifisch
				pw.Write(row.Qf24); // Qf24
				pw.Write(row.Qf24spezifisch); // Qf24spezifisch
				pw.Write(row.Qt24); // Qt24
				pw.Write(row.Qt24spezifisch); // Qt24spezifisch
				pw.Write(row.Qtx); // Qtx
				pw.Write(row.Qtxspezifisch); // Qtxspezifisch
				pw.Write(row.X); // X
				pw.Write(row.VQRbefestigt); // VQRbefestigt
				pw.Write(row.VQRteilbefestigt); // VQRteilbefestigt
				pw.Write(row.VQRunbefestigt); // VQRunbefestigt
				pw.Write(row.VQRnatuerlich); // VQRnatuerlich
				pw.Write(row.VQRgesamt); // VQRgesamt
				pw.Write(row.VQT); // VQT
				pw.Write(row.NFW); // NFW
				pw.Write(row.VQMW); // VQMW
				pw.Write(row.Wasserverbrauch); // Wasserverbrauch

				// Appends the substance blocks to the same line before it is ended; the filter
				// includes Prozesstyp, so LFZ and MJW rows of one run each get their own
				// substances.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);

				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes the 36 base titles, then the 26 substance titles once per substance, and ends the
		/// line; with 3 substances the header has 36 + 3 × 26 = 114 columns.
		/// </summary>
		static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Typ")); // Ereignistyp
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Simulationstyp")); // Simulationstyp
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_IDRechenlauf")); // IDRechenlauf
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Prozesstyp")); // Prozesstyp
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Gebietstyp")); // Gebietstyp
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Neigungsgruppe")); // Neigungsgruppe
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Einwohnerwerte")); // Einwohnerwerte
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_EinwohnerJeHektar")); // EinwohnerJeHektar
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_NiederschlagsbedingtesFW")); // NiederschlagsbedingtesFW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_MaxNiederschlagsbedingtesFW")); // MaxNiederschlagsbedingtesFW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_MaxNiederschlagsbedingtesFWspezifisch")); // MaxNiederschlagsbedingtesFWspez
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_FlaecheBef")); // FlaecheBef
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_FlaecheTeilbef")); // FlaecheTeilbef
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_FlaecheUnbef")); // FlaecheUnbef
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_FlaecheNat")); // FlaecheNat
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_FlaecheGes")); // FlaecheGes
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qs24")); // Qs24
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qs24spezifisch")); // Qs24spezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qsx")); // Qsx
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qsxspezifisch")); // Qsxspezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qf24")); // Qf24
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qf24spezifisch")); // Qf24spezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qt24")); // Qt24
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qt24spezifisch")); // Qt24spezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qtx")); // Qtx
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Qtxspezifisch")); // Qtxspezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_X")); // X
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQRbefestigt")); // VQRbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQRteilbefestigt")); // VQRteilbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQRunbefestigt")); // VQRunbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQRnatuerlich")); // VQRnatuerlich
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQRgesamt")); // VQRgesamt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQT")); // VQT
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_NFW")); // NFW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_VQMW")); // VQMW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Wasserverbrauch")); // Wasserverbrauch

			for (int loop = 0; loop < sgAnzahl; loop++)
			{
				WriteHeaderSG(ref pw);
			}

			pw.NextLine();
		}

		/// <summary>
		/// Writes the 26 values of each matching substance row without ending the line, which is
		/// left to the caller. Rows are ordered by IDStoffgroesse, matching the 1..countSG
		/// numbering from CalculateSG; with no match nothing is written and the line is shorter
		/// than the header.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
		{
			string select = "(IDRechenlauf = '" + rl + "')";
			select += " AND (Prozesstyp = '" + prozesstyp + "')";
			select += " AND (Simulationstyp = '" + (int)simtype + "')";
			string order = "IDStoffgroesse";

			DataRow[] rows = dsKosimProcess.GebietBilanzSG.Select(select, order, DataViewRowState.CurrentRows);

			foreach (KosimProcess.GebietBilanzSGRow row in rows)
			{
				pw.Write(row.Gebietstyp); // Gebietstyp
				pw.Write(row.IDStoffgroesse); // IDStoffgroesse
				pw.Write(row.Stoffgroesse); // Stoffgroesse
				pw.Write(row.Fs24); // Fs24
				pw.Write(row.Fs24spezifisch); // Fs24spezifisch
				pw.Write(row.Fsx); // Fsx
				pw.Write(row.Fsxspezifisch); // Fsxspezifisch
				pw.Write(row.Ft24); // Ft24
				pw.Write(row.Ft24spezifisch); // Ft24spezifisch
				pw.Write(row.CtBestand); // CtBestand
				pw.Write(row.SFRbefestigt); // SFRbefestigt
				pw.Write(row.SFRteilbefestigt); // SFRteilbefestigt
				pw.Write(row.SFRunbefestigt); // SFRunbefestigt
				pw.Write(row.SFRnatuerlich); // SFRnatuerlich
				pw.Write(row.SFRgesamt); // SFRgesamt
				pw.Write(row.SFT); // SFT
				pw.Write(row.SFNFW); // SFNFW
				pw.Write(row.SFMW); // SFMW
				pw.Write(row.CRbefestigt); // CRbefestigt
				pw.Write(row.CRteilbefestigt); // CRteilbefestigt
				pw.Write(row.CRunbefestigt); // CRunbefestigt
				pw.Write(row.CRnatuerlich); // CRnatuerlich
				pw.Write(row.CRgesamt); // CRgesamt
				pw.Write(row.CT); // CT
				pw.Write(row.CNFW); // CNFW
				pw.Write(row.CMW); // CMW
			}
		}

		/// <summary>
		/// Titles are not numbered per substance, so every repeated block shows the same 26 titles;
		/// their order must match the values in WriteSG.
		/// </summary>
		static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Gebietstyp")); // Gebietstyp
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_IDStoffgroesse")); // IDStoffgroesse
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Stoffgroesse")); // Stoffgroesse
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Fs24")); // Fs24
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Fs24spezifisch")); // Fs24spezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Fsx")); // Fsx
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Fsxspezifisch")); // Fsxspezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Ft24")); // Ft24
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_Ft24spezifisch")); // Ft24spezifisch
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CtBestand")); // CtBestand
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFRbefestigt")); // SFRbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFRteilbefestigt")); // SFRteilbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFRunbefestigt")); // SFRunbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFRnatuerlich")); // SFRnatuerlich
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFRgesamt")); // SFRgesamt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFT")); // SFT
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFNFW")); // SFNFW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_SFMW")); // SFMW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CRbefestigt")); // CRbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CRteilbefestigt")); // CRteilbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CRunbefestigt")); // CRunbefestigt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CRnatuerlich")); // CRnatuerlich
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CRgesamt")); // CRgesamt
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CT")); // CT
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CNFW")); // CNFW
			pw.Write(ProcessManager.rmStr.GetString("GebietBilanz_CMW")); // CMW
		}
  

		#endregion Public methods


		#region Calculate


		/// <summary>
		/// Sums the inventory of one run and adds two balance rows, LFZ then MJW, plus countSG
		/// substance rows for each. Nothing is written when GebietBestand has no current row for
		/// the run. No earlier rows are removed, so calling it twice for the same run adds a second
		/// set.
		/// </summary>
		public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			string where = "(Simulationstyp = '" + (int)simtype + "')";
			where += " AND (IDRechenlauf = '" + idRL + "')";
			// The same filter string is passed on to CalculateProzess to select the run's process
			// rows.
			DataView viewGB = new DataView(dsKosimProcess.GebietBestand, where, null, DataViewRowState.CurrentRows);

			if (viewGB.Count > 0)
			{
                #region init calculation
				KosimProcess.GebietBilanzRow rowLfz = dsKosimProcess.GebietBilanz.NewGebietBilanzRow();
				RowInit(ref rowLfz);
				
				rowLfz.Simulationstyp = (int)simtype;
				rowLfz.IDRechenlauf = idRL;

				foreach (DataRowView row in viewGB)
				{
					// Unboxing with (float) requires the column to hold a float; a DBNull or other
					// type throws here.
					rowLfz.Einwohnerwerte += (float)row["Einwohnerwerte"];
					rowLfz.FlaecheBef += (float)row["FlaecheBef"];
					rowLfz.FlaecheTeilbef += (float)row["FlaecheTeilbef"];
					rowLfz.FlaecheUnbef += (float)row["FlaecheUnbef"];
					rowLfz.FlaecheNat += (float)row["FlaecheNat"];
					rowLfz.FlaecheGes += (float)row["FlaecheGes"];
					rowLfz.Qf24 += (float)row["Qf24"];
					rowLfz.Qs24 += (float)row["Qs24"];
					rowLfz.Qt24 += (float)row["Qt24"];
					rowLfz.Qsx += (float)row["Qsx"];
					rowLfz.Qtx += (float)row["Qtx"];
				}

				// Qf24 in % von Qs24
				if (rowLfz.Qs24 != 0)
				{
					// For example Qf24 = 2 and Qs24 = 8 give 25; with Qs24 = 0 the value stays 0
					// from RowInit.
					rowLfz.Qf24spezifisch = (rowLfz.Qf24 / rowLfz.Qs24) * 100;
				}

				if (rowLfz.FlaecheGes != 0)
				{
					// For example 500 Einwohnerwerte over FlaecheGes 20 give 25; a zero area
					// leaves 0.
					rowLfz.EinwohnerJeHektar = rowLfz.Einwohnerwerte / rowLfz.FlaecheGes;
				}

				if (rowLfz.Einwohnerwerte != 0)
				{
					// Qs24 is multiplied by 3600 × 24 = 86400 before dividing; for example Qs24 =
					// 0.5 and 1000 Einwohnerwerte give 43.2.
					rowLfz.Wasserverbrauch = (rowLfz.Qs24 * 3600 * 24) / rowLfz.Einwohnerwerte;
				}

				if (rowLfz.Qsx != 0)
				{
					// For example Qs24 = 1 and Qsx = 2 give 12; a zero Qsx leaves X at 0.
					rowLfz.X = (rowLfz.Qs24 / rowLfz.Qsx) * 24;
				}
                #endregion init calculation

                // The LFZ pass adds rowLfz to the table, so all inventory sums and ratios must be
                // set before this call.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowLfz, where, Processtyp.LFZ);

				KosimProcess.GebietBilanzRow rowMjw = dsKosimProcess.GebietBilanz.NewGebietBilanzRow();
				RowInit(ref rowMjw);
				// Copies the inventory sums and derived ratios from the LFZ row, so both balance
				// rows share them; Prozesstyp and the volume sums are then overwritten in
				// CalculateProzess.
				rowMjw.ItemArray = rowLfz.ItemArray;
				rowMjw.Simulationstyp = (int)simtype;
				rowMjw.IDRechenlauf = idRL;

				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowMjw, where, Processtyp.MJW);
			}
		}

		/// <summary>
		/// pTyp is expected to be LFZ or MJW; any other value leaves the view null and the foreach
		/// below throws.
		/// </summary>
		static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.GebietBilanzRow rowB, string where, Processtyp pTyp)
		{
			DataView view = null;
			switch (pTyp)
			{
				case Processtyp.LFZ:
					view = new DataView(dsKosimProcess.GebietProzessLFZ, where, null, DataViewRowState.CurrentRows);
					break;
				case Processtyp.MJW:
					view = new DataView(dsKosimProcess.GebietProzessMJW, where, null, DataViewRowState.CurrentRows);
					break;
			}

			// CalculateSG reads this value to pick the substance table, so it must be set before
			// that call.
			rowB.Prozesstyp = (int)pTyp;

			// The MJW row arrives carrying the LFZ volume sums copied through ItemArray; without
			// this reset the MJW totals would include the LFZ ones.
			rowB.VQRbefestigt = 0;
			rowB.VQRteilbefestigt = 0;
			rowB.VQRunbefestigt = 0;
			rowB.VQRnatuerlich = 0;
			rowB.VQRgesamt = 0;
			rowB.VQT = 0;
			rowB.NFW = 0;
			rowB.VQMW = 0;

			foreach (DataRowView row in view)
			{
				rowB.VQRbefestigt += (float)row["VQRbefestigt"];
				rowB.VQRteilbefestigt += (float)row["VQRteilbefestigt"];
				rowB.VQRunbefestigt += (float)row["VQRunbefestigt"];
				rowB.VQRnatuerlich += (float)row["VQRnatuerlich"];
				rowB.VQRgesamt += (float)row["VQRgesamt"];
				rowB.VQT += (float)row["VQT"];
				rowB.NFW += (float)row["NFW"];
				rowB.VQMW += (float)row["VQMW"];
			}

			// The volume sums are final at this point, which CalculateSG needs because it divides
			// by them.
			dsKosimProcess.GebietBilanz.AddGebietBilanzRow(rowB);

            CalculateSG(ref dsKosimProcess, rowB, countSG);
		}

        /// <summary>
        /// Substance indices are taken as 1..countSG, and each name comes from
        /// Stoffgroessen.GetBezeichnung; a countSG of 0 adds no rows.
        /// </summary>
        static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.GebietBilanzRow rowB, int countSG)
        {
			for (int loop = 1; loop <= countSG; loop++)
			{
				KosimProcess.GebietBilanzSGRow rowSGSum = dsKosimProcess.GebietBilanzSG.NewGebietBilanzSGRow();
				RowInitSG(ref rowSGSum);
				rowSGSum.Simulationstyp = rowB.Simulationstyp;
				rowSGSum.IDRechenlauf = rowB.IDRechenlauf;
				rowSGSum.Prozesstyp = rowB.Prozesstyp;
				rowSGSum.IDStoffgroesse = loop;
				rowSGSum.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSGSum.IDStoffgroesse, (Simulationstyp)rowSGSum.Simulationstyp);

				// Prozesstyp is not in this filter because LFZ and MJW substance rows live in
				// separate tables, chosen below.
				string whereSG = "(Simulationstyp = '" + rowB.Simulationstyp + "')";
				whereSG += " AND (IDRechenlauf = '" + rowB.IDRechenlauf + "')";
				whereSG += " AND (IDStoffgroesse = '" + loop + "')";
			
				DataView viewSG = null;
				// Prozesstyp is compared with the LFZ and MJW values of Processtyp, from which
				// CalculateProzess sets it; any other value leaves the view null and the loop
				// below throws.
				if (rowB.Prozesstyp == (int)Processtyp.LFZ)
				{ // LFZ
					viewSG = new DataView(dsKosimProcess.GebietProzessSGLFZ, whereSG, null, DataViewRowState.CurrentRows);
				}
				else if (rowB.Prozesstyp == (int)Processtyp.MJW)
				{ // MJW
					viewSG = new DataView(dsKosimProcess.GebietProzessSGMJW, whereSG, null, DataViewRowState.CurrentRows);
				}

				foreach (DataRowView row in viewSG)
				{
					rowSGSum.SFRbefestigt += (float)row["SFRbefestigt"];
					rowSGSum.SFRteilbefestigt += (float)row["SFRteilbefestigt"];
					rowSGSum.SFRunbefestigt += (float)row["SFRunbefestigt"];
					rowSGSum.SFRnatuerlich += (float)row["SFRnatuerlich"];
					rowSGSum.SFRgesamt += (float)row["SFRgesamt"];
					rowSGSum.SFT += (float)row["SFT"];
					rowSGSum.SFNFW += (float)row["SFNFW"];
					rowSGSum.SFMW += (float)row["SFMW"];
				}

				// Feststoffbilanz
				rowSGSum.CtBestand = 0;

				// Concentration is load × 1000 divided by the matching volume; for example
				// SFRbefestigt = 2 and VQRbefestigt = 500 give 4. Each zero volume leaves its
				// concentration at 0.
				if (rowB.VQRbefestigt != 0.0f)
					rowSGSum.CRbefestigt = (rowSGSum.SFRbefestigt * 1000.0f) / rowB.VQRbefestigt;

				if (rowB.VQRteilbefestigt != 0.0f)
					rowSGSum.CRteilbefestigt = (rowSGSum.SFRteilbefestigt * 1000.0f) / rowB.VQRteilbefestigt;

				if (rowB.VQRunbefestigt != 0.0f)
					rowSGSum.CRunbefestigt = (rowSGSum.SFRunbefestigt * 1000.0f) / rowB.VQRunbefestigt;

				if (rowB.VQRnatuerlich != 0.0f)
					rowSGSum.CRnatuerlich = (rowSGSum.SFRnatuerlich * 1000.0f) / rowB.VQRnatuerlich;

				if (rowB.VQRgesamt != 0.0f)
					rowSGSum.CRgesamt = (rowSGSum.SFRgesamt * 1000.0f) / rowB.VQRgesamt;

				if (rowB.VQT != 0.0f)
					rowSGSum.CT = (rowSGSum.SFT * 1000.0f) / rowB.VQT;

				if (rowB.NFW != 0.0f)
					rowSGSum.CNFW = (rowSGSum.SFNFW * 1000.0f) / rowB.NFW;

				if (rowB.VQMW != 0.0f)
					rowSGSum.CMW = (rowSGSum.SFMW * 1000.0f) / rowB.VQMW;

				// Each pass adds exactly one row per substance index, so one Calculate call adds 2
				// × countSG substance rows.
				dsKosimProcess.GebietBilanzSG.AddGebietBilanzSGRow(rowSGSum);
			}
        }

		#endregion Calculate

	}
}
