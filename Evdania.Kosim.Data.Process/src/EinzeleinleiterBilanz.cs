/*
 * Builds balance rows for each calculation run from the EinzeleinleiterBestand and process tables
 * of the KosimProcess dataset, and writes them as text lines through a ProcessWriter. Calculate
 * sums the stock values of one run and then calls CalculateProzess twice, first for LFZ and then
 * for MJW. Each call adds one EinzeleinleiterBilanz row and, through CalculateSG, one
 * EinzeleinleiterBilanzSG row per parameter. Write prints a header once, then one line per balance
 * row with its SG column groups appended by WriteSG. WriteHeaderSG must list the same columns in
 * the same order as WriteSG.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

using Evdania.IO;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Einzeleinleiter Bilanz
	/// </summary>
	public class EinzeleinleiterBilanz : KosimObjekt
	{
		#region Constructors
		public EinzeleinleiterBilanz() {}
		#endregion
		
		#region RowInit functions
		/// <summary>
		/// Gives every listed column a defined value before the caller fills it, and draws a new
		/// row ID from ProcessManager.GetFreeID.
		/// </summary>
		private static void RowInit(ref KosimProcess.EinzeleinleiterBilanzRow row)
		{
			// Initalizing structure-Row
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.Einwohnerwerte = 0;
			row.Wasserverbrauch = 0;
			row.MaxNiederschlagsbedingtesFW = 0;
			row.FiktiveFlaeche = 0;
			row.Qs24 = 0;
			row.Qsx = 0;
			row.Qf24 = 0;
			row.Qf24spezifisch = 0;
			row.Qt24 = 0;
			row.Qtx = 0;
			row.X = 0;
			row.VQT = 0;
			row.VQNFW = 0;
			row.VQZeitreihe = 0;
			row.VQMW = 0;
		}
		
		/// <summary>
		/// Same as RowInit but for the SG row; Stoffgroesse starts as an empty string, all numbers
		/// as 0.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.EinzeleinleiterBilanzSGRow row)
		{
			// Initalizing structure-Row
			row.ID = ProcessManager.GetFreeID();
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.Prozesstyp = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.Fs24 = 0;
			row.Fs24spezifisch = 0;
			row.Fsx = 0;
			row.Fsxspezifisch = 0;
			row.Ft24 = 0;
			row.Ft24spezifisch = 0;
			row.CtBestand = 0;
			row.SFT = 0;
			row.SFNFW = 0;
			row.SFTZeitreihe = 0;
			row.SFMW = 0;
			row.CT = 0;
			row.CNFW = 0;
			row.CZeitreihe = 0;
			row.CMW = 0;
		}
		#endregion
		
		#region Write-Methods
		/// <summary>
		///  Method to write all EELBilanz to File
		/// </summary>
		/// <param name="dsKosimProcess">Reference to KosimProcess-Dataset</param>
		/// <param name="simtype">Type of Simulation</param>
		/// <param name="pw">Reference of ProcessWriter</param>	
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// The simulation type is compared as its integer value. Sorting by IDRechenlauf keeps
			// the lines of one run together.
			DataRow[] rows = dsKosimProcess.EinzeleinleiterBilanz.Select("(Simulationstyp = '"+((int)simtype).ToString()+"')", "IDRechenlauf", DataViewRowState.CurrentRows);
			
			bool blnfirst = true;
			foreach (KosimProcess.EinzeleinleiterBilanzRow row in rows)
			{
				// The header is written just before the first data line, so an empty selection
				// writes nothing at all, not even a header.
				if (blnfirst)
				{
					// The number of SG column groups in the header comes from
					// Stoffgroessen.GetAnzahl, not from the SG rows that each line actually gets.
					int iAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					
					WriteHeader(ref pw, iAnzahl);
					
					blnfirst = false;
				}//if
				
				// Each data line starts with a resource string as its type label, which matches
				// the EELBilanz_Typ header column.
				pw.Write(ProcessManager.rmStr.GetString("EEL_Bilanz"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.Prozesstyp);
				pw.Write(row.Einwohnerwerte);
				pw.Write(row.Wasserverbrauch);
				pw.Write(row.MaxNiederschlagsbedingtesFW);
				pw.Write(row.FiktiveFlaeche);
				pw.Write(row.Qs24);
				pw.Write(row.Qsx);
				pw.Write(row.Qf24);
				pw.Write(row.Qf24spezifisch);
				pw.Write(row.Qt24);
				pw.Write(row.Qtx);
				pw.Write(row.X);
				pw.Write(row.VQT);
				pw.Write(row.VQNFW);
				pw.Write(row.VQZeitreihe);
				pw.Write(row.VQMW);
				
				// The SG values go onto the same line, chosen by this row's run and Prozesstyp, so
				// the LFZ and MJW rows of one run each get their own SG groups.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);
				
				pw.NextLine();
			}//foreach
		}//Write

		/// <summary>
		/// The column order here must mirror Write, and each SG group must mirror WriteSG, or
		/// headers and values drift apart.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Prozesstyp"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Einwohnerwerte"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Wasserverbrauch"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_MaxNiederschlagsbedingtesFremdwasser"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_FiktiveFlaeche"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qs24"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qsx"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qf24"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qf24spezifisch"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qt24"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Qtx"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_X"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_VQT"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_VQNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_VQZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_VQMW"));
			
			// One header group per parameter; with sgAnzahl = 3 the header gets 18 fixed columns
			// plus 3 x 17 SG columns.
			for (int i=0; i<sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			
			pw.NextLine();
		}//WriteHeader
		
		/// <summary>
		/// Write EinzeleinleiterBilanzSG to File
		/// </summary>
		/// <param name="dsKosimProcess">Reference to KosimProcess-Dataset</param>
		/// <param name="simtype">Type of Simulation</param>
		/// <param name="pw">Reference to ProcessWriter</param>
		/// <param name="rl">Current Calculationrun</param>
		/// <param name="prozesstyp">Type of Processes</param>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
		{
			// The filter matches run, process type and simulation type. A balance row's SG rows
			// are exactly those that CalculateSG added with the same three keys.
			string where = "(IDRechenlauf = '"+rl.ToString()+"')";
			where += " AND (Prozesstyp = '"+prozesstyp.ToString()+"')";
			where += " AND (Simulationstyp = '"+((int)simtype).ToString()+"')";
			
			// Sorting by IDStoffgroesse puts the groups in parameter order. No line break is
			// written here; the caller ends the line.
			DataRow[] rows = dsKosimProcess.EinzeleinleiterBilanzSG.Select(where, "IDStoffgroesse", DataViewRowState.CurrentRows);
			foreach (KosimProcess.EinzeleinleiterBilanzSGRow row in rows)
			{
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.Fs24);
				pw.Write(row.Fs24spezifisch);
				pw.Write(row.Fsx);
				pw.Write(row.Fsxspezifisch);
				pw.Write(row.Ft24);
				pw.Write(row.Ft24spezifisch);
				pw.Write(row.CtBestand);
				pw.Write(row.SFT);
				pw.Write(row.SFNFW);
				pw.Write(row.SFTZeitreihe);
				pw.Write(row.SFMW);
				pw.Write(row.CT);
				pw.Write(row.CNFW);
				pw.Write(row.CZeitreihe);
				pw.Write(row.CMW);
			}//foreach
		}//Write
		
		/// <summary>
		/// Must stay column for column in step with the writes in WriteSG.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Fs24"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Fs24spezifisch"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Fsx"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Fsxspezifisch"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Ft24"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_Ft24spezifisch"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_CtBestand"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_SFT"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_SFNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_SFTZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_SFMW"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_CT"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_CNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_CZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELBilanz_CMW"));
		}//WriteHeader
		#endregion
		
		#region Calculation-Methods
		/// <summary>
		/// Statically calculating Balance
		/// </summary>
		/// <param name="dsKosimProcess">Reference to KosimProcess-Dataset</param>
		/// <param name="idRL">ID of Calculationrun</param>
		/// <param name="countSG">Total count of parameters</param>
		/// <param name="simtype">Type of Simulation</param>
		public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
		{
			// The same filter is passed on to CalculateProzess, so the process tables are
			// restricted to this run and simulation type as well.
			string where = "(Simulationstyp = '"+((int)simtype).ToString()+"')";
			where += " AND (IDRechenlauf = '"+idRL.ToString()+"')";
			DataView dv = new DataView(dsKosimProcess.EinzeleinleiterBestand, where,
			                           null, DataViewRowState.CurrentRows);
			// Without stock rows for the run, no balance or SG rows are created.
			if (dv.Count>0)
			{
				KosimProcess.EinzeleinleiterBilanzRow rowB;
				
				// Initial-Values for EinzeleinleiterBilanzRow
				rowB = dsKosimProcess.EinzeleinleiterBilanz.NewEinzeleinleiterBilanzRow();
				EinzeleinleiterBilanz.RowInit(ref rowB);
				rowB.Simulationstyp = (int)simtype;
				rowB.IDRechenlauf = idRL;
				
				// Collecting Values from EinzeleinleiterBestand
				foreach (DataRowView rowV in dv)
				{
					// Each (float) cast unboxes the column value, so these columns must hold
					// Single values; a DBNull or another numeric type throws InvalidCastException.
					rowB.Einwohnerwerte += (float)rowV["Einwohnerwerte"];
					rowB.MaxNiederschlagsbedingtesFW += (float)rowV["MaxNiederschlagsbedingtesFW"];
					rowB.FiktiveFlaeche += (float)rowV["FiktiveFlaeche"];
					rowB.Qs24 += (float)rowV["Qs24"];
					rowB.Qsx += (float)rowV["Qsx"];
					rowB.Qf24 += (float)rowV["Qf24"];
					rowB.Qt24 += (float)rowV["Qt24"];
					rowB.Qtx += (float)rowV["Qtx"];
					rowB.X += (float)rowV["X"];
					// Qf24spezifisch is not summed and keeps its RowInit value 0; the VQ columns
					// are set later in CalculateProzess.
					rowB.Wasserverbrauch += (float)rowV["Wasserverbrauch"];
				}//foreach
				
				// Calculating Values of Processes LFZ
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);
				
				// A second row is built for MJW. After CalculateProzess has added the LFZ row,
				// that row is the last one in the table.
				rowB = dsKosimProcess.EinzeleinleiterBilanz.NewEinzeleinleiterBilanzRow();
				EinzeleinleiterBilanz.RowInit(ref rowB);
				// ItemArray copies the stock sums from the LFZ row, so the MJW row starts with the
				// same totals. Simulationstyp and IDRechenlauf are then set again explicitly.
				rowB.ItemArray = dsKosimProcess.EinzeleinleiterBilanz[dsKosimProcess.EinzeleinleiterBilanz.Count - 1].ItemArray;
				rowB.Simulationstyp = (int)simtype;
				rowB.IDRechenlauf = idRL;
				
				// Calculating Values of Processes EinzeleinleiterMJW
				CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.MJW);
			}//if
		}//Calculate
		
		/// <summary>
		/// Statically Calculating Values of Processes
		/// </summary>
		/// <param name="dsKosimProcess">Reference to KosimProcess-Dataset</param>
		/// <param name="idRL">ID of Calculationrun</param>
		/// <param name="countSG">Total count of parameters</param>
		/// <param name="simtype">Type of Simulation</param>
		/// <param name="rowB">Reference to EinzeleinleiterBilanz-Row</param>
		/// <param name="where">Condition</param>
		/// <param name="pTyp">Balancetype</param>
		private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype,
		                                     ref KosimProcess.EinzeleinleiterBilanzRow rowB, string where, Processtyp pTyp)
		{
			DataView dv = null;
			// Only LFZ and MJW select a process table.
			switch (pTyp)
			{
				case Processtyp.LFZ : dv = new DataView(dsKosimProcess.EinzeleinleiterProzessLFZ, where,
				                                        null, DataViewRowState.CurrentRows); break;
				case Processtyp.MJW : dv = new DataView(dsKosimProcess.EinzeleinleiterProzessMJW, where,
				                                        null, DataViewRowState.CurrentRows); break;
			}//switch
			
			rowB.Prozesstyp = (int)pTyp;
			// The VQ sums are reset because the MJW row arrives with the LFZ values copied by
			// ItemArray. Without the reset the MJW sums would include the LFZ sums.
			rowB.VQT = 0;
			rowB.VQNFW = 0;
			rowB.VQZeitreihe = 0;
			rowB.VQMW = 0;			
			foreach (DataRowView rowV in dv)
			{
				rowB.VQT += (float)rowV["VQT"];
				rowB.VQNFW += (float)rowV["VQNFW"];
				rowB.VQZeitreihe += (float)rowV["VQZeitreihe"];
				rowB.VQMW += (float)rowV["VQMW"];
			}//foreach
			// The row is added before CalculateSG runs. Calculate relies on it then being the last
			// row of EinzeleinleiterBilanz.
			dsKosimProcess.EinzeleinleiterBilanz.AddEinzeleinleiterBilanzRow(rowB);
			// Calculating Values for EinzeleinleiterBilanzSG
			CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp);
		}//CalculateProzess
		
		/// <summary>
		/// CalculateSG reads Einwohnerwerte and the VQ sums from rowB, so these must be final
		/// before it is called.
		/// </summary>
		private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.EinzeleinleiterBilanzRow rowB,
		                          		int idRL, int countSG, int iSimtyp)
		{
			{
				KosimProcess.EinzeleinleiterBilanzSGRow rowBSG;
				// Parameter IDs run from 1 to countSG and are used directly as IDStoffgroesse;
				// when countSG is 0, no SG rows are added.
				for (int i=1;i<=countSG;i++)
				{
					rowBSG = dsKosimProcess.EinzeleinleiterBilanzSG.NewEinzeleinleiterBilanzSGRow();
					
					EinzeleinleiterBilanz.RowInitSG(ref rowBSG);
					
					rowBSG.Simulationstyp = iSimtyp;
					rowBSG.IDRechenlauf = idRL;
					rowBSG.Prozesstyp = rowB.Prozesstyp;
					rowBSG.IDStoffgroesse = i;
					rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);
					
					// The filter also includes IDStoffgroesse and is reused below for the process
					// SG tables of this parameter.
					string where = "(Simulationstyp = '"+iSimtyp.ToString()+"')";
					where += " AND (IDRechenlauf = '"+idRL.ToString()+"')";
					where += " AND (IDStoffgroesse = '"+i.ToString()+"')";
					
					DataView dv = new DataView(dsKosimProcess.EinzeleinleiterBestandSG, where,
				           	                   null, DataViewRowState.CurrentRows);
					foreach (DataRowView row in dv)
					{
						rowBSG.Fs24 += (float)row["Fs24"];
						rowBSG.Fsx += (float)row["Fsx"];
						rowBSG.Ft24 += (float)row["Ft24"];
					}//foreach
					
					// Specific loads are per Einwohnerwerte, for example Fs24 = 50 and
					// Einwohnerwerte = 200 give 0.25. With Einwohnerwerte at 0 they stay 0.
					if (rowB.Einwohnerwerte != 0)
					{
						rowBSG.Fs24spezifisch = rowBSG.Fs24 / rowB.Einwohnerwerte;
						rowBSG.Fsxspezifisch = rowBSG.Fsx / rowB.Einwohnerwerte;
						rowBSG.Ft24spezifisch = rowBSG.Ft24 / rowB.Einwohnerwerte;
					}//if
					
					DataView dvProzess = null;
					// The integer Prozesstyp stored by CalculateProzess picks the table: 1 reads
					// EinzeleinleiterProzessSGLFZ and 2 reads EinzeleinleiterProzessSGMJW.
					switch (rowB.Prozesstyp)
					{
						case 1: dvProzess = new DataView(dsKosimProcess.EinzeleinleiterProzessSGLFZ,
							                                           where, null, DataViewRowState.CurrentRows); break;
						case 2: dvProzess = new DataView(dsKosimProcess.EinzeleinleiterProzessSGMJW,
							                                           where, null, DataViewRowState.CurrentRows); break;
					}//switch

					foreach (DataRowView row in dvProzess)
					{
						rowBSG.SFT += (float)row["SFT"];
						rowBSG.SFNFW += (float)row["SFNFW"];
						rowBSG.SFTZeitreihe += (float)row["SFTZeitreihe"];
						rowBSG.SFMW += (float)row["SFMW"];
					}//foreach
					
					// Each concentration is the load times 1000 divided by the matching volume
					// sum, for example SFT = 2 and VQT = 400 give CT = 5. A zero volume leaves the
					// value at 0 instead of dividing.
					if (rowB.VQT != 0)
					{
						rowBSG.CT = (rowBSG.SFT * 1000) / rowB.VQT;
					}
					if (rowB.VQNFW != 0)
					{
						rowBSG.CNFW = (rowBSG.SFNFW * 1000) / rowB.VQNFW;
					}
					if (rowB.VQZeitreihe != 0)
					{
						rowBSG.CZeitreihe = (rowBSG.SFTZeitreihe * 1000) / rowB.VQZeitreihe;
					}
					if (rowB.VQMW != 0)
					{
						rowBSG.CMW = (rowBSG.SFMW * 1000) / rowB.VQMW;
					}
					
					// One SG row per parameter and process type, with the keys that WriteSG later
					// filters on.
					dsKosimProcess.EinzeleinleiterBilanzSG.AddEinzeleinleiterBilanzSGRow(rowBSG);
				}//for
			}
		}//CalculateSG
		#endregion
	}//class
}//namespace
