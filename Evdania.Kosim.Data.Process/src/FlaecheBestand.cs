/*
 * Moves area stock records, the FlaecheBestand rows of the KosimProcess dataset, between a CSV
 * reader, a binary reader and writer and a tabular ProcessWriter, and answers lookups on them.
 * Both readers build a detached row, give every column a default through RowInit, copy the stored
 * fields in a fixed order, resolve names through KosimSystem and hand the row to
 * ProcessDataQuery.AddRow. The writers, counters and getters select rows with DataTable filter
 * expressions on Simulationstyp and mostly IDRechenlauf. All of them therefore depend on the table
 * already holding the rows the read methods added.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
	public class FlaecheBestand : KosimObjekt
	{
		public FlaecheBestand()
		{
			
		}
        
        
        #region Static Methods (Instanz)

        /// <summary>
        /// Gives every column a value before any field is read, so the typed getters used by the
        /// writers never meet DBNull for these columns. Aba, which neither reader fills, keeps its
        /// 0 from here.
        /// </summary>
        private static void RowInit(ref KosimProcess.FlaecheBestandRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Order = 0;
			row.Flaechentyp = 0;
			row.FlaechentypAsString = "";
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDGebiet = 0;
			row.Gebiet = "";
			row.IDParametersatzAbfluss = 0;
			row.ParametersatzAbfluss = "";
			row.TypZuflussOberhalb = false;
			row.Flaeche = 0f;
			row.AnzahlSpeicher = 0;
			row.Speicherkonstante = 0f;
			row.Schwerpunktlaufzeit = 0f;
			row.LaengsteFliesszeitKanal = 0f;
			row.FliesszeitOberflaeche = 0f;
			row.AnzahlSpeicher1 = 0;
			row.Speicherkonstante1 = 0f;
			row.Schwerpunktlaufzeit1 = 0f;
			row.AnzahlSpeicher2 = 0;
			row.Speicherkonstante2 = 0f;
			row.Schwerpunktlaufzeit2 = 0f;
			row.Fliessgewaesserlaenge = 0f;
			row.GefaelleFliessgewaesserlaenge = 0f;
			row.HoeheOben = 0f;
			row.HoeheUnten = 0f;
			row.Aba = 0f;
        }

        /// <summary>
        /// Liest die Flaeche-Daten vom Lesezugriff
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row stays detached until ProcessDataQuery.AddRow at the end, so a read that
            // throws midway adds nothing to the table.
            KosimProcess.FlaecheBestandRow row = dsKosimProcess.FlaecheBestand.NewFlaecheBestandRow();
            RowInit(ref row);

            // Fields are consumed strictly in file column order; inserting, removing or moving one
            // read shifts every later field.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // Order is not in the file but derived from the ID through KosimSystem, so it can only
            // be set after the ID has been read.
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Flaechentyp = csv.ReadInt32();

            // Type code 2 from the CSV is stored as 0, and FlaechentypAsString is derived after
            // this remap; a file value of 2 thus yields Flaechentyp 0 and the name of FlaecheKind
            // 0. ReadBin does not apply this remap.
            if (row.Flaechentyp == 2)
            {
                row.Flaechentyp = 0;
            }


            row.FlaechentypAsString = Flaeche.FlaechKindToString((FlaecheKind)row.Flaechentyp);
            // Bezeichnung and Beschreibung are not in the file but looked up by the area ID in the
            // same dataset; Bezeichnung is later also passed to AddRow.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDGebiet = csv.ReadInt32();
            // The area and parameter set IDs are stored as read, and their names are resolved
            // through the same lookup.
            row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
            row.IDParametersatzAbfluss = csv.ReadInt32();
            row.ParametersatzAbfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDParametersatzAbfluss);
            row.TypZuflussOberhalb = csv.ReadBoolean();
            row.Flaeche = csv.ReadSingle();
            row.AnzahlSpeicher = csv.ReadInt32();
            row.Speicherkonstante = csv.ReadSingle();
            row.Schwerpunktlaufzeit = csv.ReadSingle();
            row.LaengsteFliesszeitKanal = csv.ReadSingle();
            row.FliesszeitOberflaeche = csv.ReadSingle();
            row.AnzahlSpeicher1 = csv.ReadInt32();
            row.Speicherkonstante1 = csv.ReadSingle();
            row.Schwerpunktlaufzeit1 = csv.ReadSingle();
            row.AnzahlSpeicher2 = csv.ReadInt32();
            row.Speicherkonstante2 = csv.ReadSingle();
            row.Schwerpunktlaufzeit2 = csv.ReadSingle();
            row.Fliessgewaesserlaenge = csv.ReadSingle();
            row.GefaelleFliessgewaesserlaenge = csv.ReadSingle();
            row.HoeheOben = csv.ReadSingle();
            // HoeheUnten is the last field of the CSV record.
            row.HoeheUnten = csv.ReadSingle();
            ProcessDataQuery.AddRow(row.Bezeichnung, dsKosimProcess.FlaecheBestand, row);

        }

        /// <summary>
        /// Schreibt die Flaeche in ein Schreibzugriff
        /// </summary>

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {

        }
        private static void WriteHeader(ref CSVWriter csv)
        {
        }



        /// <summary>
        /// Schreibt die Flächenbestand-Daten auf den Schreibzugriff
        /// </summary>
        /// <param name="dsKosimProcess">Das DataSet, in der die Daten für den Schreibvorgang zur Verfügung stehen</param>
        /// <param name="simtype">Art der Simulation</param>
        /// <param name="pw">Der Schreibzugriff</param>

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects one simulation type across all runs; sorting by IDRechenlauf groups the
            // output run by run. CurrentRows leaves out deleted rows and uses the current values
            // of modified ones.
            string strFilter =
                "(Simulationstyp = '" + ((int)simtype).ToString() + "')";

            string strSorting =
                "IDRechenlauf";

            DataRow[] rows = dsKosimProcess.FlaecheBestand.Select(strFilter, strSorting, DataViewRowState.CurrentRows);

            // The header is written just before the first data line, so an empty selection writes
            // nothing at all, not even a header.
            bool writeHeader = true;

            foreach (KosimProcess.FlaecheBestandRow row in rows)
            {
                if (writeHeader)
                {
                    WriteHeader(ref pw);
                    writeHeader = false;
                }

                // Each line starts with the localized record name under the Flaeche_Typ caption;
                // the 29 cells written here must stay in the same number and order as the captions
                // in WriteHeader. Order is not written.
                pw.Write(ProcessManager.rmStr.GetString("Flaeche_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Flaechentyp);
                pw.Write(row.FlaechentypAsString);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.IDGebiet);
                pw.Write(row.Gebiet);
                pw.Write(row.IDParametersatzAbfluss);
                pw.Write(row.ParametersatzAbfluss);
                pw.Write(row.TypZuflussOberhalb);
                pw.Write(row.Flaeche);
                pw.Write(row.AnzahlSpeicher);
                pw.Write(row.Speicherkonstante);
                pw.Write(row.Schwerpunktlaufzeit);
                pw.Write(row.LaengsteFliesszeitKanal);
                pw.Write(row.FliesszeitOberflaeche);
                pw.Write(row.AnzahlSpeicher1);
                pw.Write(row.Speicherkonstante1);
                pw.Write(row.Schwerpunktlaufzeit1);
                pw.Write(row.AnzahlSpeicher2);
                pw.Write(row.Speicherkonstante2);
                pw.Write(row.Schwerpunktlaufzeit2);
                pw.Write(row.Fliessgewaesserlaenge);
                pw.Write(row.GefaelleFliessgewaesserlaenge);
                pw.Write(row.HoeheOben);
                pw.Write(row.HoeheUnten);
                pw.NextLine();


            }

        }

        /// <summary>
        /// Writes one localized caption for each cell that Write emits, in the same order, then
        /// ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Flaechentyp"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_FlaechentypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_IDGebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Gebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_IDParametersatzAbfluss"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_ParametersatzAbfluss"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_TypZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Flaeche"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_AnzahlSpeicher"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Speicherkonstante"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Schwerpunktlaufzeit"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_LaengsteFliesszeitKanal"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_FliesszeitOberflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_AnzahlSpeicher1"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Speicherkonstante1"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Schwerpunktlaufzeit1"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_AnzahlSpeicher2"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Speicherkonstante2"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Schwerpunktlaufzeit2"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_Fliessgewaesserlaenge"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_GefaelleFliessgewaesserlaenge"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_HoeheOben"));
            pw.Write(ProcessManager.rmStr.GetString("Flaeche_HoeheUnten"));
            pw.NextLine();


        }

        /// <summary>
		/// Liest die Flaeche-Daten vom Lesezugriff
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
		{
			// Unlike Read, the simulation type and run number come from the caller and are not
			// part of the binary record.
			KosimProcess.FlaecheBestandRow row = dsKosimProcess.FlaecheBestand.NewFlaecheBestandRow();
			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;
			// From the ID onward the fields are read in the same order as WriteBin writes them;
			// BinaryReader takes four bytes for each int and float and one byte for the bool.
			row.ID = bin.ReadInt32();
			row.Order = KosimSystem.GetOrder(row.ID);
			row.Flaechentyp = bin.ReadInt32();
			// The name comes from Enum.GetName on the raw stored code, without the remap of code 2
			// that Read applies.
			row.FlaechentypAsString = Enum.GetName(typeof(FlaecheKind), row.Flaechentyp);
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);

			row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
			row.IDGebiet = bin.ReadInt32();
			row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
			row.IDParametersatzAbfluss = bin.ReadInt32();
			row.ParametersatzAbfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDParametersatzAbfluss);
			row.TypZuflussOberhalb = bin.ReadBoolean();
			row.Flaeche = bin.ReadSingle();
			row.AnzahlSpeicher = bin.ReadInt32();
			row.Speicherkonstante = bin.ReadSingle();
			row.Schwerpunktlaufzeit = bin.ReadSingle();
			row.LaengsteFliesszeitKanal = bin.ReadSingle();
			row.FliesszeitOberflaeche = bin.ReadSingle();
			row.AnzahlSpeicher1 = bin.ReadInt32();
			row.Speicherkonstante1 = bin.ReadSingle();
			row.Schwerpunktlaufzeit1 = bin.ReadSingle();
			row.AnzahlSpeicher2 = bin.ReadInt32();
			row.Speicherkonstante2 = bin.ReadSingle();
			row.Schwerpunktlaufzeit2 = bin.ReadSingle();
			row.Fliessgewaesserlaenge = bin.ReadSingle();
			row.GefaelleFliessgewaesserlaenge = bin.ReadSingle();
			row.HoeheOben = bin.ReadSingle();
			row.HoeheUnten = bin.ReadSingle();
			ProcessDataQuery.AddRow(row.Bezeichnung, dsKosimProcess.FlaecheBestand, row);
		}

        /// <summary>
        /// Schreibt die Anzahl Flaechen auf den Schreibzugriff
        /// </summary>
        /// <param name="bin">Der Schreibzugriff</param>
        /// <param name="dsKosimProcess">Anzahl der zu schreibenden Datensätze</param>
        /// <param name="simtype">Art der Simulation</param>
        /// <param name="rl">Rechenlaufnummer</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // idx numbers the written records 0, 1, 2 and so on, within this call only and in ID
            // order.
            int idx = 0;

            // Only rows of the given simulation type and run are written, sorted by ID; rows with
            // IDs 7, 3 and 5 are written as 3, 5, 7 with indices 0, 1, 2.
            string strFilter =
                "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + rl.ToString() + "')";

            string strSorting =
                "ID";

            DataView dv = new DataView(dsKosimProcess.FlaecheBestand, strFilter, strSorting, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                // BINManager.StartDatensatz and EndeDatensatz are static and overwritten for each
                // record, so after the loop they bound only the last record written; with no
                // matching rows they keep their earlier values.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // The fixed leading value 3010 and the index come first, followed by the fields
                // from ID to HoeheUnten.
                bin.Write(3010);
                bin.Write(idx++); // NummerFlaeche
                // Values come from the DataRowView by column name and are unboxed with exact
                // casts, so each column must hold exactly int, bool or float, or the cast throws.
                bin.Write((int)row["ID"]);
                bin.Write((int)row["Flaechentyp"]);
                bin.Write((int)row["IDGebiet"]);
                bin.Write((int)row["IDParametersatzAbfluss"]);
                bin.Write((bool)row["TypZuflussOberhalb"]);
                bin.Write((float)row["Flaeche"]);
                bin.Write((int)row["AnzahlSpeicher"]);
                bin.Write((float)row["Speicherkonstante"]);
                bin.Write((float)row["Schwerpunktlaufzeit"]);
                bin.Write((float)row["LaengsteFliesszeitKanal"]);
                bin.Write((float)row["FliesszeitOberflaeche"]);
                bin.Write((int)row["AnzahlSpeicher1"]);
                bin.Write((float)row["Speicherkonstante1"]);
                bin.Write((float)row["Schwerpunktlaufzeit1"]);
                bin.Write((int)row["AnzahlSpeicher2"]);
                bin.Write((float)row["Speicherkonstante2"]);
                bin.Write((float)row["Schwerpunktlaufzeit2"]);
                bin.Write((float)row["Fliessgewaesserlaenge"]);
                bin.Write((float)row["GefaelleFliessgewaesserlaenge"]);
                bin.Write((float)row["HoeheOben"]);
                bin.Write((float)row["HoeheUnten"]);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }



        /// <summary>
		/// Anzahl der Datensetze für die spezifizierte Simulationsart
		/// </summary>
		/// <param name="dsKosimProcess"></param>
		/// <param name="sSimtype"></param>
		/// <param name="iRL"></param>
		/// <param name="fFKind"></param>
		/// <returns></returns>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, FlaecheKind fFKind)
		{

			// Counts current rows that match the simulation type, the run and the area kind; no
			// match gives 0.
			string strFilter =
				"(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			strFilter = strFilter + " AND (Flaechentyp = '" + ((int)fFKind).ToString() + "')";

			DataView dv = new DataView(dsKosimProcess.FlaecheBestand, strFilter, null, DataViewRowState.CurrentRows);
			return dv.Count;
		}
        /// <summary>
        /// Anzahl der Datensätze für die spezifizierte Simulationsart/LF_Zeitreihe bzw. MJW_Zeitreihe
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="sSimtype"></param>
        /// <param name="iRL"></param>
        /// <param name="bEinzelflaeche"></param>
        /// <returns></returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, bool bEinzelflaeche)
        {

            string strFilter =
                "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";

            // With bEinzelflaeche only rows whose IDGebiet is 0 are counted, otherwise only rows
            // whose IDGebiet is above 0; a negative IDGebiet matches neither branch.
            if (bEinzelflaeche)
            {
                strFilter = strFilter + " AND (IDGebiet = '" + 0 + "')";
            }
            else
            {
                strFilter = strFilter + " AND (IDGebiet > '" + 0 + "')";
            }

            DataView dv = new DataView(dsKosimProcess.FlaecheBestand, strFilter, null, DataViewRowState.CurrentRows);
            return dv.Count;
        }


        /// <summary>
        /// Anzahl der Datensätze für die spezifizierte Simulationsart/LF_Zeitreihe bzw. MJW_Zeitreihe
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="sSimtype"></param>
        /// <param name="iRL"></param>
        /// <param name="fFKind"></param>
        /// <param name="bEinzelflaeche"></param>
        /// <returns></returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, FlaecheKind fFKind, bool bEinzelflaeche)
		{

			string strFilter =
				"(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
			strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			strFilter = strFilter + " AND (Flaechentyp = '" + ((int)fFKind).ToString() + "')";
			// Combines the kind filter of the first overload with the IDGebiet split of the
			// second, so the counts for true and false add up to the first overload's count as
			// long as no row has a negative IDGebiet.
			if (bEinzelflaeche)
			{
				strFilter = strFilter + " AND (IDGebiet = '" + 0 + "')";
			}
			else
			{
				strFilter = strFilter + " AND (IDGebiet > '" + 0 + "')";
			}


			DataView dv = new DataView(dsKosimProcess.FlaecheBestand, strFilter, null, DataViewRowState.CurrentRows);
			return dv.Count;
		}

        internal static float GetFlaeche(ref KosimProcess dsKosimProcess, int iSimtype, int iRL, int idFlaeche)
        {
            string strFilter =
                "(Simulationstyp = '" + iSimtype.ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            strFilter = strFilter + " AND (ID = '" + idFlaeche.ToString() + "')";

            System.Data.DataRow[] rows =
                dsKosimProcess.FlaecheBestand.Select(strFilter, "ID", DataViewRowState.CurrentRows);

            // The loop returns on its first pass, so the Flaeche of the first matching row is the
            // result. With no match the result is 0f, which cannot be told apart from a stored
            // area of 0.
            for (int i = 0; i < rows.Length; i++)
            {
                return ((KosimProcess.FlaecheBestandRow)rows[i]).Flaeche;
            }

            return 0f;
        }

        /// <summary>
        /// Liefert ID von Abflussparametersatz der ersten Fläche eines Einzugsgebietes
        /// </summary>
        /// <param name="IdGebiet"></param>
        /// <returns></returns>
        public static int GetParametersatzAbfluss(KosimProcess dsKosimProcess, int IdGebiet)
        {  
            int parameterId = 0;
            // Searches the whole table across all simulation types and runs and takes the first
            // row in table order whose IDGebiet matches; with no match the result is 0. IdGebiet 0
            // returns the parameter set of the first area that belongs to no region.
            var gebietFlaeche = dsKosimProcess.FlaecheBestand.Where(row => row.IDGebiet == IdGebiet).FirstOrDefault();
            if (gebietFlaeche != null)
            {
                parameterId = gebietFlaeche.IDParametersatzAbfluss;
            }
            return parameterId;           
        }

        /// <summary>
        /// Diese Methode ermittelt die Flächenart einer Fläche eines Prozesses für eine 
        /// DataSet
        /// </summary>
        /// <param name="dsKosimProcess">DataSet mit den Prozessdaten</param>
        /// <param name="iSimtype">SimulationsTypNummer der gewünschten SimulationsArt</param> 
        /// <param name="iRL">Welche RechenlaufNummer in die vorhandenen Prozessen gesucht werden soll</param> 
        /// <param name="idFlaeche">Welche Flächen ID gesucht wird</param> 
        /// <returns>Diese Methode liefert für die Flächen einer Prozesses dessen Flächenart zurück, oder wenn Fläche ID nicht vorhanden 0</returns>
        internal static int GetFlaechentyp(ref KosimProcess dsKosimProcess, int iSimtype, int iRL, int idFlaeche)
        {
            string strFilter =
                "(Simulationstyp = '" + iSimtype.ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            strFilter = strFilter + " AND (ID = '" + idFlaeche.ToString() + "')";

            System.Data.DataRow[] rows =
                dsKosimProcess.FlaecheBestand.Select(strFilter, "ID", DataViewRowState.CurrentRows);

            // As in GetFlaeche the first match is returned, and a missing ID gives 0, the same
            // code that Read also uses for file type 2.
            for (int i = 0; i < rows.Length; i++)
            {
                return ((KosimProcess.FlaecheBestandRow)rows[i]).Flaechentyp;
            }

            return 0;
        }

        /// <summary>
        /// Liefert ID von übergeordnetem Gebietsinventar für eine Fläche (ist 0 falls es keine Fläche innerhalb eines 
        /// Einzugsgebietes ist).
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="iSimtype"></param>
        /// <param name="iRL"></param>
        /// <param name="idFlaeche"></param>
        /// <returns></returns>
        internal static int GetIDGebiet(ref KosimProcess dsKosimProcess, int iSimtype, int iRL, int idFlaeche)
        {
            string strFilter =
                "(Simulationstyp = '" + iSimtype.ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            strFilter = strFilter + " AND (ID = '" + idFlaeche.ToString() + "')";

            System.Data.DataRow[] rows =
                dsKosimProcess.FlaecheBestand.Select(strFilter, "ID", DataViewRowState.CurrentRows);

            // A missing area and an area whose IDGebiet is 0 both yield 0.
            for (int i = 0; i < rows.Length; i++)
                return ((KosimProcess.FlaecheBestandRow)rows[i]).IDGebiet;

            return 0;
        }
        #endregion
    }
}
