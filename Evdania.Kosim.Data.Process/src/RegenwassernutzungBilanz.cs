/*
 * Aggregates per-run balance figures from the dataset's stock and process tables into summary
 * rows, then writes them out as a captioned table. Calculate sums the stock rows of one run and
 * simulation type. It then passes the row to CalculateProzess, first for LFZ and then for MJW.
 * Each of those calls adds process totals and two percentage ratios, appends the balance row and
 * calls CalculateSG, which appends one row per substance index from 1 to countSG with summed loads
 * and derived concentrations. Write later reads the balance rows back for a simulation type and
 * emits a header, then one line per balance row with that row's substance columns appended inline.
 * All state lives in the KosimProcess dataset passed by reference, so Calculate has to run for a
 * run before Write can report it.
 */
using System.Text;
using System.Data;


namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Every method is static and works only on the dataset and writer passed to it; the instance
	/// constructor does nothing.
	/// </summary>
	public class RegenwassernutzungBilanz : KosimObjekt
	{
		/// <summary>
		/// Konstruktor der Klasse
		/// </summary>
		public RegenwassernutzungBilanz()
		{
		}
		/// <summary>
		/// Gives a new balance row a new ID from ProcessManager.GetFreeID and zero in every numeric
		/// column. The += sums in Calculate and CalculateProzess then start from zero, because a
		/// typed DataRow getter rejects a column that was never set.
		/// </summary>
		private static void RowInit(ref KosimProcess.RegenwassernutzungBilanzRow row)
		{
      row.ID = ProcessManager.GetFreeID();

      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.Prozesstyp = 0;

      row.Abefkum = 0;
      row.Abef = 0;
      row.Ateilbefkum = 0;
      row.Ateilbef = 0;
      row.Aunbefkum = 0;
      row.Aunbef = 0;
      row.Aunbefkum = 0;
      row.Aunbef = 0;
      row.Anatkum = 0;
      row.Anat = 0;
      row.Ageskum = 0;
      row.Ages = 0;
      row.Nutzungsvolumen = 0;
      row.Anfangsvolumen = 0;
      row.Retentionsvolumen = 0;
      row.V = 0;
      row.Qdr = 0;
      row.Qent = 0;
      row.kf = 0;
      row.Quemax = 0;
      row.Qrbef = 0;
      row.Qrges = 0;

      row.Vbeginn = 0;
      row.Vende = 0;
      row.Nein = 0;
      row.Neind = 0;
      row.Tein = 0;
      row.Nue = 0;
      row.Nued = 0;
      row.Tue = 0;
      row.VQzu = 0;
      row.QzuMax = 0;
      row.VQue = 0;
      row.QueMaxProzess = 0;
      row.VQabdr = 0;
      row.VQent = 0;
      row.VQEinspeisung = 0;
      row.Nutzungsgrad = 0;
      row.Substitutionsgrad = 0;
      row.VFehler = 0;
      row.VFehlerProzent = 0;
		}

		/// <summary>
		/// Prepares a substance row the same way: new ID, zero keys and figures, and an empty name.
		/// The load sums in CalculateSG rely on these zeros, and a concentration whose volume total
		/// is zero stays at the 0 set here.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.RegenwassernutzungBilanzSGRow row)
		{
			row.ID = ProcessManager.GetFreeID();
	
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
		
			row.SFzu = 0;
			row.Czu = 0;
			row.SFdirekt = 0;
			row.Cdirekt = 0;
			row.SFue = 0;
			row.Cue = 0;
			row.SFQdr = 0;
			row.Cdr = 0;
			row.SFQent = 0;
			row.Cent = 0;
			row.FFehler = 0;
			row.FFehlerProzent = 0;
		}

		/// <summary>
		/// Schreibt die Statistik, sofern bereits Daten im Dataset stehen, zu denen ein Protokoll vorliegt
		/// </summary>
		/// <param name="dsKosimProcess">Kosim-Prozessdaten mit den Wirkungsgraddaten</param>
		/// <param name="simtype">Simulationstyp [Kanalnetz/Bodenspeichermodell/Sonstiges]</param>
		/// <param name="pw">Prozess-Protokoll-Writer</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Selects the balance rows of the given simulation type for all runs and process
			// types, sorted by run ID; DataTable.Select converts the quoted number to the column's
			// type for the comparison.
			string where = "(Simulationstyp = '" + (int)simtype + "')";
			string orderby = "IDRechenlauf";
			DataRow[] rows = dsKosimProcess.RegenwassernutzungBilanz.Select(where, orderby, DataViewRowState.CurrentRows);
			// The flag actually means the header is still pending. It starts true, triggers the
			// header before the first row and is then cleared, so an empty selection writes
			// nothing at all, not even the header.
			bool HeaderWritten = true;
			//Kopfzeile schreiben
			foreach(KosimProcess.RegenwassernutzungBilanzRow row in rows)
			{
				if(HeaderWritten)
				{
					// The header gets one block of substance captions per substance counted for
					// this simulation type. Data lines only line up with it when each run has that
					// many substance rows, which Calculate produces when given the same count.
					int countSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, countSG);
					HeaderWritten = false;
				}

				// Fixed label in the first cell, under the RWNBilanz_Typ caption; the values that
				// follow must keep the same order as the captions in WriteHeader, entry by entry.
				pw.Write(ProcessManager.rmStr.GetString("RWN_Bilanz"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.Prozesstyp);

				pw.Write(row.Abefkum);
				pw.Write(row.Abef);
				pw.Write(row.Ateilbefkum);
				pw.Write(row.Ateilbef);
				pw.Write(row.Aunbefkum);
				pw.Write(row.Aunbef);
				// The Aunbefkum/Aunbef pair is written a second time, matching the repeated
				// caption pair in WriteHeader so the columns stay aligned; changing one side means
				// changing the other.
				pw.Write(row.Aunbefkum);
				pw.Write(row.Aunbef);
				pw.Write(row.Anatkum);
				pw.Write(row.Anat);
				pw.Write(row.Ageskum);
				pw.Write(row.Ages);
				pw.Write(row.Nutzungsvolumen);
				pw.Write(row.Anfangsvolumen);
				pw.Write(row.Retentionsvolumen);
				pw.Write(row.V);
				pw.Write(row.Qdr);
				pw.Write(row.Qent);
				pw.Write(row.kf);
				pw.Write(row.Quemax);
				pw.Write(row.Qrbef);
				pw.Write(row.Qrges);
		
				pw.Write(row.Vbeginn);
				pw.Write(row.Vende);
				pw.Write(row.Nein);
				pw.Write(row.Neind);
				pw.Write(row.Tein);
				pw.Write(row.Nue);
				pw.Write(row.Nued);
				pw.Write(row.Tue);
				pw.Write(row.VQzu);
				pw.Write(row.QzuMax);
				pw.Write(row.VQue);
				pw.Write(row.QueMaxProzess);
				pw.Write(row.VQabdr);
				pw.Write(row.VQent);
				pw.Write(row.VQEinspeisung);
				pw.Write(row.Nutzungsgrad);
				pw.Write(row.Substitutionsgrad);
				pw.Write(row.VFehler);
				pw.Write(row.VFehlerProzent);

				// Appends the substance columns for this run and process type on the same output
				// line; WriteSG writes no line end, so the NextLine below closes both parts.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);

				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes the caption line: 45 main captions matching the 45 values Write emits per row,
		/// then sgAnzahl copies of the substance captions, then the line end.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Prozesstyp"));
		
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Abefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Abef"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Ateilbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Ateilbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Aunbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Aunbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Aunbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Aunbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Anatkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Anat"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Ageskum"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Ages"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Nutzungsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Anfangsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Retentionsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_V"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Qdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Qent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_kf"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Quemax"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Qrbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Qrges"));

			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Vbeginn"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Vende"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Nein"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Neind"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Tein"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Nue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Nued"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Tue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_QzuMax"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VQue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_QueMax_Process"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VQabdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VQent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VQEinspeisung"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Nutzungsgrad"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Substitutionsgrad"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VFehler"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_VFehlerProzent"));

			// For example, sgAnzahl 3 adds 3 × 14 = 42 caption cells after the 45 main ones; 0
			// adds none.
			for(int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			
			pw.NextLine();
		
		}

		/// <summary>
		/// Schreibt die Stoffgrößen-Statistik eines Rechenlaufes und Prozesstyps
		/// </summary>
		/// <param name="dsKosimProcess">Kosim-Prozessdaten mit den Wirkungsgraddaten</param>
		/// <param name="simtype">Simulationstyp [Kanalnetz/Bodenspeichermodell/Sonstiges]</param>
		/// <param name="pw">Prozess-Protokoll-Writer</param>
		/// <param name="rl">Rechenlauf-ID</param>
		/// <param name="prozesstyp">Prozesstyp</param>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
		{
			//Stoffgrößen
			string where = "(IDRechenlauf = '" + rl + "')";
			where += " AND (Prozesstyp = '" + prozesstyp + "')";
			where += " AND (Simulationstyp = '" + (int)simtype + "')";
			string orderby = "IDStoffgroesse";
			// Filters substance rows by run, process type and simulation type and sorts them by
			// substance index, so the column blocks appear as substance 1, 2, 3 and so on; an
			// empty result writes no cells.
			DataRow[] rows = dsKosimProcess.RegenwassernutzungBilanzSG.Select(where, orderby, DataViewRowState.CurrentRows);
		
			// Each substance contributes 14 cells, in the same order as WriteHeaderSG's captions.
			foreach(KosimProcess.RegenwassernutzungBilanzSGRow rowSG in rows)
			{
				pw.Write(rowSG.IDStoffgroesse);
				pw.Write(rowSG.Stoffgroesse);

				pw.Write(rowSG.SFzu);
				pw.Write(rowSG.Czu);
				pw.Write(rowSG.SFdirekt);
				pw.Write(rowSG.Cdirekt);
				pw.Write(rowSG.SFue);
				pw.Write(rowSG.Cue);
				pw.Write(rowSG.SFQdr);
				pw.Write(rowSG.Cdr);
				pw.Write(rowSG.SFQent);
				pw.Write(rowSG.Cent);
				pw.Write(rowSG.FFehler);
				pw.Write(rowSG.FFehlerProzent);
			}
		}

		/// <summary>
		/// One caption block per substance; its 14 captions pair one to one with the 14 values
		/// WriteSG writes for each substance row.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Stoffgroesse"));

			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_SFdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Cdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_SFue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Cue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_SFQdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Cdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_SFQent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_Cent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_FFehler"));
			pw.Write(ProcessManager.rmStr.GetString("RWNBilanz_FFehlerProzent"));
		}

		/// <summary>
		/// Erstellt die Statistik zu eine(n) (Gesamt)-Netz/Rechenlauf
		/// </summary>
		/// <param name="dsKosimProcess">Kosim-Prozessdaten mit den Wirkungsgraddaten</param>
		/// <param name="idRL">Rechenlauf-ID</param>
		/// <param name="countSG">Anzahl Stoffgrößen</param>
		/// <param name="simtype">Simulationstyp [Kanalnetz/Bodenspeichermodell/Sonstiges]</param>
		public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			// This filter is reused unchanged for the LFZ and MJW process tables, so those tables
			// need Simulationstyp and IDRechenlauf columns too.
			string where = "(Simulationstyp = '" + (int)simtype + "')";
			where += " AND (IDRechenlauf = '" + idRL + "')";
		
			DataView dataview = new DataView(dsKosimProcess.RegenwassernutzungBestand, where, null, DataViewRowState.CurrentRows);

			// Without any stock row for this run nothing is produced: no balance row for either
			// process type and no substance rows.
			if(dataview.Count > 0)
			{
				//Bilanz
				KosimProcess.RegenwassernutzungBilanzRow rowB = dsKosimProcess.RegenwassernutzungBilanz.NewRegenwassernutzungBilanzRow();
			
				RegenwassernutzungBilanz.RowInit(ref rowB);
			
				rowB.Simulationstyp = (int)simtype;
				rowB.IDRechenlauf = idRL;

				foreach (DataRowView row in dataview)
				{
					// Each stock row of the run adds its values to the run total, for example Abef
					// 120 and 80 give 200. The (float) unboxing needs each cell to hold a
					// single-precision value, so an empty cell throws InvalidCastException.
					rowB.Abefkum += (float)row["Abefkum"];
					rowB.Abef += (float)row["Abef"];
					rowB.Ateilbefkum += (float)row["Ateilbefkum"];
					rowB.Ateilbef += (float)row["Ateilbef"];
					rowB.Aunbefkum += (float)row["Aunbefkum"];
					rowB.Aunbef += (float)row["Aunbef"];
					rowB.Anatkum += (float)row["Anatkum"];
					rowB.Anat += (float)row["Anat"];
					rowB.Ageskum += (float)row["Ageskum"];
					rowB.Ages += (float)row["Ages"];
					rowB.Nutzungsvolumen += (float)row["Nutzungsvolumen"];
					rowB.Anfangsvolumen += (float)row["Anfangsvolumen"];
					rowB.Retentionsvolumen += (float)row["Retentionsvolumen"];
					rowB.V += (float)row["V"];
					rowB.Qdr += (float)row["Qdr"];
					rowB.Qent += (float)row["Qent"];
					rowB.kf += (float)row["kf"];
					rowB.Quemax += (float)row["Quemax"];
					rowB.Qrbef += (float)row["Qrbef"];
					rowB.Qrges += (float)row["Qrges"];
				}
			

				//Nach LFZ-Prozessen
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);
			
				
				//Nach MJW-Prozess
				KosimProcess.RegenwassernutzungBilanzRow rowBMJW = dsKosimProcess.RegenwassernutzungBilanz.NewRegenwassernutzungBilanzRow();
				RegenwassernutzungBilanz.RowInit(ref rowBMJW);
				// Copies every column value of the appended LFZ row, so the stock totals summed
				// above carry over without being summed again; CalculateProzess then zeroes and
				// re-sums the process totals.
				rowBMJW.ItemArray = rowB.ItemArray;
				rowBMJW.Simulationstyp = (int)simtype;
				rowBMJW.IDRechenlauf = idRL;
				// Runs after the LFZ pass, so the copied row already holds the LFZ results; it is
				// appended as its own balance row with Prozesstyp set to MJW.
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowBMJW, where, Processtyp.MJW);
			}
		}

		/// <summary>
		/// Erstellt die Prozess-Statistik zu eine(n) (Gesamt)-Netz/Rechenlauf
		/// </summary>
		/// <param name="dsKosimProcess">Kosim-Prozessdaten mit den Wirkungsgraddaten</param>
		/// <param name="idRL">Rechenlauf-ID</param>
		/// <param name="countSG">Anzahl Stoffgrößen</param>
		/// <param name="simtype">Simulationstyp [Kanalnetz/Bodenspeichermodell/Sonstiges]</param>
		/// <param name="rowB">Bilanzdatensatz des Rechenlaufes</param>
		/// <param name="where">SQL-Selektionsbedingung für Datenfilterung nach Rechenlauf und Simulationstyp</param>
		/// <param name="pTyp">Prozesstyp (LFZ oder MJW)</param>
		private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.RegenwassernutzungBilanzRow rowB, string where, Processtyp pTyp)
		{
			// Picks the LFZ or MJW process table and filters it with the run and simulation-type
			// condition passed in from Calculate.
			DataView dataview = null;
			switch(pTyp)
			{
				case Processtyp.LFZ:
					dataview = new DataView(dsKosimProcess.RegenwassernutzungProzessLFZ, where, null, DataViewRowState.CurrentRows);
					break;
				case Processtyp.MJW:
					dataview = new DataView(dsKosimProcess.RegenwassernutzungProzessMJW, where, null, DataViewRowState.CurrentRows);
					break;
			}
			
			// Set before the row is appended and before CalculateSG copies it into every substance
			// row.
			rowB.Prozesstyp = (int)pTyp;

			// Process totals are reset before summing because the row passed for MJW still holds
			// the LFZ totals; without the reset the MJW figures would include them.
			rowB.Vbeginn = 0;
			rowB.Vende = 0;
			rowB.Nein = 0;
			rowB.Neind = 0;
			rowB.Tein = 0;
			rowB.Nue = 0;
			rowB.Nued = 0;
			rowB.Tue = 0;
			rowB.VQzu = 0;
			rowB.QzuMax = 0;
			rowB.VQue = 0;
			rowB.QueMaxProzess = 0;
			rowB.VQabdr = 0;
			rowB.VQent = 0;
			rowB.VQEinspeisung = 0;

			foreach (DataRowView row in dataview)
			{
				rowB.Vbeginn += (float)row["Vbeginn"];
				rowB.Vende += (float)row["Vende"];
				rowB.Nein += (float)row["Nein"];
				rowB.Neind += (float)row["Neind"];
				rowB.Tein += (float)row["Tein"];
				rowB.Nue += (float)row["Nue"];
				rowB.Nued += (float)row["Nued"];
				rowB.Tue += (float)row["Tue"];
				rowB.VQzu += (float)row["VQzu"];
				rowB.QzuMax += (float)row["QzuMax"];
				rowB.VQue += (float)row["VQue"];
				// The process table's QueMax column feeds QueMaxProzess, which keeps it apart from
				// the stock total Quemax.
				rowB.QueMaxProzess += (float)row["QueMax"];
				rowB.VQabdr += (float)row["VQabdr"];
				rowB.VQent += (float)row["VQent"];
				rowB.VQEinspeisung += (float)row["VQEinspeisung"];
			}
		
			// Both ratios are percentages and are set only when their divisor is non-zero;
			// otherwise the row keeps the value it already has.
			if((rowB.VQEinspeisung + rowB.VQent) != 0)
			{
				// For example, VQEinspeisung 30 and VQent 70 give 30 / (30 + 70) × 100 = 30.
				rowB.Substitutionsgrad = (rowB.VQEinspeisung / (rowB.VQEinspeisung + rowB.VQent)) * 100;
			}
			if(rowB.VQzu != 0)
			{
				// For example, VQent 70 and VQzu 200 give 70 / 200 × 100 = 35; if VQent is larger
				// than VQzu, the result is above 100.
				rowB.Nutzungsgrad = (rowB.VQent / rowB.VQzu) * 100;
			}

			//Bilanz-Anhängen
			dsKosimProcess.RegenwassernutzungBilanz.AddRegenwassernutzungBilanzRow(rowB);
			//weiter mit Stoffgrößen
			CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
		}

		/// <summary>
		/// Erstellt die Stoffgrößen-Statistik zu eine(n) (Gesamt)-Netz/Rechenlauf
		/// </summary>
		/// <param name="dsKosimProcess">Kosim-Prozessdaten mit den Wirkungsgraddaten</param>
		/// <param name="rowB">Bilanzdatensatz des Rechenlaufes</param>
		/// <param name="idRL">Rechenlauf-ID</param>
		/// <param name="countSG">Anzahl Stoffgrößen</param>
		/// <param name="iSimtyp">Simulationstyp [Kanalnetz/Bodenspeichermodell/Sonstiges]</param>
		/// <param name="pTyp">Prozesstyp (LFZ oder MJW)</param>
		private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.RegenwassernutzungBilanzRow rowB, int idRL,
      int countSG, int iSimtyp, Processtyp pTyp)
		{
			//Nach Stoffgrößen
			for(int i = 1; i <= countSG; i++)
			{
				// Creates one substance row per index from 1 to countSG, even when the process
				// table has no matching rows; a countSG of 0 adds none.
				KosimProcess.RegenwassernutzungBilanzSGRow rowBSG = dsKosimProcess.RegenwassernutzungBilanzSG.NewRegenwassernutzungBilanzSGRow();
				RegenwassernutzungBilanz.RowInitSG(ref rowBSG);
				rowBSG.Simulationstyp = iSimtyp;
				rowBSG.Prozesstyp = rowB.Prozesstyp;
				rowBSG.IDRechenlauf = idRL;
				rowBSG.IDStoffgroesse = i;
				// The name is looked up by substance index and simulation type.
				rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);
		
				// Filters by simulation type, run and substance; the process type is fixed by
				// which table the switch below chooses, not by a condition in this string.
				string whereSG = "(Simulationstyp = '" + iSimtyp + "')";
				whereSG += " AND (IDRechenlauf = '" + idRL + "')";
				whereSG += " AND (IDStoffgroesse = '" + i + "')";
				
				DataView dataview = null;
				switch(pTyp)
				{
					case Processtyp.LFZ:
						dataview = new DataView(dsKosimProcess.RegenwassernutzungProzessSGLFZ, whereSG, null, DataViewRowState.CurrentRows);
						break;
					case Processtyp.MJW:
						dataview = new DataView(dsKosimProcess.RegenwassernutzungProzessSGMJW, whereSG, null, DataViewRowState.CurrentRows);
						break;
				}


				// Sums the loads over all matching process rows; for example, SFzu values 1.5 and
				// 1.0 give 2.5.
				foreach (DataRowView row in dataview)
				{
					rowBSG.SFzu += (float)row["SFzu"];
					rowBSG.SFdirekt += (float)row["SFdirekt"];
					rowBSG.SFue += (float)row["SFue"];
					rowBSG.SFQdr += (float)row["SFQdr"];
					rowBSG.SFQent += (float)row["SFQent"];
				}

				// Each concentration divides a substance load by the matching volume total of the
				// balance row and multiplies by 1000. It stays 0 when that volume is zero; for
				// example, SFzu 2.5 and VQzu 500 give 2500 / 500 = 5.
				if(rowB.VQzu != 0)
				{
					rowBSG.Czu = (rowBSG.SFzu * 1000) / rowB.VQzu;
				}
				if(rowB.VQue != 0)
				{
					rowBSG.Cue = (rowBSG.SFue * 1000) / rowB.VQue;
				}
				if(rowB.VQabdr != 0)
				{
					rowBSG.Cdr = (rowBSG.SFQdr * 1000) / rowB.VQabdr;
				}
				if(rowB.VQent != 0)
				{
					rowBSG.Cent = (rowBSG.SFQent * 1000) / rowB.VQent;
				}

				// Each substance row is added as soon as its figures are complete;
				// CalculateProzess appended the balance row before calling here.
				dsKosimProcess.RegenwassernutzungBilanzSG.AddRegenwassernutzungBilanzSGRow(rowBSG);
			}
		}
	}
}
