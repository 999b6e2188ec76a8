/*
 * Builds and exports per-run balance rows for treatment plants. Calculate totals Qmax over the
 * plants of a run, then for each of the LFZ and MJW process types CalculateProzess adds one
 * KlaeranlageBilanz row of summed volumes, and CalculateSG adds one KlaeranlageBilanzSG row per
 * substance with summed loads and derived concentrations. Write then exports the stored balance
 * rows of a simulation type to a ProcessWriter, each followed by its substance blocks. Write reads
 * only rows already in the dataset, so balances appear only after Calculate has run for their run.
 */
using System.Data;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	public class KlaeranlageBilanz : KosimObjekt
	{
		public KlaeranlageBilanz()
		{
	
		}

		/// <summary>
		/// interne Routine: Dataset-Row initialisieren
		/// </summary>
		private static void RowInit(ref KosimProcess.KlaeranlageBilanzRow row)
		{
			// Each new balance row draws a fresh ID from ProcessManager.GetFreeID, and the other
			// columns start at zero.
			row.ID = ProcessManager.GetFreeID() ;
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Qmax = 0;
			row.Modus = 0;	
			row.VQzu = 0;
			row.VQab = 0;
			row.VolFehler = 0;
		}
		/// <summary>
		/// interne Routine: Dataset-Row initialisieren
		/// </summary>
		private static void RowInitSG(ref KosimProcess.KlaeranlageBilanzSGRow row)
		{
			// Concentrations Czu and Cab stay 0 unless CalculateSG finds a non-zero volume.
			row.ID = ProcessManager.GetFreeID() ;
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.Abbauleistung = 0;
			row.Mindestkonzentration = 0;
			row.SFzu = 0;
			row.Czu = 0;
			row.SFab = 0;
			row.Cab = 0;
			row.SFFehler = 0;
		}


		/// <summary>
		/// CSV-Schnittstelle: schreiben Kläranlage Bilanz
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw )
		{
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "IDRechenlauf";
			// As in the inventory export, rows are sorted by IDRechenlauf and the header is
			// written only when at least one row exists.
			DataRow[] bilanzRows = dsKosimProcess.KlaeranlageBilanz.Select(filter, sort, DataViewRowState.CurrentRows);

			bool bHeader = true;
			foreach (KosimProcess.KlaeranlageBilanzRow bilanzRow in bilanzRows)
			{
				if (bHeader == true)
				{
					int iAnzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, iAnzahlSG);
					bHeader = false;
				}

				pw.Write(ProcessManager.rmStr.GetString("KLA_Bilanz"));
				pw.Write(bilanzRow.Simulationstyp);
				pw.Write(bilanzRow.IDRechenlauf);
				pw.Write(bilanzRow.Prozesstyp);
				pw.Write(bilanzRow.Qmax);
				pw.Write(bilanzRow.Modus);	
				pw.Write(bilanzRow.VQzu);
				pw.Write(bilanzRow.VQab);
				pw.Write(bilanzRow.VolFehler);

				// Substance blocks are matched by run and process type, so the LFZ and MJW rows of
				// one run each get their own blocks.
				WriteSG(ref dsKosimProcess, simtype, ref pw, bilanzRow.IDRechenlauf, bilanzRow.Prozesstyp);

				pw.NextLine();
			}
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Header
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			// Nine base titles, followed by one block of nine substance titles per substance.
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Prozesstyp"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Qmax"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Modus"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_VolFehler"));
			for (int sgAnz=0; sgAnz < sgAnzahl; sgAnz++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
			
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Kläranlage BilanzSG
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
		{
			string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
			filter += " AND (Prozesstyp = '" + prozesstyp.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			// Sorting by IDStoffgroesse puts the blocks in substance order 1, 2, 3 and so on.
			string sort = "IDStoffgroesse";
			DataRow[] sgRows = dsKosimProcess.KlaeranlageBilanzSG.Select(filter, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.KlaeranlageBilanzSGRow sgRow in sgRows)
            {
                pw.Write(sgRow.IDStoffgroesse);
                pw.Write(sgRow.Stoffgroesse);
                pw.Write(sgRow.Abbauleistung);
                pw.Write(sgRow.Mindestkonzentration);
                pw.Write(sgRow.SFzu);
                pw.Write(sgRow.Czu);
                pw.Write(sgRow.SFab);
                pw.Write(sgRow.Cab);
                pw.Write(sgRow.SFFehler);
            }
		}
		/// <summary>
		/// CSV-Schnittstelle: schreiben Header
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Abbauleistung"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Mindestkonzentration"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_Cab"));
			pw.Write(ProcessManager.rmStr.GetString("KLABilanz_SFFehler"));
		}

		/// <summary>
		/// Bilanz der Kläranlage berechnen
		/// </summary>
		public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			// Kläranlagenliste holen
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			// The same filter is reused on the process tables in CalculateProzess, which need the
			// Simulationstyp and IDRechenlauf columns.
			filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
			
			// DataView erzeugen
			DataView dView = new DataView(dsKosimProcess.KlaeranlageBestand, filter, null, DataViewRowState.CurrentRows);

			// soll gerechnet werden
			if (dView.Count > 0 )
			{
				// init
				KosimProcess.KlaeranlageBilanzRow rowB = dsKosimProcess.KlaeranlageBilanz.NewKlaeranlageBilanzRow();
				// This runs only when the run has at least one plant; otherwise no balance rows
				// are added.
				RowInit(ref rowB);
				rowB.Simulationstyp = (int)simtype;
				rowB.IDRechenlauf = idRL;

				// Absolutwerte
				foreach (DataRowView row in dView)
				{
					// Qmax is the plants' total, e.g. two plants with 0.5 and 1.2 give 1.7.
					rowB.Qmax += (float)row["Qmax"];
				}

				// Bilanz-Prozess LFZ
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, filter, Processtyp.LFZ);
				
				// Bilanz-Prozess MJW
				KosimProcess.KlaeranlageBilanzRow rowMJW = dsKosimProcess.KlaeranlageBilanz.NewKlaeranlageBilanzRow();
				RowInit(ref rowMJW);
				// Copying ItemArray brings over all columns of rowB, among them the summed Qmax;
				// the fields set after this line and those CalculateProzess resets are replaced.
				rowMJW.ItemArray = rowB.ItemArray;
				rowMJW.Simulationstyp = (int)simtype;
				rowMJW.IDRechenlauf = idRL;
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowMJW, filter, Processtyp.MJW);
			}
		}

		/// <summary>
		/// einen Bilanzprozess der Kläranlage berechnen
		/// </summary>
		private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.KlaeranlageBilanzRow rowB, 
			                                 string filter, Processtyp pTyp)
		{
			DataView dView = null;

			// zeitlicher Tabellenvergleich
			switch (pTyp)
			{
				case Processtyp.LFZ:
					// LFZ and MJW balances each draw on their own process table.
					dView = new DataView(dsKosimProcess.KlaeranlageProzessLFZ, filter, null, DataViewRowState.CurrentRows);
					break;
				case Processtyp.MJW:
					dView = new DataView(dsKosimProcess.KlaeranlageProzessMJW, filter, null, DataViewRowState.CurrentRows);
					break;
			}

			// zeitlicher Tabellenvergleich  
			rowB.Prozesstyp = (int)pTyp;
			// Volumes are reset here because the MJW row starts as a copy of the LFZ row's summed
			// values.
			rowB.VQzu = 0;
			rowB.VQab = 0;
			rowB.VolFehler = 0;
			
			foreach (DataRowView row in dView)
			{
				// Inflow and outflow volumes and the volume error are summed over all process rows of
				// the run.
				rowB.VQzu += (float)row["VQzu"];
				rowB.VQab += (float)row["VQab"];
				rowB.VolFehler += (float)row["VolFehler"];
			}
		
			// The row is added before CalculateSG, which reads its Prozesstyp, VQzu and VQab.
			dsKosimProcess.KlaeranlageBilanz.AddKlaeranlageBilanzRow(rowB);

			// Bilanz Stoffgrößen berechnen
			CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
		}
		/// <summary>
		/// einen Bilanzprozess der Kläranlage berechnen für Stoffgrößen
		/// </summary>
		private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.KlaeranlageBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
		{
			// Bilanz Stoffgrößen berechnen
			KosimProcess.KlaeranlageBilanzSGRow rowSG;
			// S is used directly as IDStoffgroesse, running from 1 to countSG.
			for (int S=1; S <= countSG; S++)
			{
				rowSG = dsKosimProcess.KlaeranlageBilanzSG.NewKlaeranlageBilanzSGRow();
				RowInitSG(ref rowSG);
				rowSG.Simulationstyp = iSimtyp;
				rowSG.Prozesstyp = rowB.Prozesstyp;
				rowSG.IDRechenlauf = idRL;
				rowSG.IDStoffgroesse = S;
				rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);

				// Kläranlagenliste holen
				string filter = "(Simulationstyp = '" + iSimtyp.ToString() + "')";
				filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
				// Narrows the process rows to one substance of this run.
				filter += " AND (IDStoffgroesse = '" + S.ToString() + "')";
				
				// DataView erzeugen
				DataView dView = null;

				// zeitlicher Tabellenvergleich
				switch (pTyp)
				{
					case Processtyp.LFZ:
						dView = new DataView(dsKosimProcess.KlaeranlageProzessSGLFZ, filter, null, DataViewRowState.CurrentRows);
						break;
					case Processtyp.MJW:
						dView = new DataView(dsKosimProcess.KlaeranlageProzessSGMJW, filter, null, DataViewRowState.CurrentRows);
						break;
				}
							
				//Schracht aufsummeieren
				foreach (DataRowView row in dView)
				{
					// Removal rate and minimum concentration stay at their initial value of 0 in
					// balance rows; the load error is summed like the loads.
					rowSG.SFzu += (float)row["SFzu"];
					rowSG.SFab += (float)row["SFab"];
					rowSG.SFFehler += (float)row["SFFehler"];
				}

				// Konz. berechnen
				if(rowB.VQzu != 0)
				{
					// Inflow concentration is load × 1000 / inflow volume, e.g. SFzu 2 and VQzu
					// 500 give 4. A zero volume leaves the value at 0.
					rowSG.Czu = rowSG.SFzu * 1000 / rowB.VQzu;
				}

				if(rowB.VQab != 0)
				{
					// Outflow concentration uses the same formula with the outflow load and
					// volume.
					rowSG.Cab = rowSG.SFab * 1000 / rowB.VQab;
				}
				
				// ROW anhängen
				dsKosimProcess.KlaeranlageBilanzSG.AddKlaeranlageBilanzSGRow(rowSG);
			}
		}
	}
}
