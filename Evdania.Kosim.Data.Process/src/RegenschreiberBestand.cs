/*
 * Moves RegenschreiberBestand rows between a CSV stream, the KosimProcess table of that name, a
 * ProcessWriter table export and a binary record stream. Each row is keyed by Simulationstyp,
 * IDRechenlauf and ID and stores Regenformat and three strings (Stationsname, Dateiname, Pfad)
 * from the stream. Bezeichnung and Beschreibung are always looked up by ID through KosimSystem and
 * are never part of the binary record. GetDSCount applies the same filter as WriteBin and reports
 * how many rows match.
 */
namespace Evdania.Kosim.Data.Process
{
    using System.IO;
    using System.Data;
    using System.Resources;
    using Evdania.IO;

    /// <summary>
    /// Klasse für einen Ergebnisdatensatz vom Typ RSB
    /// </summary>
    public class RegenschreiberBestand : KosimObjekt
    {
        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public RegenschreiberBestand()
        {
        }

        /// <summary>
        /// Initialisieren einer RegenschreiberBestandRow
        /// </summary>
        /// <param name="row">RegenschreiberBestandRow</param>
        private static void RowInit(ref KosimProcess.RegenschreiberBestandRow row)
        {
            // Sets every column to zero or an empty string, so the string casts in WriteBin find a
            // value even where a stream supplied nothing else.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Regenformat = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Stationsname = "";
            row.Dateiname = "";
            row.Pfad = "";
        }

        /// <summary>
        /// Einlesen eines RegenschreiberBestand
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="manager">ProcessManager</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RegenschreiberBestandRow row;
            row = dsKosimProcess.RegenschreiberBestand.NewRegenschreiberBestandRow();
            RowInit(ref row);
            // CSV order is simulation type, run, ID and Regenformat as integers, then the three
            // strings; the two text columns in between come from lookups, not from the stream.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Regenformat = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.Stationsname = csv.ReadString();
            row.Dateiname = csv.ReadString();
            row.Pfad = csv.ReadString();
            dsKosimProcess.RegenschreiberBestand.AddRegenschreiberBestandRow(row);
        }

        /// <summary>
        /// Schreiben eines RegenschreiberBestand
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] rows;
            // Selects the rows of one simulation type across all runs, sorted by IDRechenlauf; the
            // header is written only when at least one row exists.
            rows = dsKosimProcess.RegenschreiberBestand.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf",
                DataViewRowState.CurrentRows);
            bool bFirst = true;
            foreach (KosimProcess.RegenschreiberBestandRow row in rows)
            {
                if (bFirst == true)
                {
                    WriteHeader(ref pw);
                    bFirst = false;
                }
                // The resource label RS_Bestand fills the RS_Typ column, and the remaining nine
                // cells follow the header order.
                pw.Write(ProcessManager.rmStr.GetString("RS_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Regenformat);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.Stationsname);
                pw.Write(row.Dateiname);
                pw.Write(row.Pfad);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben der Kopfzeile eines RegenschreiberBestand
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            // These ten labels must stay in the order of the cells written in Write.
            pw.Write(ProcessManager.rmStr.GetString("RS_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RS_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RS_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Regenformat"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Stationsname"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Dateiname"));
            pw.Write(ProcessManager.rmStr.GetString("RS_Pfad"));
            pw.NextLine();
        }

        /// <summary>
        /// Einlesen RegenschreiberBestand
        /// </summary>
        /// <param name="bin">BINReader</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            // Datensatz einlesen
            KosimProcess.RegenschreiberBestandRow row;
            // The binary record has no simulation type or run, so both come from the parameters;
            // reading starts at ID, after the tag and number that WriteBin puts in front of it.
            row = dsKosimProcess.RegenschreiberBestand.NewRegenschreiberBestandRow();
            RowInit(ref row);
            // Einlesen
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Regenformat = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            // BinaryReader.ReadString reads each string with its length prefix, in the order
            // WriteBin writes them: station name, file name, path.
            row.Stationsname = bin.ReadString();
            row.Dateiname = bin.ReadString();
            row.Pfad = bin.ReadString();
            dsKosimProcess.RegenschreiberBestand.AddRegenschreiberBestandRow(row);
        }

        /// <summary>
        /// Schreiben RegenschreiberBestand
        /// </summary>
        /// <param name="bin">BINWriter</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // iNr stays 0, so every record carries the integer tag 1050 followed by 0 before the
            // ID.
            int iNr = 0;
            string sWhere = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sWhere += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sSortExpr = "ID";
            DataView dvRSB = new DataView(dsKosimProcess.RegenschreiberBestand, sWhere, sSortExpr, DataViewRowState.CurrentRows);
            foreach (DataRowView drRSB in dvRSB)
            {
                // The shared BINManager offsets are overwritten for each record and hold the
                // bounds of the last one after the loop.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(1050);
                bin.Write(iNr);
                bin.Write((int)drRSB["ID"]);
                bin.Write((int)drRSB["Regenformat"]);
                bin.Write((string)drRSB["Stationsname"]);
                bin.Write((string)drRSB["Dateiname"]);
                bin.Write((string)drRSB["Pfad"]);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Die Anzahl der Datensätze
        /// </summary>
        /// <returns>Anzahl</returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            // Counts the rows of the given simulation type and run, which is the number of records
            // WriteBin writes for the same arguments; it returns 0 if none match.
            string sWhere = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sWhere += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView dvRegenschreiberBestand = new DataView(dsKosimProcess.RegenschreiberBestand, sWhere, null, DataViewRowState.CurrentRows);
            return dvRegenschreiberBestand.Count;
        }
    }
}
