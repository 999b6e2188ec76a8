/*
 * Moves rows of the RegenwassernutzungBestand table of a KosimProcess dataset between a CSV
 * reader, a text ProcessWriter and a binary stream, and counts the rows for a simulation type and
 * run. Read and ReadBin each build one row from the current input position, start it from RowInit
 * defaults, and fill the name columns by looking IDs up through KosimSystem instead of reading
 * them. Write emits a localized header followed by one line per row of a simulation type. WriteBin
 * emits one binary record per row of a type and run, and GetDSCount applies the same filter. Every
 * reader consumes fields strictly in sequence, so field order is the format.
 */
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	public class RegenwassernutzungBestand : KosimObjekt
	{
		public RegenwassernutzungBestand()
		{
		}
		
		/// <summary>
		/// Gives every column a defined value before any input is read, so a new row carries no
		/// nulls before it is added to the table.
		/// </summary>
		private static void RowInit(ref KosimProcess.RegenwassernutzungBestandRow row)
		{
			row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
			// Order starts at -1 and is replaced in Read and ReadBin by KosimSystem.GetOrder for
			// the row's ID.
			row.Order = -1;
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDZiel = 0;
			row.Ziel = "";
			row.IDUeberlauf = 0;
			row.Ueberlauf = "";
			row.VolKLBendef = false;
			row.DroKLBendef = false;
			row.UebKLBendef = false;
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
			row.IDPeriodeEntnahme = 0;
			row.PeriodeEntnahme = "";
			row.kf = 0;
			row.Quemax = 0;
			row.Qrbef = 0;
			row.Qrges = 0;
			row.GKKRechts = 0;
			row.GKKHoch = 0;
			row.mNN = 0;//AG1
		}
		
		/// <summary>
		/// Reads one record in this sequence: Simulationstyp, IDRechenlauf, ID, IDZiel and
		/// IDUeberlauf as integers, three booleans, eighteen singles, IDPeriodeEntnahme, then seven
		/// singles ending with mNN. A field read out of order shifts every later value.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
			KosimProcess.RegenwassernutzungBestandRow row = dsKosimProcess.RegenwassernutzungBestand.NewRegenwassernutzungBestandRow();
			RowInit(ref row);
			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();

			row.ID = csv.ReadInt32();
			// Order, Bezeichnung and Beschreibung come from KosimSystem lookups on the ID. They
			// reflect what those lookups return at read time, not any text in the file.
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			
			row.IDZiel = csv.ReadInt32();
			row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
			
			row.IDUeberlauf = csv.ReadInt32();
			row.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDUeberlauf);
			
			row.VolKLBendef = csv.ReadBoolean();
			row.DroKLBendef = csv.ReadBoolean();
			row.UebKLBendef = csv.ReadBoolean();
			row.Abefkum = csv.ReadSingle();
			row.Abef = csv.ReadSingle();
			row.Ateilbefkum = csv.ReadSingle();
			row.Ateilbef = csv.ReadSingle();
			row.Aunbefkum = csv.ReadSingle();
			row.Aunbef = csv.ReadSingle();
			// The text layout carries the Aunbefkum and Aunbef pair twice, so these two reads
			// consume two more fields. The second values are the ones that stay in the row.
			row.Aunbefkum = csv.ReadSingle();
			row.Aunbef = csv.ReadSingle();
			row.Anatkum = csv.ReadSingle();
			row.Anat = csv.ReadSingle();
			row.Ageskum = csv.ReadSingle();
			row.Ages = csv.ReadSingle();
			row.Nutzungsvolumen = csv.ReadSingle();
			row.Anfangsvolumen = csv.ReadSingle();
			row.Retentionsvolumen = csv.ReadSingle();
			row.V = csv.ReadSingle();
			row.Qdr = csv.ReadSingle();
			row.Qent = csv.ReadSingle();
			      
			row.IDPeriodeEntnahme = csv.ReadInt32();
			row.PeriodeEntnahme = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeEntnahme);
			
			row.kf = csv.ReadSingle();
			row.Quemax = csv.ReadSingle();
			row.Qrbef = csv.ReadSingle();
			row.Qrges = csv.ReadSingle();
			row.GKKRechts = csv.ReadSingle();
			row.GKKHoch = csv.ReadSingle();
			row.mNN = csv.ReadSingle();//AG1
			
			// The row is only added after every field has been read, so an exception from the
			// reader leaves the table unchanged.
			dsKosimProcess.RegenwassernutzungBestand.AddRegenwassernutzungBestandRow(row);
		}

		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Selects all current rows of the given simulation type across all runs, sorted by
			// IDRechenlauf. For simtype 2 the filter is "(Simulationstyp = '2')".
			DataRow[] m_dr = dsKosimProcess.RegenwassernutzungBestand.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
			bool first = true;
			foreach (KosimProcess.RegenwassernutzungBestandRow row in m_dr)
			{
				// The header is written lazily before the first matching row, so an empty
				// selection writes nothing at all, not even a header.
				if (first) {
					WriteHeader(ref pw);
					first = false;
				}
				// Each data line starts with the localized row-type text, filling the column that
				// WriteHeader labels RWN_Typ. Apart from that tag, the data columns are written in
				// the same order as the header labels.
				pw.Write(ProcessManager.rmStr.GetString("RWN_Bestand"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.Beschreibung);
				pw.Write(row.IDZiel);
				pw.Write(row.Ziel);
				pw.Write(row.IDUeberlauf);
				pw.Write(row.Ueberlauf);
				
				pw.Write(row.VolKLBendef);
				pw.Write(row.DroKLBendef);
				pw.Write(row.UebKLBendef);
				pw.Write(row.Abefkum);
				pw.Write(row.Abef);
				pw.Write(row.Ateilbefkum);
				pw.Write(row.Ateilbef);
				pw.Write(row.Aunbefkum);
				pw.Write(row.Aunbef);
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
				
				pw.Write(row.IDPeriodeEntnahme);
				pw.Write(row.PeriodeEntnahme);
				
				pw.Write(row.kf);
				pw.Write(row.Quemax);
				pw.Write(row.Qrbef);
				pw.Write(row.Qrges);
				pw.Write(row.GKKRechts);
				pw.Write(row.GKKHoch);
				pw.Write(row.mNN);//AG1
				
				pw.NextLine();
			}
		}
		
		/// <summary>
		/// Writes one localized caption per column and then ends the line. Any column added to
		/// Write needs its caption inserted here at the same position.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWN_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_ID"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Beschreibung"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_IDZiel"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ziel"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_IDUeberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ueberlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_VolKLBendef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_DroKLBendef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_UebKLBendef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Abefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Abef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ateilbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ateilbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Aunbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Aunbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Aunbefkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Aunbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Anatkum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Anat"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ageskum"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Ages"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Nutzungsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Anfangsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Retentionsvolumen"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_V"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Qdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Qent"));
			
			pw.Write(ProcessManager.rmStr.GetString("RWN_IDPeriodeEntnahme"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_PeriodeEntnahme"));
			
			pw.Write(ProcessManager.rmStr.GetString("RWN_kf"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Quemax"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Qrbef"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_Qrges"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_GKKRechts"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_GKKHoch"));
			pw.Write(ProcessManager.rmStr.GetString("RWN_mNN"));//AG1
			
			pw.NextLine();
		}
		
		/// <summary>
		/// Reads one binary record starting at its ID field, so the caller must already have
		/// consumed the record code and index that WriteBin puts in front of it. The record holds
		/// sixteen singles in the middle block, two fewer than the text layout.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.RegenwassernutzungBestandRow row = dsKosimProcess.RegenwassernutzungBestand.NewRegenwassernutzungBestandRow();
			RowInit(ref row);
			// Simulation type and run number are not stored in the binary record and are taken
			// from the arguments instead.
			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			
			row.ID = bin.ReadInt32();
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			
			row.IDZiel = bin.ReadInt32();
			row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
			
			row.IDUeberlauf = bin.ReadInt32();
			row.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDUeberlauf);
			
			row.VolKLBendef = bin.ReadBoolean();
			row.DroKLBendef = bin.ReadBoolean();
			row.UebKLBendef = bin.ReadBoolean();
			row.Abefkum = bin.ReadSingle();
			row.Abef = bin.ReadSingle();
			row.Ateilbefkum = bin.ReadSingle();
			row.Ateilbef = bin.ReadSingle();
			row.Aunbefkum = bin.ReadSingle();
			row.Aunbef = bin.ReadSingle();
			
			row.Anatkum = bin.ReadSingle();
			row.Anat = bin.ReadSingle();
			row.Ageskum = bin.ReadSingle();
			row.Ages = bin.ReadSingle();
			row.Nutzungsvolumen = bin.ReadSingle();
			row.Anfangsvolumen = bin.ReadSingle();
			row.Retentionsvolumen = bin.ReadSingle();
			row.V = bin.ReadSingle();
			row.Qdr = bin.ReadSingle();
			row.Qent = bin.ReadSingle();
			
			row.IDPeriodeEntnahme = bin.ReadInt32();
			row.PeriodeEntnahme = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeEntnahme);
			      
			
			row.kf = bin.ReadSingle();
			row.Quemax = bin.ReadSingle();
			row.Qrbef = bin.ReadSingle();
			row.Qrges = bin.ReadSingle();
			row.GKKRechts = bin.ReadSingle();
			row.GKKHoch = bin.ReadSingle();
			row.mNN = bin.ReadSingle();//AG1
			
			dsKosimProcess.RegenwassernutzungBestand.AddRegenwassernutzungBestandRow(row);
		}
				
		/// <summary>
		/// Writes one record per current row matching both the simulation type and the run, ordered
		/// by ID. Name columns are not written, because ReadBin rebuilds them from the IDs.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int i = 0; // index
			string filter;
			string sort;
			
			// For simtype 2 and rl 5 the filter becomes "(Simulationstyp = '2') AND (IDRechenlauf
			// = '5')".
			filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			sort = "ID";
			
			DataView dv = new DataView(dsKosimProcess.RegenwassernutzungBestand, filter, sort, DataViewRowState.CurrentRows);
			
			foreach (DataRowView drv in dv)
			{
				// The static start and end positions are overwritten for every record, so after
				// the loop they hold the bounds of the last record written. The stream position is
				// cast to int.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				
				// Each record is prefixed with a fixed integer code followed by the value of i.
				bin.Write(3061);
				bin.Write(i); // optional
				
				// These are unboxing casts, so each column value must be of exactly the cast type.
				// A DBNull or a differently typed column value throws InvalidCastException.
				bin.Write((int)drv["ID"]);
				bin.Write((int)drv["IDZiel"]);
				bin.Write((int)drv["IDUeberlauf"]);
				
				bin.Write((bool)drv["VolKLBendef"]);
				bin.Write((bool)drv["DroKLBendef"]);
				bin.Write((bool)drv["UebKLBendef"]);
				
				bin.Write((float)drv["Abefkum"]);
				bin.Write((float)drv["Abef"]);
				bin.Write((float)drv["Ateilbefkum"]);
				bin.Write((float)drv["Ateilbef"]);
				bin.Write((float)drv["Aunbefkum"]);
				bin.Write((float)drv["Aunbef"]);
				
				bin.Write((float)drv["Anatkum"]);
				bin.Write((float)drv["Anat"]);
				bin.Write((float)drv["Ageskum"]);
				bin.Write((float)drv["Ages"]);
				bin.Write((float)drv["Nutzungsvolumen"]);
				bin.Write((float)drv["Anfangsvolumen"]);
				bin.Write((float)drv["Retentionsvolumen"]);
				bin.Write((float)drv["V"]);
				bin.Write((float)drv["Qdr"]);
				bin.Write((float)drv["Qent"]);
				
				// Only the period ID is written; ReadBin looks up the PeriodeEntnahme name from
				// it.
				bin.Write((int)drv["IDPeriodeEntnahme"]);
				
				bin.Write((float)drv["kf"]);
				bin.Write((float)drv["Quemax"]);
				bin.Write((float)drv["Qrbef"]);
				bin.Write((float)drv["Qrges"]);
				bin.Write((float)drv["GKKRechts"]);
				bin.Write((float)drv["GKKHoch"]);
				bin.Write((float)drv["mNN"]);//AG1
				
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
		}
		
		/// <summary>
		/// Uses the same type-and-run filter as WriteBin, so the returned count equals the number
		/// of records WriteBin writes for the same arguments. It returns 0 when no rows match.
		/// </summary>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
		{
			string sFilter;
			
			sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			sFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			
			DataView dv = new DataView(dsKosimProcess.RegenwassernutzungBestand, sFilter, null, DataViewRowState.CurrentRows);
			
			return dv.Count;
		}
	}
}
