/*
 * Loads and saves the transport process results per year, each year row paired with one row per
 * substance. In CSV form, Read takes a year record and ReadSG a separate substance record that
 * repeats its keys. In binary form, ReadBin reads a year record and at once its substance blocks,
 * because the stream is sequential. Write exports the year table as text with a header written
 * once. WriteBin writes one run and year as binary records. Every path links substance rows to
 * their year row by Simulationstyp, IDRechenlauf, ID and Jahr.
 */
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	public class TransportProzessJahr : KosimObjekt
	{
		#region CTORS
		public TransportProzessJahr()
		{}
		#endregion CTORS

		#region RowInit 
		/// <summary>
		/// Defaults every column so no field is DBNull; unlike the balance rows, the ID starts at 0
		/// and the readers overwrite it.
		/// </summary>
		private static void RowInit(ref KosimProcess.TransportProzessJahrRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Jahr = 0;
			row.Bezeichnung = "";
			row.VQzu = 0f;
			row.VQab = 0f;
			row.VolFehlerProzent = 0f;
		}

		private static void RowInitSG(ref KosimProcess.TransportProzessSGJahrRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Jahr = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse= "";
			row.SFzu = 0f;
			row.Crzu = 0f;
			row.SFab = 0f;
			row.Crab = 0f;
			row.SFFehlerProzent = 0f;
		}
		#endregion RowInit

		#region Read/Write CSV
		/// <summary>
		/// Field order in the record is fixed: simulation type, run, ID and year as integers, then
		/// VQzu, VQab and VolFehlerProzent. Bezeichnung is not in the record; it is looked up from
		/// the ID.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.TransportProzessJahrRow row;
			row = dsKosimProcess.TransportProzessJahr.NewTransportProzessJahrRow();
			RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = csv.ReadSingle();
			row.VQab = csv.ReadSingle();
			row.VolFehlerProzent = csv.ReadSingle();

			dsKosimProcess.TransportProzessJahr.AddTransportProzessJahrRow(row);
		}

		/// <summary>
		/// The record begins with five integers, the last being the substance count, then five
		/// floats per substance; a count of 2 consumes 10 floats, and a count of 0 adds no rows.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.TransportProzessSGJahrRow row;

            int simtype = csv.ReadInt32();
            int rl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            int sgAnzahl = csv.ReadInt32();

            for (int i = 1; i <= sgAnzahl; i++)
            {
                row = dsKosimProcess.TransportProzessSGJahr.NewTransportProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = simtype;
                row.IDRechenlauf = rl;
                row.ID = id;
                row.Jahr = jahr;
                // The substance ID is resolved from its position i, so the substance blocks in the
                // file must follow the order Stoffgroessen uses.
                row.IDStoffgroesse= Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtype);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Crzu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Crab = csv.ReadSingle();
                row.SFFehlerProzent = csv.ReadSingle();

                dsKosimProcess.TransportProzessSGJahr.AddTransportProzessSGJahrRow(row);
            }
		}

		/// <summary>
		/// Works like the balance export: rows of the simulation type in run order, a header
		/// written only before the first row, and a resource label as the first cell.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string expression;
			string sortOrder;
			bool isFirst;
			KosimProcess.TransportProzessJahrRow[] rows;
			expression = "(Simulationstyp = '" + (int)simtype + "')";
			sortOrder = "IDRechenlauf";
			rows = (KosimProcess.TransportProzessJahrRow[])dsKosimProcess.TransportProzessJahr.Select(expression, sortOrder, DataViewRowState.CurrentRows);
			isFirst = true;
			
			foreach (KosimProcess.TransportProzessJahrRow row in rows)
			{
				if (isFirst)
				{
					int stoffgroesse;
					stoffgroesse = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, stoffgroesse);
					isFirst = false;
				}
				pw.Write(ProcessManager.rmStr.GetString("Transport_Jahr"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Jahr);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VolFehlerProzent);
				// Substance blocks are appended on the same line before NextLine; the header
				// assumes one block per substance counted by GetAnzahl.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes 9 fixed labels and a 9-label block per substance; with 2 substances the header
		/// has 9 + 18 = 27 cells.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Jahr"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_VolFehlerProzent"));
			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		/// <summary>
		/// All four keys must match, so only the substance rows of this year row are written. Each
		/// block repeats ID and Jahr before the substance values.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
		{
			string expression;
			string sortOrder;
			expression = "(IDRechenlauf = '" + rl + "')";
			expression += " AND (ID = '" + id + "')";
			expression += " AND (Jahr = '" + jahr + "')";
			expression += " AND (Simulationstyp = '" + (int)simtype + "')";
			sortOrder = "ID";
			foreach (KosimProcess.TransportProzessSGJahrRow row in (KosimProcess.TransportProzessSGJahrRow[])dsKosimProcess.TransportProzessSGJahr.Select(expression, sortOrder, DataViewRowState.CurrentRows))
			{
				pw.Write(row.ID);
				pw.Write(row.Jahr);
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
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_ID"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Jahr"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Crzu"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_Crab"));
			pw.Write(ProcessManager.rmStr.GetString("TransportJahr_SFFehlerProzent"));
		}
		#endregion Read/Write CSV 

		#region Read/Write BIN
		/// <summary>
		/// Simulation type and run number come from the caller, not the stream. The stream supplies
		/// ID and Jahr as integers and three floats, then the substance blocks read straight after.
		/// </summary>
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.TransportProzessJahrRow row = dsKosimProcess.TransportProzessJahr.NewTransportProzessJahrRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			row.ID = bin.ReadInt32();
			row.Jahr = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQzu = bin.ReadSingle();
			row.VQab = bin.ReadSingle();
			row.VolFehlerProzent = bin.ReadSingle();

			dsKosimProcess.TransportProzessJahr.AddTransportProzessJahrRow(row);
			
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
		}

		/// <summary>
		/// Reads five floats per substance with no count in the stream, so anzahlSG must match what
		/// was written; each block is 20 bytes, so 3 substances take 60 bytes.
		/// </summary>
		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
		{
			KosimProcess.TransportProzessSGJahrRow row;
			
			for (int i = 1; i <= anzahlSG; i++)
			{
				row = dsKosimProcess.TransportProzessSGJahr.NewTransportProzessSGJahrRow();
				RowInitSG(ref row);	
				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				row.Jahr = jahr;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = bin.ReadSingle();
				row.Crzu = bin.ReadSingle();
				row.SFab = bin.ReadSingle();
				row.Crab = bin.ReadSingle();
				row.SFFehlerProzent = bin.ReadSingle();
				dsKosimProcess.TransportProzessSGJahr.AddTransportProzessSGJahrRow(row);
			}
		}

		/// <summary>
		/// Writes one record per year row of the given simulation type, run and year, in ID order.
		/// BINManager.StartDatensatz and EndeDatensatz are set to the stream position before the
		/// record and after its substance blocks.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
		{
			int dGlIndex = 0;
			string expression;
			string sortOrder;
			expression = "(Simulationstyp = '" + (int)simtype + "')";
			expression += " AND (IDRechenlauf = '" + rl + "')";
			expression += " AND (Jahr = '" + jahr + "')";
			sortOrder = "ID";
			DataView dv = new DataView(dsKosimProcess.TransportProzessJahr, expression, sortOrder, DataViewRowState.CurrentRows);

			foreach (DataRowView row in dv)
			{
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// Each record starts with the constant 3030 and dGlIndex, which stays 0 here,
				// followed by ID, Jahr and the three volume floats.
				bin.Write(3030);
				bin.Write(dGlIndex);
				bin.Write((int)row["ID"]);
				bin.Write((int)row["Jahr"]);
				bin.Write((float)row["VQzu"]);
				bin.Write((float)row["VQab"]);
				bin.Write((float)row["VolFehlerProzent"]);

				// The row's IDRechenlauf equals rl because of the filter, so the substance rows
				// come from the same run and year.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// Writes only the five floats per substance, without keys or a count. A reader needs the
		/// substance count from elsewhere, as ReadBinSG takes it as a parameter.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
		{
			string expression;
			string sortOrder;
			expression = "(IDRechenlauf = '" + idRechenlauf + "')";
			expression += " AND (ID = '" + id + "')";
			expression += " AND (Jahr = '" + jahr + "')";
			expression += " AND (Simulationstyp = '" + (int)simtype + "')";
			sortOrder = "ID";
			DataView dv = new DataView(dsKosimProcess.TransportProzessSGJahr, expression, sortOrder, DataViewRowState.CurrentRows);

			foreach (DataRowView row in dv)
			{
				bin.Write((float)row["SFzu"]);
				bin.Write((float)row["Crzu"]);
				bin.Write((float)row["SFab"]);
				bin.Write((float)row["Crab"]);
				bin.Write((float)row["SFFehlerProzent"]);
			}
		}
		#endregion Read/Write BIN
	}
}
