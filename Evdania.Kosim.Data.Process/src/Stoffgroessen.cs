/*
 * Keeps the list of substances for each simulation type and moves it between CSV, binary streams
 * and a formatted text output. Within each type, substances are numbered from 1 in the order they
 * are read. Other classes address them by that position through GetID and GetAnzahl and resolve
 * names through GetBezeichnung. WriteBin writes the names in ID order, and ReadBin numbers them 1
 * to n again, so a round trip keeps the numbering. Lookups that find nothing return 0 or an empty
 * string.
 */
namespace Evdania.Kosim.Data.Process
{
    using System;
    using System.IO;
    using System.Data;
    using Evdania.IO;

    /// <summary>
    /// Verwaltung und Ausgabe der Stoffgrößen
    /// </summary>
    public class Stoffgroessen : KosimObjekt
    {
        #region Methods

        /// <summary>
        /// Gives the row a type, an ID and a non-null name before the reader assigns the actual
        /// values.
        /// </summary>
        private static void RowInit(ref KosimProcess.StoffgroessenRow row)
        {
            row.Simulationstyp = 0;
            row.ID = 0;
            row.Bezeichnung = "";
        }

        /// <summary>
        /// SG-Bezeichnung
        /// </summary>
        /// <param name="dsKosimProcess">KOSimP,</param>
        /// <param name="id">Stoffgroessen-ID</param>
        /// <param name="simtype">Simulation</param>
        /// <returns>Bezeichnung der Stoffgroesse</returns>
        public static string GetBezeichnung(
            ref KosimProcess dsKosimProcess,
            int id,
            Simulationstyp simtype)
        {
            // Scans the rows in order and returns the first match, so if a type was read twice the
            // name comes from the earlier set; an unknown ID or type gives "".
            foreach (KosimProcess.StoffgroessenRow rowSG in dsKosimProcess.Stoffgroessen.Rows)
            {
                // Each simulation type numbers its substances from 1, so the ID is looked up
                // within the type.
                if (rowSG.ID == id && rowSG.Simulationstyp == (int)simtype)
                {
                    return rowSG.Bezeichnung;
                }
            }
            return "";
        }

        /// <summary>
        /// ID einer Stoffgröße
        /// </summary>
        /// <param name="dsKosimProcess">KOSimP,</param>
        /// <param name="position">Position</param>
        /// <param name="simtype">Simulation</param>
        /// <returns>ID der Stoffgroesse</returns>
        public static int GetID(
            ref KosimProcess dsKosimProcess, 
            int position, 
            Simulationstyp simtype)
        {
            // Position is 1-based and must be at least 1. With three substances of this type,
            // position 3 returns the third selected row's ID and position 4 returns 0.
            if (position <= Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype))
            {
                string strFilter = "Simulationstyp = '" +
                    ((int)simtype).ToString() + "'";
                return
                    ((KosimProcess.StoffgroessenRow[])dsKosimProcess.Stoffgroessen.Select(strFilter))	
                    [position-1].ID;
            }
            return 0;
        }

        /// <summary>
        /// Anzahl der Stoffgroessen
        /// </summary>
        /// <param name="dsKosimProcess">KOSimP</param>
        /// <param name="simtype">Simulation</param>
        /// <returns>Anzahl der Stoffgroessen</returns>
        public static int GetAnzahl(
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype)
        {
            string strFilter = "Simulationstyp = '" +
                ((int)simtype).ToString() + "'";
            // Counts only current rows, so deleted rows are excluded; a type without substances
            // gives 0.
            DataView dvSingleUSED = new DataView(
                dsKosimProcess.Stoffgroessen,
                strFilter, String.Empty, 
                DataViewRowState.CurrentRows);
            return dvSingleUSED.Count;
        }

        //read/write----------------------------------------------------------------------
        /// <summary>
        /// liest Stoffgroessen
        /// </summary>
        /// <param name="csv">CSV-Reader</param>
        /// <param name="dsKosimProcess"></param>
        /// <param name="manager">Manager</param>
        public static void Read(
            ref CSVReader csv, 
            ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager)
        {
            // The CSV record holds the simulation type, the substance count, then one name per
            // substance.
            int intType = csv.ReadInt32();
            int anzSG = csv.ReadInt32();
            for (int ii = 0; ii < anzSG; ii++)
            {
                KosimProcess.StoffgroessenRow rowSG = 
                    dsKosimProcess.Stoffgroessen.NewStoffgroessenRow();
                Stoffgroessen.RowInit(ref rowSG);
                rowSG.Simulationstyp = intType;
                // IDs follow the read order starting at 1. Nothing checks for an existing set of
                // this type, so reading it again adds rows with the same IDs.
                rowSG.ID = ii + 1;
                rowSG.Bezeichnung = csv.ReadString();
                dsKosimProcess.Stoffgroessen.AddStoffgroessenRow(rowSG);				
            }				
        }

