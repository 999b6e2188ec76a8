/*
 * Moves Mischwasserbauwerk (MJW) results between the KosimProcess data set and three formats: CSV
 * input, text/CSV output through ProcessWriter, and a binary stream. Each record is one main row
 * plus one row per Stoffgröße. Each reader creates a row, zeroes it with RowInit or RowInitSG,
 * fills it in a fixed field order and adds it to the matching table. Each writer selects rows by
 * key and emits the same fields in the same order, so a reader and the writer of its format are
 * paired by that order. Main rows and their Stoffgröße rows are linked only by the triple
 * Simulationstyp, IDRechenlauf and ID.
 */
using System.Text;
using System.Data;
using Evdania.IO;
using Evdania.Kosim.Data.Process;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Klasse, um die Daten des MJW aus dem IW zu lesen, Simulationsdaten bereitzustellen
	/// und diese in das IW zurück zu schreiben.
	/// </summary>
	public class MischwasserbauwerkProzessMJW : KosimObjekt
	{
		#region Konstruktor

		public MischwasserbauwerkProzessMJW() { }

		#endregion

		#region private Methoden

		/// <summary>
		/// Initialisierung einer Datenbank-Zeile wird aus den ReadMethoden aufgerufen.
		/// Hiermit werden NULL-Werte vermieden.
		/// </summary>
		/// <param name="row"></param>
		private static void RowInit(ref KosimProcess.MischwasserbauwerkProzessMJWRow row)
		{
			// Gives every column a value so the new row has no DBNull fields; Read and ReadBin
			// overwrite each of these columns, Bezeichnung included, so the zeros remain only for
			// a column a reader does not set.
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Bezeichnung = "";
			row.Nein = 0;
			row.Neind = 0;
			row.Tein = 0;
			row.NBue = 0;
			row.NBued = 0;
			row.TBue = 0;
			row.NKue = 0;
			row.NKued = 0;
			row.TKue = 0;
			row.Nue = 0;
			row.Nued = 0;
			row.Tue = 0;
			row.VQzu = 0;
			row.QzuMax = 0;
			row.VQBue = 0;
			row.QBueMax = 0;
			row.VQKue = 0;
			row.QKueMax = 0;
			row.VQue = 0;
			row.QueMax = 0;
			row.VQabdr = 0;
			row.VolFehler = 0;
			row.VolFehlerProzent = 0;
			row.VQR = 0;
			row.E0 = 0;
			row.Mvorh = 0;
			row.WirkungsgradGel = 0;
			row.WirkungsgradAFS = 0;
		}

		/// <summary>
		/// Initialisierung einer Datenbank-Zeile wird aus den ReadMethoden aufgerufen.
		/// Hiermit werden NULL-Werte vermieden.
		/// </summary>
		/// <param name="row"></param>
		private static void RowInitSG(ref KosimProcess.MischwasserbauwerkProzessSGMJWRow row)
		{
			// Same idea as RowInit, but here it has an effect: SFueskumA102 is set only in this
			// method and is not filled by ReadSG or ReadBinSG, so it stays 0 in every row they
			// add.
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFzu = 0;
			row.Czu = 0;
			row.SFBue = 0;
			row.CBue = 0;
			row.SFKue = 0;
			row.CKue = 0;
			row.SFQdr = 0;
			row.Cdr = 0;
			row.FFehler = 0;
			row.FFehlerProzent = 0;
			row.SFue = 0;
			row.Cue = 0;
			row.SFues = 0;
			row.SFueskum = 0;
			row.ZuschlagKg = 0;
			row.Zuschlag = 0;
			row.SFuein128 = 0;
			row.SFueskumA102 = 0;
		}

		#endregion

		#region public Methoden

		#region CSV-Reader

		/// <summary>
		/// Reads one MJW record from the current CSV position: three ints (Simulationstyp,
		/// IDRechenlauf, ID), then 28 singles in the order below. If a read throws, the detached
		/// row is never added to the table.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.MischwasserbauwerkProzessMJWRow row =
				dsKosimProcess.MischwasserbauwerkProzessMJW.NewMischwasserbauwerkProzessMJWRow();
			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			// Bezeichnung consumes nothing from the CSV; it is looked up by ID and therefore has
			// to come after ID is set.
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Nein = csv.ReadSingle();
			row.Neind = csv.ReadSingle();
			row.Tein = csv.ReadSingle();
			row.NBue = csv.ReadSingle();
			row.NBued = csv.ReadSingle();
			row.TBue = csv.ReadSingle();
			row.NKue = csv.ReadSingle();
			row.NKued = csv.ReadSingle();
			row.TKue = csv.ReadSingle();
			row.Nue = csv.ReadSingle();
			row.Nued = csv.ReadSingle();
			row.Tue = csv.ReadSingle();
			row.VQzu = csv.ReadSingle();
			row.QzuMax = csv.ReadSingle();
			row.VQBue = csv.ReadSingle();
			row.QBueMax = csv.ReadSingle();
			row.VQKue = csv.ReadSingle();
			row.QKueMax = csv.ReadSingle();
			row.VQue = csv.ReadSingle();
			row.QueMax = csv.ReadSingle();
			row.VQabdr = csv.ReadSingle();
			row.VolFehler = csv.ReadSingle();
			row.VolFehlerProzent = csv.ReadSingle();
			row.VQR = csv.ReadSingle();
			row.E0 = csv.ReadSingle();
			row.Mvorh = csv.ReadSingle();
			row.WirkungsgradGel = csv.ReadSingle();
			row.WirkungsgradAFS = csv.ReadSingle();


			dsKosimProcess.MischwasserbauwerkProzessMJW.AddMischwasserbauwerkProzessMJWRow(row);
		}

		/// <summary>
		/// Reads the Stoffgröße block of one MJW: a header of four ints (Simulationstyp,
		/// Rechenlauf, MJW ID, count n), then n groups of 17 singles, adding one row per group. All
		/// rows share the header's three key values, which tie them to the main row read by Read.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// Simulationstyp einlesen
			int iSimtyp = csv.ReadInt32();
			// Rechenlaufnr einlesen
			int iRechenlaufnr = csv.ReadInt32();

			// MJW ID einlesen
			int id = csv.ReadInt32();

			// Anzahl Stoffgrößen einlesen
			int iAnzahlSG = csv.ReadInt32();

			// i is the 1-based position of the Stoffgröße, which Stoffgroessen.GetID turns into
			// its ID for this simulation type; with n = 3, positions 1, 2 and 3 are looked up. A
			// count of 0 or less adds no rows and reads nothing further.
			for (int i = 1; i <= iAnzahlSG; i++)
			{
				KosimProcess.MischwasserbauwerkProzessSGMJWRow row =
					dsKosimProcess.MischwasserbauwerkProzessSGMJW.NewMischwasserbauwerkProzessSGMJWRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = iRechenlaufnr;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				// The name is fetched by the ID resolved just above, so these two lines must keep
				// this order.
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = csv.ReadSingle();
				row.Czu = csv.ReadSingle();
				row.SFBue = csv.ReadSingle();
				row.CBue = csv.ReadSingle();
				row.SFKue = csv.ReadSingle();
				row.CKue = csv.ReadSingle();
				row.SFQdr = csv.ReadSingle();
				row.Cdr = csv.ReadSingle();
				row.FFehler = csv.ReadSingle();
				row.FFehlerProzent = csv.ReadSingle();
				row.SFue = csv.ReadSingle();
				row.Cue = csv.ReadSingle();
				row.SFues = csv.ReadSingle();
				row.SFueskum = csv.ReadSingle();
				row.ZuschlagKg = csv.ReadSingle();
				row.Zuschlag = csv.ReadSingle();
                // SFuein128 is the last value of a group; SFueskumA102 is not read and keeps the 0
                // from RowInitSG.
                row.SFuein128 = csv.ReadSingle();

				dsKosimProcess.MischwasserbauwerkProzessSGMJW.AddMischwasserbauwerkProzessSGMJWRow(row);
			}
		}

		#endregion


		#region txt-, csv-Writer

		/// <summary>
		/// Daten in einen txt- bzw. csv-Writer schreiben
		/// </summary>
		/// <param name="dsKosimProcess"> Prozessdatensatz									</param>
		/// <param name="simtype"> 	Simulationstyp												</param>
		/// <param name="pw">		Writer zum Schreiben in einem txt- bzw. csv-File		</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Picks every main row of the given simulation type across all Rechenläufe, sorted by
			// IDRechenlauf; unlike WriteBin there is no Rechenlauf filter.
			DataRow[] rows = dsKosimProcess.MischwasserbauwerkProzessMJW.Select(
				"(Simulationstyp = '" +
				((int)simtype).ToString() + "')",
				"IDRechenlauf",
				DataViewRowState.CurrentRows);

			// The header is written lazily before the first row, so an empty selection produces no
			// output at all, not even a header line.
			bool Header = true;

			foreach (KosimProcess.MischwasserbauwerkProzessMJWRow row in rows)
			{
				if (Header)
				{
					// The number of Stoffgröße column blocks in the header comes from the overall
					// count for this simulation type, while each data line gets one block per
					// stored SG row of that MJW; columns line up only when each MJW has exactly
					// that many SG rows.
					int anzahlStoffgroessen = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

					WriteHeader(ref pw, anzahlStoffgroessen);
					Header = false;
				}
				// Each data line starts with the localized MWB_MJW label under the header's type
				// column, followed by the 32 main fields in header order.
				pw.Write(ProcessManager.rmStr.GetString("MWB_MJW"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Nein);
				pw.Write(row.Neind);
				pw.Write(row.Tein);
				pw.Write(row.NBue);
				pw.Write(row.NBued);
				pw.Write(row.TBue);
				pw.Write(row.NKue);
				pw.Write(row.NKued);
				pw.Write(row.TKue);
				pw.Write(row.Nue);
				pw.Write(row.Nued);
				pw.Write(row.Tue);
				pw.Write(row.VQzu);
				pw.Write(row.QzuMax);
				pw.Write(row.VQBue);
				pw.Write(row.QBueMax);
				pw.Write(row.VQKue);
				pw.Write(row.QKueMax);
				pw.Write(row.VQue);
				pw.Write(row.QueMax);
				pw.Write(row.VQabdr);
				pw.Write(row.VolFehler);
				pw.Write(row.VolFehlerProzent);
				pw.Write(row.VQR);
				pw.Write(row.E0);
				pw.Write(row.Mvorh);
				pw.Write(row.WirkungsgradGel);
				pw.Write(row.WirkungsgradAFS);

				// The Stoffgröße blocks are appended to the same line before NextLine ends it, so
				// one MJW with all its SG values forms one output line.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}

		/// <summary>
		/// Writes 33 main column titles, then sgAnzahl copies of the 20-title SG block; with 3
		/// Stoffgrößen that is 33 + 3 × 20 = 93 titles on one line.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Typ"));

			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Nein"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Neind"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Tein"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_NBue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_NBued"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_TBue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_NKue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_NKued"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_TKue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Nue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Nued"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Tue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_QzuMax"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQBue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_QBueMax"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQKue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_QKueMax"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_QueMax"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQabdr"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VolFehler"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VolFehlerProzent"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_VQR"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_E0"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Mvorh"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_WirkungsgradGel"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_WirkungsgradAFS"));

			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		/// <summary>
		/// Writes one 20-value block per SG row that matches this Rechenlauf, MJW ID and simulation
		/// type. It does not end the line, because Write calls it mid-line. No matching rows means
		/// nothing is written.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			string str = "(IDRechenlauf = '" + rl.ToString() + "')";

			str += " AND (ID = '" + id.ToString() + "')";
			str += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sSort = "ID";

			// All selected rows share the same ID, so sorting by ID does not order them among
			// themselves.
			foreach (KosimProcess.MischwasserbauwerkProzessSGMJWRow row in dsKosimProcess.MischwasserbauwerkProzessSGMJW.Select(str, sSort, DataViewRowState.CurrentRows))
			{
				pw.Write(row.ID);
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.SFzu);
				pw.Write(row.Czu);
				pw.Write(row.SFBue);
				pw.Write(row.CBue);
				pw.Write(row.SFKue);
				pw.Write(row.CKue);
				pw.Write(row.SFQdr);
				pw.Write(row.Cdr);
				pw.Write(row.FFehler);
				pw.Write(row.FFehlerProzent);
				pw.Write(row.SFue);
				pw.Write(row.Cue);
				pw.Write(row.SFues);
				pw.Write(row.SFueskum);
				pw.Write(row.ZuschlagKg);
				pw.Write(row.Zuschlag);
				pw.Write(row.SFuein128);
			}
		}

		/// <summary>
		/// Titles must stay in the order of the values WriteSG writes: ID, IDStoffgroesse, name and
		/// 17 numbers.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFBue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_CBue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFKue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_CKue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFQdr"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Cdr"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_FFehler"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_FFehlerProzent"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Cue"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFues"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFueskum"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_ZuschlagKg"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_Zuschlag"));
			pw.Write(ProcessManager.rmStr.GetString("MWBMJW_SFuein128"));
		}

		#endregion


		#region csv-Writer
		/// <summary>
		/// Daten in ein csv-Writer schreiben
		/// </summary>
		/// <param name="csv">		csv-Writer zum Schreiben in csv-File					</param>
		/// <param name="dsKosimProcess"> Prozessdatensatz									</param>
		/// <param name="manager"> 	Prozessmanager mit Exportsoptionen;						</param>
		/// <param name="withHeader">	gibt Header mit aus							</param>
		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}


		private static void WriteHeader(ref CSVWriter csv)
		{
		}

		public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}

		private static void WriteHeaderSG(ref CSVWriter csv)
		{
		}

		#endregion

		#region Binary

		/// <summary>
		/// Einlesen MJW- und SG-Daten aus einer Binärdatei.
		/// </summary>
		/// <param name="bin">			binReader zum Einlesen				</param>
		/// <param name="dsKosimProcess">inerner Datensatz						</param>
		/// <param name="anzahlSG">		Anzahl SG im MJW					</param>
		/// <param name="rechenlaufnr">	Rechenlaufnummer zu der gelesen wird</param>
		/// <param name="simtype">		Typ des Rechenlaufes				</param>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, 
			int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			// Simulationstyp and Rechenlauf are not in the stream and come from the parameters.
			// The record consumes 4 bytes for the ID and 28 × 4 bytes for the singles, 116 in all,
			// and then the stream goes straight to ReadBinSG, so the SG data must follow directly.
			KosimProcess.MischwasserbauwerkProzessMJWRow row =
				dsKosimProcess.MischwasserbauwerkProzessMJW.NewMischwasserbauwerkProzessMJWRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			// The stream must already be at the ID; WriteBin puts the constant 3046 and the error
			// field in front of it, so those two ints have to be consumed before this method is
			// called.
			row.ID = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Nein = bin.ReadSingle();
			row.Neind = bin.ReadSingle();
			row.Tein = bin.ReadSingle();
			row.NBue = bin.ReadSingle();
			row.NBued = bin.ReadSingle();
			row.TBue = bin.ReadSingle();
			row.NKue = bin.ReadSingle();
			row.NKued = bin.ReadSingle();
			row.TKue = bin.ReadSingle();
			row.Nue = bin.ReadSingle();
			row.Nued = bin.ReadSingle();
			row.Tue = bin.ReadSingle();
			row.VQzu = bin.ReadSingle();
			row.QzuMax = bin.ReadSingle();
			row.VQBue = bin.ReadSingle();
			row.QBueMax = bin.ReadSingle();
			row.VQKue = bin.ReadSingle();
			row.QKueMax = bin.ReadSingle();
			row.VQue = bin.ReadSingle();
			row.QueMax = bin.ReadSingle();
			row.VQabdr = bin.ReadSingle();
			row.VolFehler = bin.ReadSingle();
			row.VolFehlerProzent = bin.ReadSingle();
			row.VQR = bin.ReadSingle();
			row.E0 = bin.ReadSingle();
			row.Mvorh = bin.ReadSingle();
			row.WirkungsgradGel = bin.ReadSingle();
			row.WirkungsgradAFS = bin.ReadSingle();


			// The main row is added before its SG rows, which are read with row.ID and
			// row.Simulationstyp so both tables carry the same keys.
			dsKosimProcess.MischwasserbauwerkProzessMJW.AddMischwasserbauwerkProzessMJWRow(row);

			// Stoffgrößendaten einlesen
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

		/// <summary>
		/// Stoffgrößendaten einlesen
		/// </summary>
		/// <param name="bin">			binReader zum Einlesen				</param>
		/// <param name="dsKosimProcess">inerner Datensatz						</param>
		/// <param name="anzahlSG">		Anzahl SG im MJW					</param>
		/// <param name="rechenlaufnr">	Rechenlaufnummer zu der gelesen wird</param>
		/// <param name="id">			MJW-ID								</param>
		/// <param name="iSimtyp">		Typ des Rechenlaufes				</param>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, 
			int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// The stream carries no count, so anzahlSG must equal the number of 17-single groups
			// the writer emitted. Each group takes 68 bytes, so 2 Stoffgrößen consume 136 bytes.
			// Position i is mapped to a Stoffgröße ID the same way as in ReadSG.
			for (int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.MischwasserbauwerkProzessSGMJWRow row =
					dsKosimProcess.MischwasserbauwerkProzessSGMJW.NewMischwasserbauwerkProzessSGMJWRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFzu = bin.ReadSingle();
				row.Czu = bin.ReadSingle();
				row.SFBue = bin.ReadSingle();
				row.CBue = bin.ReadSingle();
				row.SFKue = bin.ReadSingle();
				row.CKue = bin.ReadSingle();
				row.SFQdr = bin.ReadSingle();
				row.Cdr = bin.ReadSingle();
				row.FFehler = bin.ReadSingle();
				row.FFehlerProzent = bin.ReadSingle();
				row.SFue = bin.ReadSingle();
				row.Cue = bin.ReadSingle();
				row.SFues = bin.ReadSingle();
				row.SFueskum = bin.ReadSingle();
				row.ZuschlagKg = bin.ReadSingle();
				row.Zuschlag = bin.ReadSingle();
                row.SFuein128 = bin.ReadSingle();

				dsKosimProcess.MischwasserbauwerkProzessSGMJW.AddMischwasserbauwerkProzessSGMJWRow(row);
			}
		}

		/// <summary>
		/// MJW- und SG-Daten in Binärdatei schreiben
		/// </summary>
		/// <param name="bin">			binWriter								</param>
		/// <param name="dsKosimProcess">inerner Prozess-Datensatz				</param>
		/// <param name="simtype">		Typ des Rechenlaufes					</param>
		/// <param name="rl">			Rechenlaufnummer zu de die Daten sollen	</param>
		public static void WriteBin(ref Evdania.IO.BINWriter bin, ref  KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			// Stays 0, so every record is written with a zero in its second field.
			int syntaxfehler = 0;

			// Unlike the text writer, this selects a single Rechenlauf, ordered by MJW ID.
			string filterBMJW = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filterBMJW += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";
			DataView dsMJW = new DataView(dsKosimProcess.MischwasserbauwerkProzessMJW, filterBMJW, sort, DataViewRowState.CurrentRows);

			foreach(DataRowView row in dsMJW)
			{
				// The stream position at the start of each record is stored in BINManager; the
				// long position is cast to int.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				// Each record begins with the constant 3046 and the error field, then the ID.
				// Simulationstyp, IDRechenlauf and Bezeichnung are not written; the reader gets
				// them from its parameters and a lookup.
				bin.Write(3046);
				bin.Write(syntaxfehler);
				// The casts unbox, so ID must be stored as int and the following columns as float;
				// any other stored type throws InvalidCastException.
				bin.Write((int)row["ID"]);
				bin.Write((float)row["Nein"]);
				bin.Write((float)row["Neind"]);
				bin.Write((float)row["Tein"]);
				bin.Write((float)row["NBue"]);
				bin.Write((float)row["NBued"]);
				bin.Write((float)row["TBue"]);
				bin.Write((float)row["NKue"]);
				bin.Write((float)row["NKued"]);
				bin.Write((float)row["TKue"]);
				bin.Write((float)row["Nue"]);
				bin.Write((float)row["Nued"]);
				bin.Write((float)row["Tue"]);
				bin.Write((float)row["VQzu"]);
				bin.Write((float)row["QzuMax"]);
				bin.Write((float)row["VQBue"]);
				bin.Write((float)row["QBueMax"]);
				bin.Write((float)row["VQKue"]);
				bin.Write((float)row["QKueMax"]);
				bin.Write((float)row["VQue"]);
				bin.Write((float)row["QueMax"]);
				bin.Write((float)row["VQabdr"]);
				bin.Write((float)row["VolFehler"]);
				bin.Write((float)row["VolFehlerProzent"]);
				bin.Write((float)row["VQR"]);
				bin.Write((float)row["E0"]);
				bin.Write((float)row["Mvorh"]);
				bin.Write((float)row["WirkungsgradGel"]);
				bin.Write((float)row["WirkungsgradAFS"]);

				// The SG values follow the main fields inside the same record, before the end
				// position is taken.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], 
					(int)row["ID"], simtype);

				// Both BINManager positions are overwritten for each record, so after the loop
				// they describe the last record written.
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}

		/// <summary>
		/// SG-Daten in Binärdatei schreiben
		/// </summary>
		/// <param name="bin">			binWriter								</param>
		/// <param name="dsKosimProcess">inerner Prozess-Datensatz				</param>
		/// <param name="idRechenlauf">	Rechenlaufnummer zu de die Daten sollen	</param>
		/// <param name="id">			MJW-ID									</param>
		/// <param name="simtype">		Typ des Rechenlaufes					</param>
		public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref  KosimProcess dsKosimProcess, 
			int idRechenlauf, int id, Simulationstyp simtype)
		{
			// Same key triple as WriteSG, but only the 17 numbers are written, not the ID or the
			// Stoffgröße identity. ReadBinSG assigns Stoffgröße IDs by position, so values are
			// matched correctly only if these rows come out in that position order.
			string filterBMJWSG = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			filterBMJWSG += " AND (ID = '" + id.ToString() + "')";
			filterBMJWSG += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";
			DataView dsMJWSG = new DataView(dsKosimProcess.MischwasserbauwerkProzessSGMJW, filterBMJWSG, sort, DataViewRowState.CurrentRows);

			// Each row writes 17 floats, whose order must match ReadBinSG exactly.
			foreach(DataRowView row in dsMJWSG)
			{
				bin.Write((float)row["SFzu"]);
				bin.Write((float)row["Czu"]);
				bin.Write((float)row["SFBue"]);
				bin.Write((float)row["CBue"]);
				bin.Write((float)row["SFKue"]);
				bin.Write((float)row["CKue"]);
				bin.Write((float)row["SFQdr"]);
				bin.Write((float)row["Cdr"]);
				bin.Write((float)row["FFehler"]);
				bin.Write((float)row["FFehlerProzent"]);
				bin.Write((float)row["SFue"]);
				bin.Write((float)row["Cue"]);
				bin.Write((float)row["SFues"]);
				bin.Write((float)row["SFueskum"]);
				bin.Write((float)row["ZuschlagKg"]);
				bin.Write((float)row["Zuschlag"]);
				bin.Write((float)row["SFuein128"]);
			}
		}

		#endregion

		#endregion
	}
}
