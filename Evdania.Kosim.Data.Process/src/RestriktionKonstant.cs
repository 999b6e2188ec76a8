using System;
using System.IO;

using System.Data;

namespace Evdania.Kosim.Data.Process
{
    #region Class RestriktionKonstant
    /// <summary>
    /// Ein Objekt der Klasse RestriktionKonstant repräsentiert das Objekt RestriktionKonstant  
    /// </summary>
    public class RestriktionKonstant : KosimObjekt
    {
        /// <summary>
        /// Art einer Restriktion der Optimierung (Spalte TypRestriktion)
        /// </summary>
        public enum TypRestriktion
        {
            Entlastungsmenge = 0,
            Entlastungsfracht = 1
        }

        #region Methods

        #region Statische Methoden

        /// <summary>
        /// Initialisiert eine Zeile vom Typ KosimProcess.RestriktionKonstantRow
        /// </summary>
        /// <param name="row">die zu initialisierende Zeile</param>
        private static void RowInit(ref KosimProcess.RestriktionKonstantRow row)
        {
            // ID is set to 0 rather than drawn from ProcessManager.GetFreeID, because Read and
            // ReadBin always overwrite it with the stored ID.
            row.Simulationstyp = 0;
            row.Zielgroesse = false;
            row.ID = 0;
            row.Typ = 0;
            row.IDObjekt = 0;
            row.IDExternObjekt = 0;
            row.Restriktion = 0;
            row.Attribut = "";
            row.IndexStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.Trend = 0;
            row.TypRestriktion = 0;
            row.Einheit = "";
            row.Bezeichnung = "";
            row.TypBW = 0;
            row.TypBWAsString = "";
        }

        /// <summary>
        /// Liest ein Element vom Typ RestriktionKonstant aus der csv-Datei
        /// </summary>
        public static void Read(ref Evdania.IO.CSVReader csv,
            ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RestriktionKonstantRow row = dsKosimProcess.RestriktionKonstant.NewRestriktionKonstantRow();
            RowInit(ref row);
            // The field order here must match the CSV column order exactly, because every Read
            // call consumes the next field.
            row.Simulationstyp = csv.ReadInt32();
            row.Zielgroesse = csv.ReadBoolean();
            row.ID = csv.ReadInt32();
            row.Typ = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();
            row.IDExternObjekt = csv.ReadInt32();
            row.Restriktion = csv.ReadSingle();
            row.Attribut = csv.ReadString();
            row.IndexStoffgroesse = csv.ReadInt32();
            row.Stoffgroesse = csv.ReadString();
          
            row.Trend = csv.ReadInt32();
            row.TypRestriktion = csv.ReadInt32();
            row.Einheit = csv.ReadString();
            row.Bezeichnung = csv.ReadString();
            row.TypBW = csv.ReadInt32();
            // TypBWAsString is filled only for positive TypBW values. Otherwise it keeps "".
            // Enum.GetName returns null for a value that Objekttyp does not define.
            if (row.TypBW > 0)
            {
                row.TypBWAsString =
                    Enum.GetName(typeof(Objekttyp), row.TypBW);
            }
            
            dsKosimProcess.RestriktionKonstant.AddRestriktionKonstantRow(row);
        }