        /// <summary>
        /// schreibt Stoffgroessen
        /// </summary>
        /// <param name="dsKosimProcess">Berechnungsdaten</param>
        /// <param name="simtype">Simulation</param>
        /// <param name="pw">Prozess-Writer</param>
        public static void Write(
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype,
            ref ProcessWriter pw)
        {
            string strSQL = "(Simulationstyp = '" +
                ((int)simtype).ToString() + "')";
            // Lines are ordered by name rather than ID. The header appears only before the first
            // line, so an empty type writes nothing.
            string strOrderSQL = "Bezeichnung";
            DataRow[] rows =
                dsKosimProcess.Stoffgroessen.Select(strSQL, strOrderSQL, DataViewRowState.CurrentRows);
            bool boolKopf = true;
            foreach (KosimProcess.StoffgroessenRow rowSG in rows)
            {
                if (boolKopf == true)
                {
                    WriteHeader(ref pw);
                    boolKopf = false;
                }
                // Each line starts with a marker string from the resources, then the type, ID and
                // name, matching the four header columns.
                pw.Write(ProcessManager.rmStr.GetString("SG_Bestand"));
                pw.Write(rowSG.Simulationstyp);
                pw.Write(rowSG.ID);
                pw.Write(rowSG.Bezeichnung);
                pw.NextLine();	
            }
        }

        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("SG_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("SG_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SG_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SG_Bezeichnung"));
            pw.NextLine();
        }

        //----------------------------------------------------------
        //binär-------------------------------------------------------------------------
		
        /// <summary>
        /// liest Stoffgroessen
        /// </summary>
        /// <param name="bin">Prozess-Reader</param>
        /// <param name="dsKosimProcess">Berechnungsdaten</param>
        /// <param name="simtype">Simulation</param>
        public static void ReadBin(
            ref BinaryReader bin, 
            ref KosimProcess dsKosimProcess, 
            Simulationstyp simtype)
        {
            // The stream holds only the count and the names; the simulation type comes from the
            // caller.
            int intAnzSG = bin.ReadInt32();
            for (int ii = 0; ii < intAnzSG; ii++)
            {
                KosimProcess.StoffgroessenRow rowSG = 
                    dsKosimProcess.Stoffgroessen.NewStoffgroessenRow();
                Stoffgroessen.RowInit(ref rowSG);
                rowSG.Simulationstyp = (int)simtype;
                rowSG.ID = ii + 1;
                rowSG.Bezeichnung = bin.ReadString();
                dsKosimProcess.Stoffgroessen.AddStoffgroessenRow(rowSG);				
            }
        }

        /// <summary>
        /// schreibt Stoffgroessen
        /// </summary>
        /// <param name="bin">Evdania-Writer</param>
        /// <param name="dsKosimProcess">Berechnungsdaten</param>
        /// <param name="simtype">Simulation</param>
        public static void WriteBin(
            ref BINWriter bin, 
            ref KosimProcess dsKosimProcess, 
            Simulationstyp simtype)
        {
            // The record variant written after the record identifier is always 0 here.
            int intVariante = 0;
            string strFilter = "Simulationstyp = '" +
                ((int)simtype).ToString() + "'";
            string strSort = "ID";
            DataView dvSingle = new DataView(
                dsKosimProcess.Stoffgroessen,
                strFilter, strSort, DataViewRowState.CurrentRows);
            int intAnz = dvSingle.Count;
            // No record is written for a type that has no substances.
            if (intAnz > 0)
            {
                // The stream positions at the start and end of the record are stored in
                // BINManager.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                //Datensatzkennung setzen
                bin.Write(1030);
                //Satz : Stoffgrößen
                bin.Write(intVariante);
                bin.Write(intAnz);
                // Names are written in ID order, so ReadBin, which numbers them by position,
                // rebuilds the same IDs.
                foreach (DataRowView drowv in dvSingle)
                {
                    bin.Write((string)drowv["Bezeichnung"]);
                }
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }	
        }
        #endregion

    }
}
