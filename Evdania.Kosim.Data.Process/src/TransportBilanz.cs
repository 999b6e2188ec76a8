/*
 * Builds and exports the transport balance for each calculation run. Calculate sums the
 * TransportBestand rows of one simulation type and run into one TransportBilanz row. It then files
 * that row twice, once per process type (LFZ, then a copy for MJW), each time with the inflow and
 * outflow volumes totalled from that type's process table. Each filed row gets one
 * TransportBilanzSG row per substance, holding summed loads and derived concentrations. Write
 * later selects the balance rows by simulation type and writes a header once, then one line per
 * row with that row's substance blocks appended.
 */
using System.Data;
using System.Windows.Forms;


namespace Evdania.Kosim.Data.Process
{
	public class TransportBilanz : KosimObjekt
	{
		#region CTORS
		public TransportBilanz()
		{}

		#endregion CTORS
		#region RowInit
		/// <summary>
		/// Every column must hold a value before use, because Calculate adds into these fields with
		/// += and would otherwise read DBNull; only the ID is not zero, taken from
		/// ProcessManager.GetFreeID.
		/// </summary>
		private static void RowInit(ref KosimProcess.TransportBilanzRow row)
		{
			row.ID = ProcessManager.GetFreeID();		
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Transporttyp = 0;
			row.Transportmodus = 0;
			row.TypBerechnungSpeicherkonstante = 0;
			row.TypLaenge = 0;
			row.TypQmax = 0;
			row.Profiltyp = 0;
			row.Fliesszeit = 0f;
			row.FliesszeitGesamt = 0f;
			row.Profilhoehe = 0;
			row.Profilbreite = 0;
			row.Laenge = 0f;
			row.Flaeche = 0f;
			row.HydraulischerDurchmesser = 0f;
			row.Sohlgefaelle = 0f;
			row.Betriebsrauheit = 0f;
			row.QmaxQVoll = 0f;
			row.Qmax = 0f;
			row.Qvoll = 0f;
			row.MaxEinstauvolumenBeiRueckstau = 0f;
			row.AnzahlSpeicherN = 0;
			row.Speicherkonstante = 0f;
			row.SohlhoeheAnfang = 0f;
			row.SohlhoeheEnde = 0f;
			row.VQzu = 0f;
			row.VQab = 0f;
			row.VolFehlerProzent = 0f;
		}

		/// <summary>
		/// Zeroes the substance row so CalculateSG can add loads with +=, and so Crzu and Crab stay
		/// 0 when the matching volume is zero.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.TransportBilanzSGRow row)
		{
			row.ID = ProcessManager.GetFreeID();		
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFzu = 0f;
			row.Crzu = 0f;
			row.SFab = 0f;
			row.Crab = 0f;
			row.SFFehlerProzent = 0f;
		}
		#endregion RowInit 

