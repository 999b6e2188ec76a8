using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse zur Behandlung der Rechenlaufdaten.
    /// </summary>
    public class Rechenlaufdaten : KosimObjekt
    {
        /// <summary>
        /// Konstruktor der Klasse.
        /// </summary>
        public Rechenlaufdaten()
        {
        } // Rechenlaufdaten

        /// <summary>
        /// Schreibt die Default-Werte in das übergebene Rechenlaufdaten-Objekt. 
        /// </summary>
        /// <param name="row">ROW in welches geschrieben werden soll</param> 
        private static void RowInit(ref KosimProcess.RechenlaufdatenRow row)
        {
            // A new ID is drawn for every row created, including rows read from CSV or BIN,
            // because the files carry no run ID.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = (int) Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
            row.Bezeichnung1 = "";
            row.Bezeichnung2 = "";
            row.Bezeichnung3 = "";
            row.TypErgebnisdarstellung = 0;
        } // RowInit

        /// <summary>
        /// Liest Daten für Rechenlaufdaten aus einem CSV-File ein. 
        /// </summary>
        /// <param name="csv">CSV-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param> 
        /// <param name="manager">ProcessManager in welchem die Einlesedaten (True) 
        /// übernommen werden, oder zur Statistik (False)</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Row für die Rechenvorschrift
            KosimProcess.RechenlaufdatenRow newRow = dsKosimProcess.Rechenlaufdaten.NewRechenlaufdatenRow();
            // Any field the file does not supply keeps the defaults set here.
            RowInit(ref newRow);

            // Simulationstyp:
            newRow.Simulationstyp = csv.ReadInt32();
            // Bezeichnung1:
            newRow.Bezeichnung1 = csv.ReadString();
            // Bezeichnung2:
            newRow.Bezeichnung2 = csv.ReadString();
            // Bezeichnung3:
            newRow.Bezeichnung3 = csv.ReadString();
            // Typ_Ergebnisdarstellung
            newRow.TypErgebnisdarstellung = csv.ReadInt32();

            // Row einfügen
            dsKosimProcess.Rechenlaufdaten.AddRechenlaufdatenRow(newRow);
        } // Read

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager,
            bool withHeader)
        {
        } // Write

        private static void WriteHeader(ref CSVWriter csv)
        {
        } // WriteHeader

        /// <summary>
        /// Liest Daten für Rechenlaufdatenaus einem BIN-File ein. 
        /// </summary>
        /// <param name="bin">BIN-FIle aus dem gelesen werden soll.</param>
        /// <param name="dsKosimProcess">DataSet, welches noch auf
        /// die Datenbank gefüllt werden soll.</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            // Row für den Rechnenlauf
            KosimProcess.RechenlaufdatenRow newRow = dsKosimProcess.Rechenlaufdaten.NewRechenlaufdatenRow();
            // Defaults first, so the row is complete before it is added.
            RowInit(ref newRow);

            // Simulationstyp:
            newRow.Simulationstyp = (int) simtype;
            // Bezeichnung1:
            newRow.Bezeichnung1 = bin.ReadString();
            // Bezeichnung2:
            newRow.Bezeichnung2 = bin.ReadString();
            // Bezeichnung3:
            newRow.Bezeichnung3 = bin.ReadString();
            // TypErgebnisdarstellung:
            newRow.TypErgebnisdarstellung = bin.ReadInt32();

            // Row einfügen
            dsKosimProcess.Rechenlaufdaten.AddRechenlaufdatenRow(newRow);
        } // ReadBin

        /// <summary>
        /// Schreibt Rechenlaufdaten in das BIN-File. 
        /// </summary>
        /// <param name="bin">BIN-Datei in die geschrieben werden soll.</param>
        /// <param name="dsKosimProcess">Dataset der gepflegt werden soll.</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            // Written as the second int of the record.
            int nSatzart = 0; // Rechenlaufdaten

            foreach (KosimProcess.RechenlaufdatenRow iter in dsKosimProcess.Rechenlaufdaten.Rows)
            {
                // Die Rechenlaufdatenzeile wird geschrieben wenn der Simulationstyp der aktuelle in simtype ist 
                if (iter.Simulationstyp == (int) simtype)
                {
                    // Record layout: int code, int Satzart, three strings, then int
                    // TypErgebnisdarstellung. The record length varies with the string lengths.
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                    // Satzart
                    bin.Write(1062);
                    // Datensatzart
                    bin.Write(nSatzart);

                    // The ID is not written; ReadBin assigns a fresh one through RowInit.
                    bin.Write(iter.Bezeichnung1);
                    bin.Write(iter.Bezeichnung2);
                    bin.Write(iter.Bezeichnung3);
                    bin.Write(iter.TypErgebnisdarstellung);
                    BINManager.EndeDatensatz = (int) bin.BaseStream.Position;
                } // if iter
            } // foreach iter
        } // WriteBin

        //! setzt den Namen der Import-Datei für die Konverter,
        /// da in der PumpenCSV Datei kein Dateiname enthalten ist.
        /// <param name="filename">Der neue Dateiname</param> 
        internal static void SetFileName(string filename, KosimProcess dsKosimProcess)
        {
            // This overwrites Bezeichnung3 in every run row of every simulation type, including
            // text read from the file.
            foreach (KosimProcess.RechenlaufdatenRow iter in dsKosimProcess.Rechenlaufdaten.Rows)
            {
                iter.Bezeichnung3 = filename;
            } // foreach iter
        } // SetFileName
    } // Rechenlaufdaten
} // Namensraum Kosim.Data.Process