        /// <summary>
        /// Schreibt ein Item vom Typ RestriktionKonstant in die csv-Datei
        /// </summary>
        public static void Write(ref Evdania.IO.CSVWriter csv,
            ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt einen Kopf für CSV Dateien
        /// </summary>
        /// <param name="csv"></param>
        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        {
        }

        /// <summary>
        /// Liest ein Element vom Typ RestriktionKonstant aus der bin-Datei
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin,
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            KosimProcess.RestriktionKonstantRow row = dsKosimProcess.RestriktionKonstant.NewRestriktionKonstantRow();
            RowInit(ref row);
            // The binary record holds no Simulationstyp. The caller supplies it, and it must be
            // the type the data was written under.
            row.Simulationstyp = (int)simtype;

            // The read order must mirror WriteBin, from Zielgroesse to TypBW. The record ID and
            // position that WriteBin puts first are not read here.
            row.Zielgroesse = bin.ReadBoolean();
            row.ID = bin.ReadInt32();
            row.Typ = bin.ReadInt32();
            row.IDObjekt = bin.ReadInt32();
            row.IDExternObjekt = bin.ReadInt32();
            row.Restriktion = bin.ReadSingle();
            // BinaryReader.ReadString expects a length prefix, which BinaryWriter.Write(string)
            // produces.
            row.Attribut = bin.ReadString();
            row.IndexStoffgroesse = bin.ReadInt32();
            row.Stoffgroesse = bin.ReadString();
            row.Trend = bin.ReadInt32();
            row.TypRestriktion = bin.ReadInt32();
            row.Einheit = bin.ReadString();
            row.Bezeichnung = bin.ReadString();
            row.TypBW = bin.ReadInt32();
            if (row.TypBW > 0)
            {
                row.TypBWAsString =
                    Enum.GetName(typeof(Objekttyp), row.TypBW);
            }

            dsKosimProcess.RestriktionKonstant.AddRestriktionKonstantRow(row);
        }

