/*
 * Adds up per-surface process results into balance rows and writes them out as lines. Calculate
 * sorts the surfaces of one run in FlaecheBestand by surface type and by IDGebiet, where 0 means
 * single surfaces and above 0 means catchment surfaces. For each group, CalculateProzess sums the
 * LFZ and then the MJW process rows of those surface IDs into one FlaecheBilanz row. It then adds
 * countSG FlaecheBilanzSG rows holding summed loads, concentrations derived from them and an
 * area-weighted SFrs. Write reads both tables back for one simulation type and puts each balance
 * row and its pollutant rows on one line. The two tables are linked only through the key fields
 * copied from the balance row into each pollutant row.
 */
using System.Collections.Generic;
using System.Data;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Bilanz der Flächen je Rechenlauf, Flächenart, Prozesstyp (LFZ, MJW) und Lage (Einzelflächen
	/// mit IDGebiet 0, Gebietsflächen mit IDGebiet &gt; 0), wie GebietBilanz: Summen der Prozesswerte,
	/// je Stoffgröße Frachten und Konzentrationen.
	/// </summary>
	public class FlaecheBilanz : KosimObjekt
	{
		public FlaecheBilanz()
		{
		}

		/// <summary>
		/// Sets every column before use. CalculateProzess builds its sums with += on these fields,
		/// so each one must start at 0 and not DBNull.
		/// </summary>
		static void RowInit(ref KosimProcess.FlaecheBilanzRow row)
		{
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Flaechentyp = 0;
			row.Einzelflaeche = false;
			row.HTML = false;
			row.Flaeche = 0.0f;
			row.ZuflussDirektOberhalb = 0.0f;
			row.ZuflussDirektFlaeche = 0.0f;
			row.ZuflussDirekt = 0.0f;
			row.ZuflussInterflowOberhalb = 0.0f;
			row.ZuflussInterflowFlaeche = 0.0f;
			row.ZuflussInterflow = 0.0f;
			row.ZuflussBasisOberhalb = 0.0f;
			row.ZuflussBasisFlaeche = 0.0f;
			row.ZuflussBasis = 0.0f;
			row.ZuflussOberhalb = 0.0f;
			row.ZuflussFlaeche = 0.0f;
			row.Zufluss = 0.0f;
			row.VQR = 0.0f;
			row.VQRDirekt = 0.0f;
			row.VQRInterflow = 0.0f;
			row.VQRBasis = 0.0f;
			row.VOLFehlerDirekt = 0.0f;
			row.VOLFehlerInterflow = 0.0f;
			row.VOLFehlerBasis = 0.0f;
		}

		/// <summary>
		/// Every load and concentration starts at 0. A concentration whose divisor volume is zero,
		/// or an SFrs whose total area is zero, therefore keeps this 0.
		/// </summary>
		static void RowInitSG(ref KosimProcess.FlaecheBilanzSGRow row)
		{
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Flaechentyp = 0;
			row.Einzelflaeche = false;
			row.HTML = false;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFrzuDirektOberhalb = 0.0f;
			row.SFrzuDirektFlaeche = 0.0f;
			row.SFrzuDirekt = 0.0f;
			row.SFrzuInterflowOberhalb = 0.0f;
			row.SFrzuInterflowFlaeche = 0.0f;
			row.SFrzuInterflow = 0.0f;
			row.SFrzuOberhalb = 0.0f;
			row.SFrzuFlaeche = 0.0f;
			row.SFrzu = 0.0f;
			row.SFrab = 0.0f;
			row.SFrabDirekt = 0.0f;
			row.SFrabInterflow = 0.0f;
			row.SFFehlerDirekt = 0.0f;
			row.SFFehlerInterflow = 0.0f;
			row.CrzuDirektOberhalb = 0.0f;
			row.CrzuDirektFlaeche = 0.0f;
			row.CrzuDirekt = 0.0f;
			row.CrzuInterflowOberhalb = 0.0f;
			row.CrzuInterflowFlaeche = 0.0f;
			row.CrzuInterflow = 0.0f;
			row.CrzuOberhalb = 0.0f;
			row.CrzuFlaeche = 0.0f;
			row.Crzu = 0.0f;
			row.Crab = 0.0f;
			row.CrabDirekt = 0.0f;
			row.CrabInterflow = 0.0f;
			row.SFrs = 0.0f;
		}

		/// <summary>
		/// Writes one line per balance row of the given simulation type, in IDRechenlauf order, with
		/// the pollutant rows of the same balance on the same line.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// The simulation type goes in as its integer value. The same clause starts the
			// pollutant filter below, so both tables are read for the same type.
			string select = "(Simulationstyp = '" + (int)simtype + "')";
			DataRow[] rows = dsKosimProcess.FlaecheBilanz.Select(select, "IDRechenlauf", DataViewRowState.CurrentRows);
			bool first = true;
			foreach (KosimProcess.FlaecheBilanzRow row in rows)
			{
				// The header comes only before the first row. With no matching balance rows
				// nothing is written, not even the header.
				if (first)
				{
					// The header's pollutant block count comes from Stoffgroessen.GetAnzahl and
					// not from the pollutant rows actually found. A line can therefore have fewer
					// blocks than the header when fewer pollutant rows match.
					WriteHeader(ref pw, Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype));
					first = false;
				}
				// This fixed tag fills the first column, under the FlaecheBilanz_Typ heading. The
				// field order that follows must match WriteHeader one to one.
				pw.Write(ProcessManager.rmStr.GetString("Flaeche_Bilanz"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.Prozesstyp);
				pw.Write(row.Flaechentyp);
				pw.Write(row.Einzelflaeche);
				pw.Write(row.Flaeche);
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

				// Pollutant rows have no link to their balance row except the six key fields, all
				// of which must match. Einzelflaeche and HTML are bools and go in unquoted, as
				// True or False.
				string selectSG = select + " AND (IDRechenlauf = '" + row.IDRechenlauf + "') AND (Prozesstyp = '" + row.Prozesstyp + "')" +
					" AND (Flaechentyp = '" + row.Flaechentyp + "') AND (Einzelflaeche = " + row.Einzelflaeche + ") AND (HTML = " + row.HTML + ")";
				// Sorting by IDStoffgroesse puts the blocks in pollutant order 1, 2, 3, which
				// matches the repeated heading blocks.
				foreach (KosimProcess.FlaecheBilanzSGRow rowSG in dsKosimProcess.FlaecheBilanzSG.Select(selectSG, "IDStoffgroesse", DataViewRowState.CurrentRows))
				{
					pw.Write(rowSG.Stoffgroesse);
					pw.Write(rowSG.SFrzuDirektOberhalb);
					pw.Write(rowSG.SFrzuDirektFlaeche);
					pw.Write(rowSG.SFrzuDirekt);
					pw.Write(rowSG.SFrzuInterflowOberhalb);
					pw.Write(rowSG.SFrzuInterflowFlaeche);
					pw.Write(rowSG.SFrzuInterflow);
					pw.Write(rowSG.SFrzuOberhalb);
					pw.Write(rowSG.SFrzuFlaeche);
					pw.Write(rowSG.SFrzu);
					pw.Write(rowSG.SFrab);
					pw.Write(rowSG.SFrabDirekt);
					pw.Write(rowSG.SFrabInterflow);
					pw.Write(rowSG.SFFehlerDirekt);
					pw.Write(rowSG.SFFehlerInterflow);
					pw.Write(rowSG.CrzuDirektOberhalb);
					pw.Write(rowSG.CrzuDirektFlaeche);
					pw.Write(rowSG.CrzuDirekt);
					pw.Write(rowSG.CrzuInterflowOberhalb);
					pw.Write(rowSG.CrzuInterflowFlaeche);
					pw.Write(rowSG.CrzuInterflow);
					pw.Write(rowSG.CrzuOberhalb);
					pw.Write(rowSG.CrzuFlaeche);
					pw.Write(rowSG.Crzu);
					pw.Write(rowSG.Crab);
					pw.Write(rowSG.CrabDirekt);
					pw.Write(rowSG.CrabInterflow);
					pw.Write(rowSG.SFrs);
				}
				// One line holds one balance row together with all its pollutant blocks.
				pw.NextLine();
			}
		}

		/// <summary>
		/// Column headings in the order of Write, one pollutant block per pollutant.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			// These headings follow the order of the fields in Write. A column added in one method
			// needs the same column added in the other.
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Prozesstyp"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Flaechentyp"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Einzelflaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Flaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussDirektOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussDirektFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussInterflowOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussInterflowFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussBasisOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussBasisFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussOberhalb"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_ZuflussFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Zufluss"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VQR"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VQRDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VQRInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VQRBasis"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VOLFehlerDirekt"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VOLFehlerInterflow"));
			pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_VOLFehlerBasis"));
			// The pollutant block is repeated sgAnzahl times. A count of 0 leaves only the balance
			// headings.
			for (int i = 0; i < sgAnzahl; i++)
			{
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Stoffgroesse"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuDirektOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuDirektFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuDirekt"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuInterflowOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuInterflowFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuInterflow"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzuFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrzu"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrab"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrabDirekt"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrabInterflow"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFFehlerDirekt"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFFehlerInterflow"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuDirektOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuDirektFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuDirekt"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuInterflowOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuInterflowFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuInterflow"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuOberhalb"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrzuFlaeche"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Crzu"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_Crab"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrabDirekt"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_CrabInterflow"));
				pw.Write(ProcessManager.rmStr.GetString("FlaecheBilanz_SFrs"));
			}
			pw.NextLine();
		}

		/// <summary>
		/// Adds the balance rows of one run: per surface type found in FlaecheBestand, for single
		/// surfaces and catchment surfaces, long-term and annual, each followed by countSG pollutant rows.
		/// </summary>
		public static void Calculate(KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			// Only rows of this run and simulation type count. CalculateProzess builds the same
			// clause for the process tables.
			string where = "(Simulationstyp = '" + (int)simtype + "') AND (IDRechenlauf = '" + idRL + "')";
			List<int> typen = new List<int>();
			// The view is sorted by Flaechentyp, so typen is ascending. Contains keeps each type
			// once, even when many surfaces share it.
			foreach (DataRowView row in new DataView(dsKosimProcess.FlaecheBestand, where, "Flaechentyp", DataViewRowState.CurrentRows))
				if (!typen.Contains((int)row["Flaechentyp"]))
					typen.Add((int)row["Flaechentyp"]);

			foreach (int typ in typen)
			{
				// Single surfaces come before catchment surfaces. For each type the rows are
				// therefore added in the order single LFZ, single MJW, catchment LFZ, catchment
				// MJW.
				foreach (bool einzelflaeche in new bool[] { true, false })
				{
					// Gebietsflächen haben immer IDGebiet > 0
					string whereFB = where + " AND (Flaechentyp = '" + typ + "')" +
						(einzelflaeche ? " AND (IDGebiet = '0')" : " AND (IDGebiet > '0')");
					DataView viewFB = new DataView(dsKosimProcess.FlaecheBestand, whereFB, null, DataViewRowState.CurrentRows);
					// A group with no surfaces adds neither a balance row nor pollutant rows.
					if (viewFB.Count == 0)
						continue;

					// flaechen maps a surface ID to its area. CalculateProzess uses it both to
					// pick which process rows belong to the group and as the area weight for SFrs.
					Dictionary<int, float> flaechen = new Dictionary<int, float>();
					float flaeche = 0.0f;
					foreach (DataRowView row in viewFB)
					{
						flaechen[(int)row["ID"]] = (float)row["Flaeche"];
						// flaeche is the group's total area. CalculateProzess divides the weighted
						// SFrs sum by it and stores it as the balance row's Flaeche.
						flaeche += (float)row["Flaeche"];
					}

					// Both process types get the same surface set and total area. Only the source
					// tables differ.
					CalculateProzess(dsKosimProcess, idRL, countSG, simtype, typ, einzelflaeche, flaeche, flaechen, Processtyp.LFZ);
					CalculateProzess(dsKosimProcess, idRL, countSG, simtype, typ, einzelflaeche, flaeche, flaechen, Processtyp.MJW);
				}
			}
		}

		/// <summary>
		/// Adds one balance row for the group and then countSG pollutant rows. The pollutant
		/// concentrations are divided by this balance row's sums, so the summing loop must finish
		/// before the pollutant loop.
		/// </summary>
		static void CalculateProzess(KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, int typ,
			bool einzelflaeche, float flaeche, Dictionary<int, float> flaechen, Processtyp pTyp)
		{
			string where = "(Simulationstyp = '" + (int)simtype + "') AND (IDRechenlauf = '" + idRL + "')";
			// The cast to DataTable gives both branches of the conditional a common type.
			DataTable table = pTyp == Processtyp.LFZ ? (DataTable)dsKosimProcess.FlaecheProzessLFZ : dsKosimProcess.FlaecheProzessMJW;

			KosimProcess.FlaecheBilanzRow rowB = dsKosimProcess.FlaecheBilanz.NewFlaecheBilanzRow();
			RowInit(ref rowB);
			rowB.Simulationstyp = (int)simtype;
			rowB.IDRechenlauf = idRL;
			rowB.Prozesstyp = (int)pTyp;
			rowB.Flaechentyp = typ;
			rowB.Einzelflaeche = einzelflaeche;
			rowB.Flaeche = flaeche;

			// Every process row of the run is visited. Rows whose ID is not a surface of this
			// group are skipped, so other types and the other IDGebiet group are left out.
			foreach (DataRowView row in new DataView(table, where, null, DataViewRowState.CurrentRows))
			{
				if (!flaechen.ContainsKey((int)row["ID"]))
					continue;
				rowB.ZuflussDirektOberhalb += (float)row["ZuflussDirektOberhalb"];
				rowB.ZuflussDirektFlaeche += (float)row["ZuflussDirektFlaeche"];
				rowB.ZuflussDirekt += (float)row["ZuflussDirekt"];
				rowB.ZuflussInterflowOberhalb += (float)row["ZuflussInterflowOberhalb"];
				rowB.ZuflussInterflowFlaeche += (float)row["ZuflussInterflowFlaeche"];
				rowB.ZuflussInterflow += (float)row["ZuflussInterflow"];
				rowB.ZuflussBasisOberhalb += (float)row["ZuflussBasisOberhalb"];
				rowB.ZuflussBasisFlaeche += (float)row["ZuflussBasisFlaeche"];
				rowB.ZuflussBasis += (float)row["ZuflussBasis"];
				rowB.ZuflussOberhalb += (float)row["ZuflussOberhalb"];
				rowB.ZuflussFlaeche += (float)row["ZuflussFlaeche"];
				rowB.Zufluss += (float)row["Zufluss"];
				rowB.VQR += (float)row["VQR"];
				rowB.VQRDirekt += (float)row["VQRDirekt"];
				rowB.VQRInterflow += (float)row["VQRInterflow"];
				rowB.VQRBasis += (float)row["VQRBasis"];
				rowB.VOLFehlerDirekt += (float)row["VOLFehlerDirekt"];
				rowB.VOLFehlerInterflow += (float)row["VOLFehlerInterflow"];
				rowB.VOLFehlerBasis += (float)row["VOLFehlerBasis"];
			}
			// The balance row is added before its pollutant rows. Its sums are already final here,
			// and the loop below reads them.
			dsKosimProcess.FlaecheBilanz.AddFlaecheBilanzRow(rowB);

			DataTable tableSG = pTyp == Processtyp.LFZ ? (DataTable)dsKosimProcess.FlaecheProzessSGLFZ : dsKosimProcess.FlaecheProzessSGMJW;
			// Pollutant IDs run from 1 to countSG. A countSG of 0 adds no pollutant rows.
			for (int loop = 1; loop <= countSG; loop++)
			{
				KosimProcess.FlaecheBilanzSGRow rowSG = dsKosimProcess.FlaecheBilanzSG.NewFlaecheBilanzSGRow();
				RowInitSG(ref rowSG);
				// These keys are copied from the balance row so that the filter in Write finds the
				// pollutant row again.
				rowSG.Simulationstyp = rowB.Simulationstyp;
				rowSG.IDRechenlauf = rowB.IDRechenlauf;
				rowSG.Prozesstyp = rowB.Prozesstyp;
				rowSG.Flaechentyp = rowB.Flaechentyp;
				rowSG.Einzelflaeche = rowB.Einzelflaeche;
				rowSG.HTML = rowB.HTML;
				rowSG.IDStoffgroesse = loop;
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, loop, (Simulationstyp)rowSG.Simulationstyp);

				// specific load weighted by area: sum(SFrs * A) / sum(A)
				float sfrsFlaeche = 0.0f;
				// Only process rows of the current pollutant ID are read.
				foreach (DataRowView row in new DataView(tableSG, where + " AND (IDStoffgroesse = '" + loop + "')", null, DataViewRowState.CurrentRows))
				{
					float a;
					// TryGetValue both checks that the row belongs to the group and gives its area
					// a, which is used as the weight for SFrs.
					if (!flaechen.TryGetValue((int)row["ID"], out a))
						continue;
					rowSG.SFrzuDirektOberhalb += (float)row["SFrzuDirektOberhalb"];
					rowSG.SFrzuDirektFlaeche += (float)row["SFrzuDirektFlaeche"];
					rowSG.SFrzuDirekt += (float)row["SFrzuDirekt"];
					rowSG.SFrzuInterflowOberhalb += (float)row["SFrzuInterflowOberhalb"];
					rowSG.SFrzuInterflowFlaeche += (float)row["SFrzuInterflowFlaeche"];
					rowSG.SFrzuInterflow += (float)row["SFrzuInterflow"];
					rowSG.SFrzuOberhalb += (float)row["SFrzuOberhalb"];
					rowSG.SFrzuFlaeche += (float)row["SFrzuFlaeche"];
					rowSG.SFrzu += (float)row["SFrzu"];
					rowSG.SFrab += (float)row["SFrab"];
					rowSG.SFrabDirekt += (float)row["SFrabDirekt"];
					rowSG.SFrabInterflow += (float)row["SFrabInterflow"];
					rowSG.SFFehlerDirekt += (float)row["SFFehlerDirekt"];
					rowSG.SFFehlerInterflow += (float)row["SFFehlerInterflow"];
					// For example, surfaces with areas 2 and 3 and SFrs values 10 and 20 give 10·2
					// + 20·3 = 80.
					sfrsFlaeche += (float)row["SFrs"] * a;
				}

				// Concentration is load times 1000 over volume; a zero volume leaves 0.
				if (rowB.ZuflussDirektOberhalb != 0.0f)
					rowSG.CrzuDirektOberhalb = (rowSG.SFrzuDirektOberhalb * 1000.0f) / rowB.ZuflussDirektOberhalb;
				if (rowB.ZuflussDirektFlaeche != 0.0f)
					rowSG.CrzuDirektFlaeche = (rowSG.SFrzuDirektFlaeche * 1000.0f) / rowB.ZuflussDirektFlaeche;
				// For example, SFrzuDirekt 2 and ZuflussDirekt 400 give 2·1000/400 = 5.
				if (rowB.ZuflussDirekt != 0.0f)
					rowSG.CrzuDirekt = (rowSG.SFrzuDirekt * 1000.0f) / rowB.ZuflussDirekt;
				if (rowB.ZuflussInterflowOberhalb != 0.0f)
					rowSG.CrzuInterflowOberhalb = (rowSG.SFrzuInterflowOberhalb * 1000.0f) / rowB.ZuflussInterflowOberhalb;
				if (rowB.ZuflussInterflowFlaeche != 0.0f)
					rowSG.CrzuInterflowFlaeche = (rowSG.SFrzuInterflowFlaeche * 1000.0f) / rowB.ZuflussInterflowFlaeche;
				if (rowB.ZuflussInterflow != 0.0f)
					rowSG.CrzuInterflow = (rowSG.SFrzuInterflow * 1000.0f) / rowB.ZuflussInterflow;
				if (rowB.ZuflussOberhalb != 0.0f)
					rowSG.CrzuOberhalb = (rowSG.SFrzuOberhalb * 1000.0f) / rowB.ZuflussOberhalb;
				if (rowB.ZuflussFlaeche != 0.0f)
					rowSG.CrzuFlaeche = (rowSG.SFrzuFlaeche * 1000.0f) / rowB.ZuflussFlaeche;
				if (rowB.Zufluss != 0.0f)
					rowSG.Crzu = (rowSG.SFrzu * 1000.0f) / rowB.Zufluss;
				// The outflow concentrations divide by the VQR sums, while the inflow
				// concentrations above divide by the Zufluss sums.
				if (rowB.VQR != 0.0f)
					rowSG.Crab = (rowSG.SFrab * 1000.0f) / rowB.VQR;
				if (rowB.VQRDirekt != 0.0f)
					rowSG.CrabDirekt = (rowSG.SFrabDirekt * 1000.0f) / rowB.VQRDirekt;
				if (rowB.VQRInterflow != 0.0f)
					rowSG.CrabInterflow = (rowSG.SFrabInterflow * 1000.0f) / rowB.VQRInterflow;
				// Continuing the example, 80/5 gives SFrs 16. Flaeche counts every surface in the
				// group, so a surface with no row for this pollutant adds area but no load and
				// lowers the mean.
				if (rowB.Flaeche != 0.0f)
					rowSG.SFrs = sfrsFlaeche / rowB.Flaeche;

				// The pollutant row is added only after all its loads and concentrations are set.
				dsKosimProcess.FlaecheBilanzSG.AddFlaecheBilanzSGRow(rowSG);
			}
		}
	}
}
