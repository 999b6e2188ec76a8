using System.Linq;
using System.Data;
using System.IO;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse zur Behandlung der Pump-MJW-Prozessdaten.
    /// </summary>
    public class PumpeProzessMJW : KosimObjekt
    {
        /// <summary>
        /// Konstruktor der Klasse.
        /// </summary>
        public PumpeProzessMJW()
        {
        } // PumpeProzessMJW

        /// <summary>
        /// Schreibt die Default-Werte in das übergebene PumpeProzessMJWRow-Objekt. 
        /// </summary>
        /// <param name="row">ROW in welches geschrieben werden soll</param> 
        private static void RowInit(ref KosimProcess.PumpeProzessMJWRow row)
        {
            // Every column gets a value before the row is added, so the typed accessors never meet
            // DBNull; fields not read later keep these defaults.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.VQzu = 0;
            row.VQab = 0;
            row.VolFehler = 0;
            row.Betriebsstunden = 0;
        } // RowInit

        /// <summary>
        /// Schreibt die Default-Werte in das übergebene PumpeProzessSGMJWRow-Objekt. 
        /// </summary>
        /// <param name="row">ROW in welches geschrieben werden soll</param> 
        private static void RowInitSG(ref KosimProcess.PumpeProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.SFab = 0;
            row.SFFehler = 0;
        } // RowInitSG

        /// <summary>
        /// Liest Daten für Pump-MJW-Objekte aus einem CSV-File ein. 
        /// </summary>
        /// <param name="csv">CSV-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param> 
        /// <param name="manager">ProcessManager in welchem die Einlesedaten (True) 
        /// übernommen werden, oder zur Statistik (False)</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is only detached here; it joins the table at AddPumpeProzessMJWRow, after
            // all fields are set.
            KosimProcess.PumpeProzessMJWRow newRow = dsKosimProcess.PumpeProzessMJW.NewPumpeProzessMJWRow();
            RowInit(ref newRow);
            // Simulationstyp:
            newRow.Simulationstyp = csv.ReadInt32();
            // IDRechenlauf:
            newRow.IDRechenlauf = csv.ReadInt32();
            // ID:
            newRow.ID = csv.ReadInt32();
            //Bezeichnung:
            newRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
            // VQzu
            newRow.VQzu = csv.ReadSingle();
            // VQab
            newRow.VQab = csv.ReadSingle();
            // VolFehler
            newRow.VolFehler = csv.ReadSingle();
            // Betriebsstunden
            newRow.Betriebsstunden = csv.ReadSingle();

            // Row einfügen
            dsKosimProcess.PumpeProzessMJW.AddPumpeProzessMJWRow(newRow);
        } // Read

        /// <summary>
        /// Liest Daten für Pump-MJW-SG-Objekte aus einem CSV-File ein. 
        /// </summary>
        /// <param name="csv">CSV-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param> 
        /// <param name="manager">ProcessManager in welchem die Einlesedaten (True) 
        /// übernommen werden, oder zur Statistik (False)</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // These four header values are read once and shared by every substance row of the
            // line. anzahlSG comes from the file itself.
            int iSimtyp = csv.ReadInt32();
            int iRlNr = csv.ReadInt32();
            int iId = csv.ReadInt32();
            int anzahlSG = csv.ReadInt32();

            // The index is 1-based and is passed to Stoffgroessen.GetID as the substance position.
            // Each pass consumes three values. A count of zero or less adds no rows.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.PumpeProzessSGMJWRow newRow = dsKosimProcess.PumpeProzessSGMJW.NewPumpeProzessSGMJWRow();
                RowInitSG(ref newRow);

                newRow.Simulationstyp = iSimtyp;
                newRow.IDRechenlauf = iRlNr;
                newRow.ID = iId;
                // The substance ID and name come from the dataset, so the file's substance order
                // must match the dataset's numbering for this Simulationstyp.
                newRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
                newRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);
                // SFzu
                newRow.SFzu = csv.ReadSingle();
                // SFab
                newRow.SFab = csv.ReadSingle();
                // SFFehler
                newRow.SFFehler = csv.ReadSingle();

                dsKosimProcess.PumpeProzessSGMJW.AddPumpeProzessSGMJWRow(newRow);
            } // for i
        } // ReadSG

        /// <summary>
        /// Schreibt Pump-MJW-Objekte in das CSV-File. 
        /// </summary>
        /// <param name="dsKosimProcess">Dataset der gepflegt werden soll.</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only rows of the requested Simulationstyp, sorted by IDRechenlauf.
            var arTmp = dsKosimProcess.PumpeProzessMJW.Select("(Simulationstyp = '" + ((int) simtype) + "')",
                "IDRechenlauf", DataViewRowState.CurrentRows);

            // The header appears at most once, and only if at least one row matches. An empty
            // selection writes nothing.
            bool bHeader = true;
            foreach (KosimProcess.PumpeProzessMJWRow iter in arTmp)
            {
                if (bHeader)
                {   // Header nur schreiben wenn Daten vorhanden sind
                    // The header width comes from the dataset's substance count, while data lines
                    // get one block per stored substance row. If these differ, columns shift. For
                    // example, 3 substances give 9 + 18 = 27 columns.
                    int iSgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

                    WriteHeader(ref pw, iSgAnzahl);
                    bHeader = false;
                } // if bHeader
                
                // Typ
                pw.Write(ProcessManager.rmStr.GetString("Pumpe_MJW"));
                // Simulationstyp
                pw.Write(iter.Simulationstyp);
                // IDRechenlauf
                pw.Write(iter.IDRechenlauf);
                // ID
                pw.Write(iter.ID);
                // Bezeichnung
                pw.Write(iter.Bezeichnung);
                // VQzu
                pw.Write(iter.VQzu);
                // VQab
                pw.Write(iter.VQab);
                // VolFehler
                pw.Write(iter.VolFehler);
                // Betriebsstunden
                pw.Write(iter.Betriebsstunden);
                // Stoffgroessen
                WriteSG(ref dsKosimProcess, simtype, ref pw, iter.ID, iter.IDRechenlauf);

                pw.NextLine();
            } // foreach iter
        } // Write

        /// <summary>
        /// Schreibt Header in das CSV-File. 
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // The order of these headings must match the value order in Write.
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_VolFehler"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_Betriebsstunden"));

            // One six-column block per substance, matching WriteSG.
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);
            
            pw.NextLine();
        } // WriteHeader

        /// <summary>
        /// Schreibt Pump-MJW-SG-Objekte in das CSV-File. 
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id,
            int rl)
        {
            // Values are compared as quoted strings in the DataTable filter syntax. All three keys
            // are needed to separate runs and simulation types.
            string strSel = "(IDRechenlauf = '" + rl + "')";
            strSel += " AND (ID = '" + id + "')";
            strSel += " AND (Simulationstyp = '" + ((int) simtype) + "')";
            // All selected rows share the same ID, so the sort key does not order the substances
            // among themselves.
            foreach (
                KosimProcess.PumpeProzessSGMJWRow iter in
                    dsKosimProcess.PumpeProzessSGMJW.Select(strSel, "ID", DataViewRowState.CurrentRows))
            {
                pw.Write(iter.ID);
                pw.Write(iter.IDStoffgroesse);
                pw.Write(iter.Stoffgroesse);
                pw.Write(iter.SFzu);
                pw.Write(iter.SFab);
                pw.Write(iter.SFFehler);
            } // foreach iter
        } // WriteSG

        /// <summary>
        /// Schreibt Header des SG-Knotens in das CSV-File. 
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeMJW_SFFehler"));
        } // WriteHeaderSG

        /// <summary>
        /// Liest Daten für Pump-MJW-Objekte aus einem BIN-File ein. 
        /// </summary>
        /// <param name="bin">BIN-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG,
            int rechenlaufnr, Simulationstyp simtype)
        {
            // Simulation type and run number come from the caller, not the stream.
            KosimProcess.PumpeProzessMJWRow newRow = dsKosimProcess.PumpeProzessMJW.NewPumpeProzessMJWRow();
            RowInit(ref newRow);
            
            // Simulationstyp:
            newRow.Simulationstyp = (int) simtype;
            // IDRechenlauf:
            newRow.IDRechenlauf = rechenlaufnr;
            // ID:
            newRow.ID = bin.ReadInt32();
            //Bezeichnung:
            newRow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
            // VQzu
            newRow.VQzu = bin.ReadSingle();
            // VQab
            newRow.VQab = bin.ReadSingle();
            // VolFehler
            newRow.VolFehler = bin.ReadSingle();
            // Betriebsstunden
            newRow.Betriebsstunden = bin.ReadSingle();

            // Row einfügen
            dsKosimProcess.PumpeProzessMJW.AddPumpeProzessMJWRow(newRow);

            // The substance triples follow directly, with no count in the stream, so anzahlSG must
            // equal the number written.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, newRow.ID, newRow.Simulationstyp);
        } // ReadBin

        /// <summary>
        /// Liest Daten für Pump-MJW-SG-Objekte aus einem BIN-File ein. 
        /// </summary>
        /// <param name="bin">BIN-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG,
            int rechenlaufnr, int id, int iSimtyp)
        {
            // 1-based substance index, as in ReadSG. Each pass reads 12 bytes.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.PumpeProzessSGMJWRow newRow = dsKosimProcess.PumpeProzessSGMJW.NewPumpeProzessSGMJWRow();
                RowInitSG(ref newRow);

                newRow.Simulationstyp = iSimtyp;
                newRow.IDRechenlauf = rechenlaufnr;
                newRow.ID = id;
                newRow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
                newRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);
                // SFzu
                newRow.SFzu = bin.ReadSingle();
                // SFab
                newRow.SFab = bin.ReadSingle();
                // SFFehler
                newRow.SFFehler = bin.ReadSingle();

                dsKosimProcess.PumpeProzessSGMJW.AddPumpeProzessSGMJWRow(newRow);
            } // for i
        } // ReadBinSG

        /// <summary>
        /// Schreibt Pump-MJW-Objekte in das BIN-File. 
        /// </summary>
        /// <param name="bin">BIN-Datei in die geschrieben werden soll.</param>
        /// <param name="dsKosimProcess">Dataset der gepflegt werden soll.</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            var nSatzart = 0; // MJW

            var strSel = "(Simulationstyp = '" + ((int)simtype) + "')";
            strSel += " AND (IDRechenlauf = '" + rl + "')";
            // One simulation type and one run, sorted by ID, which sets the record order in the
            // file.
            var view = new DataView(dsKosimProcess.PumpeProzessMJW, strSel, "ID", DataViewRowState.CurrentRows);

            foreach (DataRowView iter in view)
            {
                // Offsets are kept in static BINManager fields, cast to int.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // CodeLFZ
                bin.Write(3036);
                // Satzart
                bin.Write(nSatzart);
                // ID
                bin.Write((int) iter["ID"]);
                // VQzu
                bin.Write((float) iter["VQzu"]);
                // VQab
                bin.Write((float) iter["VQab"]);
                // VolFehler
                bin.Write((float) iter["VolFehler"]);
                // Betriebsstunden
                bin.Write((float) iter["Betriebsstunden"]);

                // Substances are part of the record, so EndeDatensatz is taken after them.
                WriteBinSG(ref bin, ref dsKosimProcess, (int) iter["IDRechenlauf"], (int) iter["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            } // foreach iter
        } // WriteBin

        /// <summary>
        /// Schreibt Pump-MJW-SG-Objekte in das BIN-File. 
        /// </summary>
        /// <param name="bin">BIN-Datei in die geschrieben werden soll.</param>
        /// <param name="dsKosimProcess">Dataset der gepflegt werden soll.</param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id,
            Simulationstyp simtype)
        {
            // No count is written; the reader's anzahlSG must match.
            var strSel = "(IDRechenlauf = '" + idRechenlauf + "')";
            strSel += " AND (ID = '" + id + "')";
            strSel += " AND (Simulationstyp = '" + ((int)simtype) + "')";
            var view = new DataView(dsKosimProcess.PumpeProzessSGMJW, strSel, "ID", DataViewRowState.CurrentRows);

            foreach (DataRowView iter in view)
            {
                // SFzu
                bin.Write((float) iter["SFzu"]);
                // SFab
                bin.Write((float) iter["SFab"]);
                // SFFehler
                bin.Write((float) iter["SFFehler"]);
            } // foreach iter
        } // WriteBinSG
    } // PumpeProzessMJW
} // Namensraum Kosim.Data.Process
