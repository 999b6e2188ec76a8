/*
 * Builds the rain-weather balance of a calculation run and writes it out as text. Calculate reads
 * the areas of one simulation type and run, sums their sizes by surface kind into a
 * RegenwetterBilanz row, and then fills that row twice, for LFZ and then for MJW, through
 * CalculateProzess. Each pass sums the runoff volumes of the process table, adds the row, and
 * hands it to CalculateSG, which adds one RegenwetterBilanzSG row per substance index with summed
 * loads, loads per area and concentrations. Areas whose Gebiet counts as NFW are booked to
 * separate NFW columns. Write later selects these rows by simulation type and puts each balance
 * row on one line with its substance blocks appended, after a header written once.
 */
using System.Data;
using System.Text;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Ein Objekt der Klasse RegenwetterBilanz repräsentiert das Objekt RegenwetterBilanz der Benutzeroberfläche  
    /// </summary>
    public class RegenwetterBilanz : KosimObjekt
    {

        #region Methods

        #region Statische Methoden

        /// <summary>
        /// Initialisiert eine Zeile vom Typ KosimProcess.RegenwetterBilanzRow
        /// </summary>
        /// <param name="row">die zu initialisierende Zeile</param>
        private static void RowInit(ref KosimProcess.RegenwetterBilanzRow row)
        {
            // Takes a fresh ID from ProcessManager and zeroes every numeric field. Calculate and
            // CalculateProzess add to these fields with +=, so they must start at zero.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.FlaecheBef = 0;
            row.FlaecheTeilbef = 0;
            row.FlaecheUnbef = 0;
            row.FlaecheNat = 0;
            row.FlaecheNFW = 0;
            row.FlaecheGes = 0;
            row.VQRbefestigt = 0;
            row.VQRteilbefestigt = 0;
            row.VQRunbefestigt = 0;
            row.VQRnatuerlich = 0;
            row.NFW = 0;
            row.VQRgesamt = 0;
        }

        /// <summary>
        /// Initialisiert die Spalten der RegenwetterBilanzSGRow
        /// </summary>
        /// <param name="row"></param>
        private static void RowInitSG(ref KosimProcess.RegenwetterBilanzSGRow row)
        {
            // Zeroing matters here for two reasons. CalculateSG adds loads to the SF fields, and
            // any specific or CR value whose divisor turns out to be zero is never assigned, so it
            // keeps this 0.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFRbefestigt = 0;
            row.SFRteilbefestigt = 0;
            row.SFRunbefestigt = 0;
            row.SFRnatuerlich = 0;
            row.SFNFW = 0;
            row.SFRgesamt = 0;
            row.SFRSbefestigt = 0;
            row.SFRSteilbefestigt = 0;
            row.SFRSunbefestigt = 0;
            row.SFRSnatuerlich = 0;
            row.SFS_NFW = 0;
            row.SFRSgesamt = 0;
            row.CRbefestigt = 0;
            row.CRteilbefestigt = 0;
            row.CRunbefestigt = 0;
            row.CRnatuerlich = 0;
            row.CNFW = 0;
            row.CRgesamt = 0;            
        }

        /// <summary>
        /// Schreibt die RW-Bilanzen des Simulationstyps mit Kopfzeile in den ProcessWriter
        /// </summary>
        /// <param name="dsKosimProcess">das Set mit den aktuellen Werten der RW-Bilanzen</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Filterung der zu exportierenden Datensätze
            string filter = "(Simulationstyp = '" + ((int)simtype) + "')";

            // Sortierung der zu exportierenden Datensätze
            string sortierung = "IDRechenlauf";

            // Takes the current rows of the simulation type in ascending IDRechenlauf order. The
            // LFZ and MJW rows of one run share the same IDRechenlauf, so the sort does not fix
            // their order relative to each other.
            KosimProcess.RegenwetterBilanzRow[] rws =
                (KosimProcess.RegenwetterBilanzRow[])
                dsKosimProcess.RegenwetterBilanz.Select(filter, sortierung, DataViewRowState.CurrentRows);

            // The header is written lazily, before the first row only. An empty selection
            // therefore writes nothing at all, not even the header line.
            bool bFirstRow = true;
            foreach (KosimProcess.RegenwetterBilanzRow rw in rws)
            {
                if (bFirstRow)
                {
                    // The header gets one substance block per substance counted for the simulation
                    // type. This only lines up if WriteSG writes the same number of blocks on
                    // every data line.
                    int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iSGAnzahl);
                    bFirstRow = false;
                }
                // The first column is the localized record tag, which matches the "RWBilanz_Typ"
                // header column. The 15 values after it follow the header order in WriteHeader.
                pw.Write(ProcessManager.rmStr.GetString("RW_Bilanz"));
                pw.Write(rw.Simulationstyp);
                pw.Write(rw.IDRechenlauf);
                pw.Write(rw.Prozesstyp);
                pw.Write(rw.FlaecheBef);
                pw.Write(rw.FlaecheTeilbef);
                pw.Write(rw.FlaecheUnbef);
                pw.Write(rw.FlaecheNat);
                pw.Write(rw.FlaecheNFW);
                pw.Write(rw.FlaecheGes);
                pw.Write(rw.VQRbefestigt);
                pw.Write(rw.VQRteilbefestigt);
                pw.Write(rw.VQRunbefestigt);
                pw.Write(rw.VQRnatuerlich);
                pw.Write(rw.NFW);
                pw.Write(rw.VQRgesamt);
                // Appends the substance blocks of the same run and process type to this line.
                // NextLine afterwards closes the line.
                WriteSG(ref dsKosimProcess, simtype, ref pw, rw.IDRechenlauf, rw.Prozesstyp);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreibt im RW-Bilanz Format die Kopfzeile einer KOSIM-Tabelle
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Columns are positional, so these 16 labels must stay in the same order as the values
            // written per row in Write.
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_Prozesstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheBef"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheTeilbef"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheUnbef"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheNat"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheNFW"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_FlaecheGes"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_VQRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_VQRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_VQRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_VQRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_NFW"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_VQRgesamt"));
            // Adds a 20-column substance header per substance. For example, 3 substances give 16 +
            // 3 × 20 = 76 header columns.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// die Stoffgröße spaltenweise an gegebener Stelle
        /// </summary>
        /// <param name="dsKosimProcess">DataSet mit datenstruktur der RWBilanzen</param>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="rl">Rechenlauf Aktuell</param>
        /// <param name="prozesstyp">Prozesstyp</param>
        public static void WriteSG(
            ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // Matches the substance rows that belong to exactly one balance row: same run, same
            // process type and same simulation type.
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (Prozesstyp = '" + prozesstyp + "')";
            filter += " AND (Simulationstyp = '" + ((int) simtype) + "')";

            // Sorted by IDStoffgroesse, so the blocks come out in the same order 1..n in which
            // CalculateSG created them. This method writes no line end; the caller does that.
            KosimProcess.RegenwetterBilanzSGRow[] rws =
                (KosimProcess.RegenwetterBilanzSGRow[])
                dsKosimProcess.RegenwetterBilanzSG.Select(filter, "IDStoffgroesse", DataViewRowState.CurrentRows);
            foreach (KosimProcess.RegenwetterBilanzSGRow rw in rws)
            {
                // Each substance row writes 20 values, in the order of WriteHeaderSG. The order is
                // raw loads, then loads per area, then concentrations, each given for fixed,
                // partly fixed, unfixed, natural, NFW and total.
                pw.Write(rw.IDStoffgroesse);
                pw.Write(rw.Stoffgroesse);
                pw.Write(rw.SFRbefestigt);
                pw.Write(rw.SFRteilbefestigt);
                pw.Write(rw.SFRunbefestigt);
                pw.Write(rw.SFRnatuerlich);
                pw.Write(rw.SFNFW);
                pw.Write(rw.SFRgesamt);
                pw.Write(rw.SFRSbefestigt);
                pw.Write(rw.SFRSteilbefestigt);
                pw.Write(rw.SFRSunbefestigt);
                pw.Write(rw.SFRSnatuerlich);
                pw.Write(rw.SFS_NFW);
                pw.Write(rw.SFRSgesamt);
                pw.Write(rw.CRbefestigt);
                pw.Write(rw.CRteilbefestigt);
                pw.Write(rw.CRunbefestigt);
                pw.Write(rw.CRnatuerlich);
                pw.Write(rw.CNFW);
                pw.Write(rw.CRgesamt);
            } //Write each Row
        }

        /// <summary>
        /// Kopf wird an gegebener Stelle erstellt
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // These labels must stay in the same order as the 20 values written per substance row
            // in WriteSG.
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFNFW"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRSbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRSteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRSunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRSnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFS_NFW"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_SFRSgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CNFW"));
            pw.Write(ProcessManager.rmStr.GetString("RWBilanz_CRgesamt"));
        }

        /// <summary>
        /// Berechnet alle RWBilanzen
        /// </summary>
        internal static void Calculate(
            ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            bool bNFW = false;

            // Selects the areas of one simulation type and one calculation run.
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + idRL + "')";

            // The whole balance is computed only when this ProcessManager flag is set. Without it,
            // no RegenwetterBilanz or RegenwetterBilanzSG rows are produced for the run.
            if (ProcessManager.bPerformancekritischeBilanzgroessen)
            {
                // alle Flächen eines Rechenlaufes abfragen
                System.Data.DataRow[] flaechen = dsKosimProcess.FlaecheBestand.Select(filter);

                // A run without areas gets no balance rows and no substance rows.
                if (flaechen.Length == 0)
                    return;

                // RW-Bilanz erzeugen (mit Summenwerten der Flächen)
                KosimProcess.RegenwetterBilanzRow rowB = dsKosimProcess.RegenwetterBilanz.NewRegenwetterBilanzRow();
                // The new row gets its own ID and zeroed sums before the area sizes are added to
                // it.
                RowInit(ref rowB);
                rowB.Simulationstyp = (int)simtype;
                rowB.IDRechenlauf = idRL;

                // Each area is classified in one of two ways. If its Gebiet (IDGebiet > 0) is NFW,
                // its size goes to FlaecheNFW whatever its kind. Otherwise it goes to the column
                // of its kind, and kinds other than the four listed are not counted at all.
                foreach (KosimProcess.FlaecheBestandRow row in flaechen)
                {
                    // bNFW is reset for every area so that the result for the previous area does
                    // not carry over.
                    bNFW = false;
                    if (row.IDGebiet > 0)
                    {
                        bNFW = GebietBestand.IsNFW(ref dsKosimProcess, row.IDGebiet, simtype, idRL);
                    }
                    if (!bNFW)
                    {
                        switch ((Evdania.Kosim.Data.Inventory.FlaecheKind)row.Flaechentyp)
                        {
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt:
                                rowB.FlaecheBef += row.Flaeche;
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt:
                                rowB.FlaecheUnbef += row.Flaeche;
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.teilbefestigt:
                                rowB.FlaecheTeilbef += row.Flaeche;
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich:
                                rowB.FlaecheNat += row.Flaeche;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                        rowB.FlaecheNFW += row.Flaeche;
                }
                // The total excludes NFW areas. For example, fixed 2.0, unfixed 1.0 and NFW 0.5
                // give FlaecheGes = 3.0.
                rowB.FlaecheGes = rowB.FlaecheBef + rowB.FlaecheNat + rowB.FlaecheTeilbef + rowB.FlaecheUnbef;

                // The filter is rebuilt with the same simulation type and run, and is used for the
                // process tables in CalculateProzess.
                filter = "(Simulationstyp = '" + (int)simtype + "')";
                filter += " AND (IDRechenlauf = '" + idRL + "')";
                string whereIDs = "";

                // The LFZ pass runs first. It sets the process type, sums the volumes, adds rowB
                // to the table and creates the substance rows.
                CalculateProzess(ref dsKosimProcess, idRL,
                                    countSG, simtype, ref rowB, filter, whereIDs, Processtyp.LFZ);

                // Summenwerte der Flächen sind für LFZ und MJW dieselben,
                // also müssen nur einmalig berechnet werden ... benutzt für MJW die Werte der LFZ
                // RW-Bilanz (MJW) erzeugen und berechnen
                KosimProcess.RegenwetterBilanzRow rowMJW = dsKosimProcess.RegenwetterBilanz.NewRegenwetterBilanzRow();
                RowInit(ref rowMJW);
                // Copying ItemArray takes over all column values of the LFZ row, and with them the
                // area sums. The volume sums copied along with them are zeroed again in
                // CalculateProzess before the MJW sums are added.
                rowMJW.ItemArray = rowB.ItemArray;
                // Simulation type and run are set again after the copy.
                rowMJW.Simulationstyp = (int)simtype;
                rowMJW.IDRechenlauf = idRL;
                CalculateProzess(ref dsKosimProcess, idRL,
                                    countSG, simtype, ref rowMJW, filter, whereIDs, Processtyp.MJW);
            }
        }

        /// <summary>
        /// Werte der aktuellen Zeile des RW-Bilanz Sets und spezifisch für Bilanz-VQRs 
        /// letzendlich als neue Zeile im RW-Bilanz-Set anlegen
        /// </summary>
        /// <param name="dsKosimProcess">DataSet mit der Datenstruktur des RW-Bilanz</param>
        /// <param name="idRL">aktueller Rechenlauf</param>
        /// <param name="countSG">Anzahl der Stoffgrößen</param>
        /// <param name="rowB">Row der Summenwerte der Flächen</param>
        /// <param name="where">Filter für die Flächen</param>
        /// <param name="whereIDs">Filter für Flächen innerhalb der VQR</param>
        /// <param name="pTyp">LFZ oder MJW als Prozesstyp</param>
        private static void CalculateProzess(
            ref KosimProcess dsKosimProcess, 
            int idRL, 
            int countSG, 
            Simulationstyp simtype,
            ref KosimProcess.RegenwetterBilanzRow rowB, 
            string where, 
            string whereIDs, 
            Processtyp pTyp)
        {
            bool bNFW = false;
            int iIDGebiet = 0;
            DataView dv = null;
            // The process type decides which table's rows are summed: FlaecheProzessLFZ or
            // FlaecheProzessMJW. Both are filtered to the same simulation type and run.
            switch (pTyp)
            {
                case Processtyp.LFZ:
                    dv = new DataView(dsKosimProcess.FlaecheProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    dv = new DataView(dsKosimProcess.FlaecheProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
            }
            // The process type is stored on the row. CalculateSG uses it to pick the matching
            // substance table and to label the substance rows.
            rowB.Prozesstyp = (int) pTyp;
            // RW-Bilanz berechnen
            rowB.NFW = 0;
            // The volume sums must be reset here, because for MJW the row arrives as a copy of the
            // LFZ row with its volumes already filled in.
            rowB.VQRbefestigt = 0;
            rowB.VQRteilbefestigt = 0;
            rowB.VQRunbefestigt = 0;
            rowB.VQRnatuerlich = 0;
            rowB.VQRgesamt = 0;
            foreach (DataRowView rowF in dv)
            {
                bNFW = false;
                // The process rows are read here only for ID, Flaechentyp and the VQR columns. The
                // Gebiet is therefore looked up in FlaecheBestand by the area ID, to decide
                // whether the area is NFW.
                iIDGebiet = FlaecheBestand.GetIDGebiet(ref dsKosimProcess, (int)simtype, idRL, (int)rowF["ID"]);
                if (iIDGebiet > 0)
                {
                    bNFW = GebietBestand.IsNFW(ref dsKosimProcess, iIDGebiet, simtype, idRL);
                }
                if (!bNFW)
                {
                    // Fixed, partly fixed and unfixed areas add their VQR. Natural areas add
                    // VQRDirekt plus VQRInterflow; for example 1.5 + 0.5 adds 2.0 to both
                    // VQRnatuerlich and VQRgesamt.
                    switch ((Evdania.Kosim.Data.Inventory.FlaecheKind)((int)rowF["Flaechentyp"]))
                    {
                        case Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt:
                            rowB.VQRbefestigt += (float)rowF["VQR"];
                            rowB.VQRgesamt += (float)rowF["VQR"];
                            break;
                        case Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt:
                            rowB.VQRunbefestigt += (float)rowF["VQR"];
                            rowB.VQRgesamt += (float)rowF["VQR"];
                            break;
                        case Evdania.Kosim.Data.Inventory.FlaecheKind.teilbefestigt:
                            rowB.VQRteilbefestigt += (float)rowF["VQR"];
                            rowB.VQRgesamt += (float)rowF["VQR"];
                            break;
                        case Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich:
                            rowB.VQRnatuerlich += (float)rowF["VQRDirekt"] + (float)rowF["VQRInterflow"];
                            rowB.VQRgesamt += (float)rowF["VQRDirekt"] + (float)rowF["VQRInterflow"];
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // For NFW areas every kind goes into NFW, natural ones with direct plus
                    // interflow, and none of them into VQRgesamt. Note that here, unlike in the
                    // non-NFW branch, a kind outside the four named ones still adds its VQR.
                    if ((int)rowF["Flaechentyp"] == (int)Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich)
                        rowB.NFW += (float)rowF["VQRDirekt"] + (float)rowF["VQRInterflow"];
                    else
                        rowB.NFW += (float)rowF["VQR"];
                }
            }

            // The row is added only once all its volume sums are complete. CalculateSG reads these
            // sums as divisors.
            dsKosimProcess.RegenwetterBilanz.AddRegenwetterBilanzRow(rowB);

            CalculateSG(ref dsKosimProcess, idRL, rowB, countSG, rowB.Simulationstyp, whereIDs);
        }

        /// <summary>
        /// Summenwerte je Flächencharakteristik je Stoffgröße berechnen
        /// zugleich Wert je Flächencharakteristik auf *1000 für CR-Wert der jeweiligen Oberfläche
        /// </summary>
        private static void CalculateSG(
            ref KosimProcess dsKosimProcess,
            int idRL,
            KosimProcess.RegenwetterBilanzRow rowB,
            int countSG,
            int iSimtyp,
            string whereIDs)
        {
            bool bNFW = false;
            int iIDGebiet = 0;
            int iFlaechentyp = 0;
            // Substance IDs are taken to be 1..countSG. When countSG is 0 or less, no substance
            // rows are created.
            for (int i = 1; i <= countSG; i++)
            {
                // RW-Bilanz-SG erzeugen
                KosimProcess.RegenwetterBilanzSGRow rowSG = dsKosimProcess.RegenwetterBilanzSG.NewRegenwetterBilanzSGRow();
                RowInitSG(ref rowSG);
                rowSG.Simulationstyp = iSimtyp;
                rowSG.Prozesstyp = rowB.Prozesstyp;
                rowSG.IDRechenlauf = idRL;
                rowSG.IDStoffgroesse = i;
                // The substance name is looked up by index and simulation type, and is written
                // next to the index in WriteSG.
                rowSG.Stoffgroesse =
                    Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);

                // Selects the process substance rows of one substance in this simulation type and
                // run.
                string where = "(Simulationstyp = '" + iSimtyp + "')";
                where += " AND (IDRechenlauf = '" + idRL + "')";
                where += " AND (IDStoffgroesse = '" + i + "')";

                DataView dv = null;

                // The substance table follows the process type of the parent balance row, so LFZ
                // substance rows are only ever divided by LFZ volumes.
                switch (rowSG.Prozesstyp)
                {
                    case (int)Processtyp.LFZ:
                        dv = new DataView(dsKosimProcess.FlaecheProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
                        break;
                    case (int)Processtyp.MJW:
                        dv = new DataView(dsKosimProcess.FlaecheProzessSGMJW, where, null, DataViewRowState.CurrentRows);
                        break;
                }
                foreach (DataRowView rowP in dv)
                {
                    bNFW = false;
                    // Both the Gebiet and the surface kind are looked up in FlaecheBestand by area
                    // ID; of each substance row only ID and the load columns are read.
                    iIDGebiet = FlaecheBestand.GetIDGebiet(ref dsKosimProcess, iSimtyp, idRL, (int)rowP["ID"]);
                    if (iIDGebiet > 0)
                    {
                        bNFW = GebietBestand.IsNFW(ref dsKosimProcess, iIDGebiet, (Simulationstyp)iSimtyp, idRL);
                    }
                    iFlaechentyp = FlaecheBestand.GetFlaechentyp(ref dsKosimProcess, iSimtyp, idRL, (int)rowP["ID"]);
                    if (!bNFW)
                    {
                        // As with the volumes, natural areas add SFrabDirekt plus SFrabInterflow,
                        // the other three kinds add SFrab, and other kinds are skipped.
                        switch ((Evdania.Kosim.Data.Inventory.FlaecheKind)iFlaechentyp)
                        {
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt:
                                rowSG.SFRbefestigt += (float)rowP["SFrab"];
                                rowSG.SFRgesamt += (float)rowP["SFrab"];
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt:
                                rowSG.SFRunbefestigt += (float)rowP["SFrab"];
                                rowSG.SFRgesamt += (float)rowP["SFrab"];
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.teilbefestigt:
                                rowSG.SFRteilbefestigt += (float)rowP["SFrab"];
                                rowSG.SFRgesamt += (float)rowP["SFrab"];
                                break;
                            case Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich:
                                rowSG.SFRnatuerlich += (float)rowP["SFrabDirekt"] + (float)rowP["SFrabInterflow"];
                                rowSG.SFRgesamt += (float)rowP["SFrabDirekt"] + (float)rowP["SFrabInterflow"];
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // NFW loads of every kind go to SFNFW and are kept out of SFRgesamt. This
                        // matches FlaecheGes and VQRgesamt, which also exclude NFW.
                        if (iFlaechentyp == (int)Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich)
                            rowSG.SFNFW += (float)rowP["SFrabDirekt"] + (float)rowP["SFrabInterflow"];
                        else
                            rowSG.SFNFW += (float)rowP["SFrab"];
                    }
                }
                // Spezifische Summenwerte berechnen:
                if (rowB.FlaecheBef != 0)
                {
                    // The specific value is load divided by area; for example, SFRbefestigt 10
                    // over FlaecheBef 2 gives 5. If the area is zero, the value stays 0 from
                    // RowInitSG.
                    rowSG.SFRSbefestigt = rowSG.SFRbefestigt / rowB.FlaecheBef;
                }
                if (rowB.FlaecheTeilbef != 0)
                {
                    rowSG.SFRSteilbefestigt = rowSG.SFRteilbefestigt / rowB.FlaecheTeilbef;
                }
                if (rowB.FlaecheUnbef != 0)
                {
                    rowSG.SFRSunbefestigt = rowSG.SFRunbefestigt / rowB.FlaecheUnbef;
                }
                if (rowB.FlaecheNat != 0)
                {
                    rowSG.SFRSnatuerlich = rowSG.SFRnatuerlich / rowB.FlaecheNat;
                }
                if (rowB.FlaecheNFW != 0)
                {
                    // The NFW load is divided by the NFW area collected separately in Calculate.
                    rowSG.SFS_NFW = rowSG.SFNFW / rowB.FlaecheNFW;
                }
                if (rowB.FlaecheGes != 0)
                {
                    // Both SFRgesamt and FlaecheGes leave NFW out, so the total specific value
                    // covers the non-NFW areas only.
                    rowSG.SFRSgesamt = rowSG.SFRgesamt / rowB.FlaecheGes;
                }
                if (rowB.VQRbefestigt != 0)
                {
                    // The concentration is load divided by runoff volume, times 1000; for example,
                    // SFRbefestigt 4 over VQRbefestigt 2 gives 2000. If the volume is zero, the
                    // value stays 0.
                    rowSG.CRbefestigt = rowSG.SFRbefestigt / rowB.VQRbefestigt * 1000;
                }
                if (rowB.VQRteilbefestigt != 0)
                {
                    rowSG.CRteilbefestigt = rowSG.SFRteilbefestigt / rowB.VQRteilbefestigt * 1000;
                }
                if (rowB.VQRunbefestigt != 0)
                {
                    rowSG.CRunbefestigt = rowSG.SFRunbefestigt / rowB.VQRunbefestigt * 1000;
                }
                if (rowB.VQRnatuerlich != 0)
                {
                    rowSG.CRnatuerlich = rowSG.SFRnatuerlich / rowB.VQRnatuerlich * 1000;
                }
                if (rowB.NFW != 0)
                {
                    // The NFW concentration divides the NFW load by the NFW volume summed in
                    // CalculateProzess.
                    rowSG.CNFW = rowSG.SFNFW / rowB.NFW * 1000;
                }
                if (rowB.VQRgesamt != 0)
                {
                    rowSG.CRgesamt = rowSG.SFRgesamt / rowB.VQRgesamt * 1000;
                }

                // A substance row is added for every index, even when no process rows matched. In
                // that case all its values stay 0.
                dsKosimProcess.RegenwetterBilanzSG.AddRegenwetterBilanzSGRow(rowSG);
            }
        }
        #endregion Statische Methoden
        #endregion Methods 
    } // end of RegenwetterBilanz
} // end of namespace Evdania.Kosim.Data.Process