        /// <summary>
        /// Schreibt ein Item vom Typ RestriktionKonstant in die bin-Datei
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin,
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            // Writes every restriction of the simulation type as one record each, sorted by ID.
            // Each record starts with the record ID 3202 and a position value.
            int iPos = 0;
            string filter = "Simulationstyp = '" + ((int)simtype) + "'";
            string sortiert = "ID";
            foreach (KosimProcess.RestriktionKonstantRow row in
                (KosimProcess.RestriktionKonstantRow[])dsKosimProcess.RestriktionKonstant.Select(
                    filter, sortiert, DataViewRowState.CurrentRows))
            {
                // Start and end offsets are stored in BINManager for every record. After the loop,
                // they describe the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // The record ID must stay an int, so that Write writes four bytes.
                bin.Write(3202); // ID Datensatz 
                bin.Write(iPos);
                bin.Write(row.Zielgroesse);
                bin.Write(row.ID);
                bin.Write(row.Typ);
                bin.Write(row.IDObjekt);
                bin.Write(row.IDExternObjekt);
                bin.Write(row.Restriktion);
                // Attribut, Stoffgroesse, Einheit and Bezeichnung are written with a length
                // prefix. ReadBin reads them back in the same order.
                bin.Write(row.Attribut);                
                bin.Write(row.IndexStoffgroesse);
                bin.Write(row.Stoffgroesse);
                bin.Write(row.Trend);
                bin.Write(row.TypRestriktion);
                bin.Write(row.Einheit);
                bin.Write(row.Bezeichnung);
                bin.Write(row.TypBW);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// den Trend für eine bestimmte Simulation ausgeben
        /// </summary>
        /// <param name="dsKosimProcess">DataSet mit Prozessdaten</param>
        /// <param name="sSimtype">von welchem Simulationstyp den Trend ausgeben?</param>
        /// <returns>Trend der ersten Restriktion des Simulationstyps, sonst 0</returns>
        public static int GetTrend(
            ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            string filter = "(Simulationstyp = '"
                + (int)sSimtype + "')";

            System.Data.DataRow[] RestriktionKonstantRows =
                dsKosimProcess.RestriktionKonstant.Select(filter);
            
            // The loop returns on its first pass, so only the first matching row counts. Without a
            // row for the type, the result is 0.
            for (int i = 0; i < RestriktionKonstantRows.Length; i++)
            {
                return ((KosimProcess.RestriktionKonstantRow)RestriktionKonstantRows[i]).Trend;
            }

            return 0;
        }

        /// <summary>
        /// Gibt die Zeile mit den RestriktionKonstant-Einstellungen für den Simulationstyp zurück
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <returns></returns>
        internal static KosimProcess.RestriktionKonstantRow GetRow(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";

            System.Data.DataRow[] RestriktionKonstantRows =
                dsKosimProcess.RestriktionKonstant.Select(filter);

            // Returns the first row of the type, or null if there is none. The order of rows from
            // Select without a sort is not fixed.
            for (int i = 0; i < RestriktionKonstantRows.Length; i++)
            {
                return (KosimProcess.RestriktionKonstantRow)
                    RestriktionKonstantRows[i];
            }

            return null;
        }

        /// <summary>
        /// Ausgabe der Zielgröße (Attribut der ersten Restriktion des Simulationstyps)
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype">Simulationstyp</param>
        /// <returns></returns>
        internal static string GetZielgroesse(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";

            System.Data.DataRow[] RestriktionKonstantRows =
                dsKosimProcess.RestriktionKonstant.Select(filter);
            
            // The first row's Attribut is taken as the target value. With no rows, the result is
            // "".
            for (int i = 0; i < RestriktionKonstantRows.Length; i++)
            {
                return ((KosimProcess.RestriktionKonstantRow)
                    RestriktionKonstantRows[i]).Attribut;
            }
            return "";
        }

        /// <summary>
        /// Ausgabe der Einheit der Zielgröße
        /// </summary>
        /// <param name="simtype"></param>
        /// <returns></returns>
        internal static string GetZielgroesseEinheit(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";

            System.Data.DataRow[] RKRows =
                dsKosimProcess.RestriktionKonstant.Select(filter);

            // Returns the unit of the first row whose Attribut is one of the three known names.
            // Any other Attribut gives "".
            foreach (KosimProcess.RestriktionKonstantRow rk in RKRows) {
                if (rk.Attribut == "Entlastungsfracht") {
                    return "[kg]";
                } else if (rk.Attribut == "Entlastungsmenge") {
                    return "[m³/a]";
                } else if (rk.Attribut == "Beckenvolumen") {
                    return "[m³]";
                }
            }
            
            return "";
        }

        /// <summary>
        /// Ermittlung der Anzahl der Restriktionen für einen Simulationstyp
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <returns></returns>
        internal static int GetAnzahl(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";
            
            DataRow[] rows = 
                dsKosimProcess.RestriktionKonstant.Select(filter);

            // Returns the number of rows for the type, or 0 if there are none.
            if (rows != null)
                return rows.Length;

            return 0;
        }

        /// <summary>
        /// Gibt die Zeile mit den RestriktionKonstant-Einstellungen für den Simulationstyp und Global zurück
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <returns></returns>
        internal static KosimProcess.RestriktionKonstantRow GetRowGlobal(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";

            System.Data.DataRow[] RKs =
                dsKosimProcess.RestriktionKonstant.Select(filter);

            // Same filter and result as GetRow: the first row of the type, or null.
            for (int i = 0; i < RKs.Length; i++)
            {
                return (KosimProcess.RestriktionKonstantRow)
                    RKs[i];
            }
            
            return null;
        }

        /// <summary>
        /// Gibt den ersten Datensatz für den übergebenen Simulationstyp zurück
        /// </summary>
        /// <param name="simtype">Simulationstyp</param>
        /// <returns>Gibt den Datensatz als KosimProcess.RestriktionKonstantRow zurück</returns>
        internal static KosimProcess.RestriktionKonstantRow GetRowLokal(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";

            System.Data.DataRow[] RKs =
                dsKosimProcess.RestriktionKonstant.Select(filter);
            
            // Same filter and result as GetRow: the first row of the type, or null.
            for (int i = 0; i < RKs.Length; i++)
            {
                return (KosimProcess.RestriktionKonstantRow)
                    RKs[i];
            }
            return null;
        }

        /// <summary>
        /// Gibt die Datensätze des Simulationstyps zurück, die keine Zielgröße sind
        /// </summary>
        /// <returns></returns>
        internal static DataRow[] GetRowsLokal(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            string filter = "(Simulationstyp = '"
                + ((int)simtype) + "')";
            // Target-value rows are left out. The result array is empty, not null, when no row
            // matches.
            filter += " AND (Zielgroesse = false)";

            return dsKosimProcess.RestriktionKonstant.Select(filter);
        }
        #endregion Statische Methoden
        #endregion Methods 
    } // end of RestriktionKonstant
    #endregion
} // end of namespace Evdania.KOSIM.Data.Process
