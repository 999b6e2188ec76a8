using System;
using System.IO;
using Evdania.IO;


namespace Evdania.Kosim.Data.Process
{

    /// <summary>
    /// Genetische Lösungskandidaten(Optimierungsvariablen) 
    /// - Werte   
    /// </summary>

	public class ChromosomProzess : KosimObjekt
	{
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public ChromosomProzess() { }

		/// <summary>
		/// Initialisiert eine Datenpufferzeile
		/// </summary>
		/// <param name="row">Datenpufferzeile</param>
		static private void RowInit(ref KosimProcess.ChromosomProzessRow row)
		{

            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Generation = 0;
            row.Zyklus = 0;
            row.ID =0;
            row.IdIndividuum = 0;
            row.Wert = 0.0F;
		}

		#region csv
		/// <summary>
		/// Liest einen Datensatz aus einer Datei
		/// </summary>
		/// <param name="csv">Referenz auf CSVReader object</param>
		/// <param name="dsKosimProcess">zu füllender Datensatz</param>
		/// <param name="manager">Referenz auf ProcessManager object</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
            

			KosimProcess.ChromosomProzessRow row;			// Datenzeile
			// Datenzeile erzeugen und initializieren
			row = dsKosimProcess.ChromosomProzess.NewChromosomProzessRow();
			RowInit(ref row);
			// Reihenfolge des Einlesens:
			// 1. Simulationstyp => Simulationstyp IDRechenlauf => Rechenlauf IDChromosomKonstant => ChromosomKonstant
            row.Simulationstyp = csv.ReadInt32();            
            row.IDRechenlauf = csv.ReadInt32();
            row.Generation = csv.ReadInt32();
            row.Zyklus = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.IdIndividuum = csv.ReadInt32();
            row.Wert = csv.ReadSingle();
			// Datensatz in Datentabelle ablegen
			dsKosimProcess.ChromosomProzess.AddChromosomProzessRow(row);
		}