		#region Write
		/// <summary>
		/// Selects the current balance rows of the given simulation type in IDRechenlauf order. If
		/// none match, nothing is written, not even the header.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string expression;
			string sortOrder;
			bool isFirst;
			KosimProcess.TransportBilanzRow[] rows;
			expression = "(Simulationstyp = '" + (int)simtype + "')";
			sortOrder = "IDRechenlauf";
			rows = (KosimProcess.TransportBilanzRow[])dsKosimProcess.TransportBilanz.Select(expression, sortOrder, DataViewRowState.CurrentRows);
			isFirst = true;
			foreach (KosimProcess.TransportBilanzRow row in rows)
			{
				// The header is written lazily before the first row, so an empty selection leaves
				// the output untouched; its substance block count comes from
				// Stoffgroessen.GetAnzahl.
				if (isFirst)
				{
					int stoffgroessenAnzahl;
					stoffgroessenAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, stoffgroessenAnzahl);
					isFirst = false;
				}
				// The first cell is a localized type label from the resources; the following 29
				// values must keep the order of the labels in WriteHeader.
				pw.Write(ProcessManager.rmStr.GetString("Transport_Bilanz"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.Prozesstyp);
				pw.Write(row.Transporttyp);
				pw.Write(row.Transportmodus);
				pw.Write(row.TypBerechnungSpeicherkonstante);
				pw.Write(row.TypLaenge);
				pw.Write(row.TypQmax);
				pw.Write(row.Profiltyp);
				pw.Write(row.Fliesszeit);
				pw.Write(row.FliesszeitGesamt);
				pw.Write(row.Profilhoehe);
				pw.Write(row.Profilbreite);
				pw.Write(row.Laenge);
				pw.Write(row.Flaeche);
				pw.Write(row.HydraulischerDurchmesser);
				pw.Write(row.Sohlgefaelle);
				pw.Write(row.Betriebsrauheit);
				pw.Write(row.QmaxQVoll);
				pw.Write(row.Qmax);
				pw.Write(row.Qvoll);
				pw.Write(row.MaxEinstauvolumenBeiRueckstau);
				pw.Write(row.AnzahlSpeicherN);
				pw.Write(row.Speicherkonstante);
				pw.Write(row.SohlhoeheAnfang);
				pw.Write(row.SohlhoeheEnde);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VolFehlerProzent);
				// The substance blocks go on the same line before NextLine. They line up with the
				// header only if the balance row has one TransportBilanzSG row per substance
				// counted by GetAnzahl.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);
				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes 30 fixed labels, then one 7-label substance block per substance; for example, 3
		/// substances give 30 + 21 = 51 header cells.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Prozesstyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Transporttyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Transportmodus"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_TypBerechnungSpeicherkonstante"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_TypLaenge"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_TypQmax"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Profiltyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Fliesszeit"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_FliesszeitGesamt"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Profilhoehe"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Profilbreite"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Laenge"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Flaeche"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_HydraulischerDurchmesser"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Sohlgefaelle"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Betriebsrauheit"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_QmaxQVoll"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Qmax"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Qvoll"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_MaxEinstauvolumenBeiRueckstau"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_AnzahlSpeicherN"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Speicherkonstante"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_SohlhoeheAnfang"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_SohlhoeheEnde"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_VolFehlerProzent"));
			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		/// <summary>
		/// Matches substance rows on run, process type and simulation type, so the LFZ and MJW rows
		/// of one run get separate blocks. Sorting by IDStoffgroesse keeps blocks in substance
		/// order; the caller ends the line.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
		{
			string expression;
			string sortOrder;
			expression = "(IDRechenlauf = '" + rl + "')";
			expression += " AND (Prozesstyp = '" + prozesstyp + "')";
			expression += " AND (Simulationstyp = '" + (int)simtype + "')";
			sortOrder = "IDStoffgroesse";
			foreach (KosimProcess.TransportBilanzSGRow row in (KosimProcess.TransportBilanzSGRow[])dsKosimProcess.TransportBilanzSG.Select(expression, sortOrder, DataViewRowState.CurrentRows))
			{
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.SFzu);
				pw.Write(row.Crzu);
				pw.Write(row.SFab);
				pw.Write(row.Crab);
				pw.Write(row.SFFehlerProzent);
			}			
		}

		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Crzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_Crab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportBilanz_SFFehlerProzent"));
		}
		#endregion Write 

		#region Calculate
		/// <summary>
		/// If no TransportBestand row matches the simulation type and run, nothing is added at all,
		/// neither balance rows nor substance rows. The same where string is reused to filter the
		/// process tables.
		/// </summary>
		public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			string where;
			where = "(Simulationstyp = '" + (int)simtype + "')";
			where += " AND (IDRechenlauf = '" + idRL + "')";

			DataView dvBestand = new DataView(dsKosimProcess.TransportBestand, where, null, DataViewRowState.CurrentRows);
			if (dvBestand.Count > 0)
			{
				// The row is only created here; CalculateProzess adds it to the table after the
				// volumes are summed.
				KosimProcess.TransportBilanzRow rowB = dsKosimProcess.TransportBilanz.NewTransportBilanzRow();
				RowInit(ref rowB);
				rowB.Simulationstyp = (int)simtype;
				rowB.IDRechenlauf = idRL;
				foreach (DataRowView rowTmp in dvBestand)
				{	
					// Every listed column is summed over all matching stock rows, not averaged.
					// The casts unbox, so each column must hold exactly float or int and no
					// DBNull, or an InvalidCastException is thrown.
					rowB.Fliesszeit += (float)rowTmp["Fliesszeit"];
					rowB.FliesszeitGesamt += (float)rowTmp["FliesszeitGesamt"];
					rowB.Profilhoehe += (int)rowTmp["Profilhoehe"];
					rowB.Profilbreite += (int)rowTmp["Profilbreite"];
					rowB.Laenge += (float)rowTmp["Laenge"];
					rowB.Flaeche += (float)rowTmp["Flaeche"];
					rowB.HydraulischerDurchmesser += (float)rowTmp["HydraulischerDurchmesser"];
					rowB.Sohlgefaelle += (float)rowTmp["Sohlgefaelle"];
					rowB.Betriebsrauheit += (float)rowTmp["Betriebsrauheit"];
					rowB.QmaxQVoll += (float)rowTmp["QmaxQVoll"];
					rowB.Qmax += (float)rowTmp["Qmax"];
					rowB.Qvoll += (float)rowTmp["Qvoll"];
					rowB.MaxEinstauvolumenBeiRueckstau += (float)rowTmp["MaxEinstauvolumenBeiRueckstau"];
					rowB.AnzahlSpeicherN += (int)rowTmp["AnzahlSpeicherN"];
					rowB.Speicherkonstante += (float)rowTmp["Speicherkonstante"];
					rowB.SohlhoeheAnfang += (float)rowTmp["SohlhoeheAnfang"];
					rowB.SohlhoeheEnde +=  (float)rowTmp["SohlhoeheEnde"];
				}
				// Adds rowB to the table as the LFZ row, so rowMJW has to be a new row.
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);

				// Berechnung mit anderem Prozesstyp

				KosimProcess.TransportBilanzRow rowMJW = dsKosimProcess.TransportBilanz.NewTransportBilanzRow();
				// Copying ItemArray overwrites every column RowInit just set, including the ID, so
				// the MJW row starts with the same summed stock values as the LFZ row.
				RowInit(ref rowMJW);
				rowMJW.ItemArray = rowB.ItemArray;
				rowMJW.Simulationstyp = (int)simtype;
				rowMJW.IDRechenlauf = idRL;
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowMJW, where, Processtyp.MJW);
			}
		}

		/// <summary>
		/// Only LFZ and MJW are handled. Any other Processtyp leaves dvProzess null, and the loop
		/// below then throws a NullReferenceException.
		/// </summary>
		private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.TransportBilanzRow rowB, string where, Processtyp pTyp)
		{
			DataView dvProzess = null; 

			switch (pTyp)
			{
				case Processtyp.LFZ:	
					dvProzess = new DataView(dsKosimProcess.TransportProzessLFZ, where, null, DataViewRowState.CurrentRows);
					break;
				case Processtyp.MJW:	
					dvProzess = new DataView(dsKosimProcess.TransportProzessMJW, where, null, DataViewRowState.CurrentRows);
					break;
			}
			rowB.Prozesstyp = (int)pTyp;
			// The volume fields are reset before summing because the MJW row is a copy that still
			// carries the LFZ totals. VolFehlerProzent is not computed and stays 0.
			rowB.VQzu = 0f;
			rowB.VQab = 0f;
			rowB.VolFehlerProzent = 0f;
			foreach (DataRowView rowTmp in dvProzess)
			{
				rowB.VQzu += (float)rowTmp["VQzu"];
				rowB.VQab += (float)rowTmp["VQab"];
			}

			// The row is added before CalculateSG runs, and CalculateSG reads the final VQzu and
			// VQab from it as divisors.
			dsKosimProcess.TransportBilanz.AddTransportBilanzRow(rowB);
			CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
		}

		/// <summary>
		/// Creates one substance row for each index 1..countSG, using the index directly as
		/// IDStoffgroesse; countSG of 0 creates none. SFFehlerProzent is left at 0.
		/// </summary>
		private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.TransportBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
		{
			KosimProcess.TransportBilanzSGRow rowSG;
			string where;
			for (int i = 1; i <= countSG; i++)
			{
				rowSG = dsKosimProcess.TransportBilanzSG.NewTransportBilanzSGRow();
				RowInitSG(ref rowSG);
				rowSG.Simulationstyp = iSimtyp;
				rowSG.IDRechenlauf = idRL;
				rowSG.Prozesstyp = rowB.Prozesstyp;
				rowSG.IDStoffgroesse = i;
				
				// The substance name is looked up by ID and simulation type rather than read from
				// the process table.
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
				where = "(Simulationstyp = '" + iSimtyp + "')";
				where += " AND (IDRechenlauf = '" + idRL + "')";
				where += " AND (IDStoffgroesse = '" + i + "')";
				// As in CalculateProzess, a Processtyp other than LFZ or MJW leaves dvSG null.
				DataView dvSG = null;
				switch (pTyp)
				{
					case Processtyp.LFZ:
						dvSG = new DataView(dsKosimProcess.TransportProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
						break;
					case Processtyp.MJW:
						dvSG = new DataView(dsKosimProcess.TransportProzessSGMJW, where, null, DataViewRowState.CurrentRows);
						break;
				}
				
				foreach (DataRowView rowTmp in dvSG)
				{
					rowSG.SFzu += (float)rowTmp["SFzu"];
					rowSG.SFab += (float)rowTmp["SFab"];
				}
				// Konzentrationen zulaufend und ablaufend berechnen
				if (rowB.VQzu != 0)
				{
					// The load is scaled by 1000 and divided by the volume; for example, SFzu 2.5
					// with VQzu 500 gives 2.5 * 1000 / 500 = 5.
					rowSG.Crzu = rowSG.SFzu * 1000 / rowB.VQzu; // [mg/l]
				}

				if (rowB.VQab != 0)
				{
					rowSG.Crab = rowSG.SFab * 1000 / rowB.VQab; // [mg/l]
				}

				// The substance row is added even when a volume was zero; in that case its
				// concentration stays 0.
				dsKosimProcess.TransportBilanzSG.AddTransportBilanzSGRow(rowSG);
			}
		}
		#endregion Calculate
	}
}
