using System;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Genetische Lösungskandidaten(Optimierungsvariablen) 
    /// - Werte der besten Lösungen
    /// </summary>
    public class ChromosomBestand : KosimObjekt
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public ChromosomBestand() { }

        /// <summary>
        /// Initialisiert eine Datenpufferzeile
        /// </summary>
        /// <param name="row">Datenpufferzeile</param>
        static private void RowInit(ref KosimProcess.ChromosomBestandRow row)
        {
            // Each row read gets a fresh ID from the manager, so IDs are never taken from the CSV
            // or binary input.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.IDChromosomKonstant = 0;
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
            KosimProcess.ChromosomBestandRow row;			// Datenzeile
            // Datenzeile erzeugen und initializieren
            row = dsKosimProcess.ChromosomBestand.NewChromosomBestandRow();
            RowInit(ref row);
            // Reihenfolge des Einlesens:
            // 1. Simulationstyp => Simulationstyp IDRechenlauf => Rechenlauf IDChromosomKonstant => ChromosomKonstant
            
            row.Simulationstyp = csv.ReadInt32();            
            row.IDRechenlauf = csv.ReadInt32();
            row.IDChromosomKonstant = csv.ReadInt32();            
            // Field order here must match the file column order: type, run, constant ID, value;
            // reordering shifts every value into the wrong column.
            row.Wert = csv.ReadSingle();
                   
            // Datensatz in Datentabelle ablegen
            dsKosimProcess.ChromosomBestand.AddChromosomBestandRow(row);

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
            KosimProcess.ChromosomBestandRow row;			// Datenzeile
            // Datenzeile erzeugen und initializieren
            row = dsKosimProcess.ChromosomBestand.NewChromosomBestandRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;

            // Only constant ID and value come from the stream; type and run are supplied by the
            // caller, so the stream must be positioned right after any record prefix.
            row.IDChromosomKonstant = bin.ReadInt32();
            row.Wert = bin.ReadSingle();
           
            // Datensatz in Datentabelle ablegen
            dsKosimProcess.ChromosomBestand.AddChromosomBestandRow(row);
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
            string strWhere;
            string strSort;

            // Reihenfolge des schreibens von Rechenlauf
            // Zunächst Rechenläufe, dann ChromosomKonstant, dann ChromosomBestand

            strWhere = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
            // The filter restricts output to one run; with no matching rows nothing is written.
            strWhere += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            // Sorting by constant ID keeps the record order the same as the ChromosomKonstant
            // records written for the same type.
            strSort = "IDChromosomKonstant";

            foreach (KosimProcess.ChromosomBestandRow row in dsKosimProcess.ChromosomBestand.Select(strWhere, strSort, System.Data.DataViewRowState.CurrentRows))
            {

                // Start and end positions are stored per record; after the loop they describe only
                // the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record starts with the tag 3200 followed by a run number that is always 0
                // here, not the rl passed in; readers must skip these two ints before calling
                // ReadBin.
                bin.Write(3200);
                bin.Write(IDRechenlauf);
                bin.Write(row.IDChromosomKonstant);
                bin.Write(row.Wert);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        #endregion
    }
}