		/// <summary>
		/// Schreibt einen Datensatz in eine Datei
		/// </summary>
		/// <param name="csv">Referenz auf CSVWriter object</param>
		/// <param name="dsKosimProcess">zu schreibender Datensatz</param>
		/// <param name="manager">Referenz auf ProcessManager object</param>
		/// <param name="withHeader">Kopfzeile schreiben</param>		
		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}

		/// <summary>
		/// Schreibt die Kopfzeile einer Datei
		/// </summary>
		/// <param name="csv">Referenz auf CSVWriter Object</param>
		private static void WriteHeader(ref CSVWriter csv)
		{

		}
		#endregion
        #region bin

        /// <summary>
        /// Liest einen Datensatz aus einer binären Datei
        /// </summary>
        /// <param name="bin">Referenz auf BinaryReader object</param>
        /// <param name="dsKosimProcess">zu füllender Datensatz</param>
        /// <param name="rechenlaufnr">gewünschte Rechenlaufnummer</param>        
        /// <param name="simtype">zu lesender Simulationstyp</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {

            KosimProcess.ChromosomProzessRow row;			// Datenzeile

            // Datenzeile erzeugen und initializieren
            row = dsKosimProcess.ChromosomProzess.NewChromosomProzessRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            // Outside optimisation the run number comes from the caller; for optimisation it is
            // overwritten by the value stored in the record.
            row.IDRechenlauf = rechenlaufnr;
            // Optimierer			
            if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
            {
                // Rechenlauf ID
                row.IDRechenlauf = bin.ReadInt32();                
            }
            // Prozesswert
            row.Generation = bin.ReadInt32();
            row.Zyklus = bin.ReadInt32();
            row.ID = bin.ReadInt32();
            row.IdIndividuum = bin.ReadInt32();
            row.Wert = bin.ReadSingle();
            // Datensatz in Datentabelle ablegen
            dsKosimProcess.ChromosomProzess.AddChromosomProzessRow(row);

        }

        /// <summary>
        /// Schreibt einen Datensatz in eine binäre Datei
        /// </summary>
        /// <param name="bin">Referenz auf BinaryWriter object</param>
        /// <param name="dsKosimProcess">zu schreibender Datensatz</param>	
        /// <param name="simtype">zu lesender Simulationstyp</param>
        /// <param name="rl">Rechenlauf ID</param>
        static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int IDRechenlauf = 0;
            string strWhere = "";
            string strSort = "ID";

            // Optimierung
            if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
            {

                // Run 0 is mapped to run 1: the first call writes the values stored under run 1.
                if (rl == 0)
                {
                    rl++;
                    strWhere = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
                    strWhere += " AND (IDRechenlauf = '" + rl.ToString() + "')";
                }
                else
                {
                    // For later runs the selection switches from run to generation: rl 3 writes
                    // every row of generation 2, whatever its run number.
                    int Generation = rl - 1;                    
                    strWhere = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
                    strWhere += " AND (Generation = '" + Generation.ToString() + "')";
                }
            }
            else
            {
                strWhere = "Simulationstyp = '" + ((int)simtype).ToString() + "'";                
                strWhere += " AND (IDRechenlauf = '" + rl.ToString() + "')";
               
            }

            foreach (KosimProcess.ChromosomProzessRow row in dsKosimProcess.ChromosomProzess.Select(strWhere, strSort, System.Data.DataViewRowState.CurrentRows))
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Same record prefix as the other chromosome tables: tag 3200, then 0.
                bin.Write(3200);
                bin.Write(IDRechenlauf);
                // Must stay in step with ReadBin: the run number is written only for optimisation,
                // after the tag and the constant 0.
                if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
                {
                    bin.Write(row.IDRechenlauf);                    
                }
                bin.Write(row.Generation);
                bin.Write(row.Zyklus);
                bin.Write(row.ID);                
                bin.Write(row.IdIndividuum);
                bin.Write(row.Wert);   
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        #endregion        
        
        /// <summary>
        /// Liefert den Wert des Chromosoms mit der ID (eindeutige Identifikation) idCP aus der letzten Generation für Individuum IdIndividuum zurück
        /// </summary>
        /// <param name="idCP">eindeutige Identifikationsnummer</param>
        /// <param name="idIndividuum">Individuum ID</param>
        /// <param name="lastIDRL">letzte Rechenlauf ID</param>
        /// <param name="wert">Chromosomen-Wert bei dieser Rechenlauf ID</param>
        /// <returns>true, wenn das Chromosom gefunden wurde</returns>
        internal static bool GetID(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idIndividuum, int idCP, int lastIDRL, ref float wert)
        {
            // Only rows of the given run and individual are searched; the first row whose ID
            // equals idCP wins, and wert stays unchanged when none matches.
            string filter = @"(Simulationstyp = '" + ((int)simtype).ToString() + @"')";
            filter += " AND (IDRechenlauf = '" + lastIDRL.ToString() + "')";
            filter += " AND (IdIndividuum = '" + idIndividuum.ToString() + "')";
            foreach (KosimProcess.ChromosomProzessRow row in dsKosimProcess.ChromosomProzess.Select(filter))
            {

                if (row.ID == idCP)
                {

                    wert = row.Wert;
                    return true;
                }

            }
            return false;
        
        }
        /// <summary>
        /// Liefert die Identifikationsnummer (ID) des ersten Chromosoms einer bestimmten Rechenlauf ID (lastIDRL) und
        /// für ein bestimmtes Individuum (idIndividuum) zurück.
        /// </summary>
        /// <param name="idIndividuum">Individuumid</param>
        /// <param name="lastIDRL">letzte Rechenlauf id</param>
        /// <param name="wert">Chromosomen-Wert bei dieser Rechenlauf ID</param>
        /// <returns>ID des Chromosoms, 0 wenn keines gefunden wurde</returns>
        internal static int GetID(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idIndividuum, int lastIDRL, ref float wert)
        {
            // Returns the first row in Select order, which is unsorted here, so with several
            // matches the chosen row is not guaranteed.
            string filter = @"(Simulationstyp = '" + ((int)simtype).ToString() + @"')";
            filter += " AND (IDRechenlauf = '" + lastIDRL.ToString() + "')";
            filter += " AND (IdIndividuum = '" + idIndividuum.ToString() + "')";
            System.Data.DataRow[] erg = dsKosimProcess.ChromosomProzess.Select(filter);
            for (int i = 0; i < erg.Length; i++)
            {
                KosimProcess.ChromosomProzessRow row = (KosimProcess.ChromosomProzessRow)erg[i];
                wert = row.Wert;
                return row.ID;
            }
            // 0 also serves as "not found", so a chromosome with ID 0 cannot be told apart from no
            // match; wert is untouched in that case.
            return 0;
        }

        /// <summary>
        /// Liefert die Individuum ID des Chromosoms mit der ID (eindeutige Identifikation) id und der letzten Rechenlauf ID erster aktiver RL ID aus der letzten Generation zurück
        /// </summary>
        /// <param name="id">eindeutige Identifikationsnummer</param>
        /// <param name="idRL">Rechenlauf ID</param>
        /// <returns>Individuum ID, 0 wenn keines gefunden wurde</returns>
        internal static int GetIDIndividuum(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int id, int idRL)
        {
            string filter = @"(Simulationstyp = '" + ((int)simtype).ToString() + @"')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            // Like the method above, the first match is returned and 0 means none, which is
            // ambiguous if an individual has ID 0.
            filter += " AND (ID = '" + id.ToString() + "')";
            System.Data.DataRow[] erg = dsKosimProcess.ChromosomProzess.Select(filter);

            for (int i = 0; i < erg.Length; i++)
            {
                KosimProcess.ChromosomProzessRow row = (KosimProcess.ChromosomProzessRow)erg[i];
                return row.IdIndividuum;                
            }
            return 0;
        }
	}
}
