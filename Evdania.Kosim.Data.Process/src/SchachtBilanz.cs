using System ;
using System.Data ;
using System.Diagnostics ;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Die Klasse beinhaltet Funktionen zum Einlesen, Schreiben und Berechnen der 
    /// Schachtbilanzen.
    /// </summary>
    /// <remarks>
    /// Die Daten der Schachtbilanzen fassen die in den Schacht zugeflossenen oder 
    /// abgeflossenen Volumenströme sowie Schmutz- oder Stofffrachten des Flusses, 
    /// des Fehlvolumenstroms und des Lastfallvolumenstroms bzw. des Mischwasserabflusses 
    /// in diesem Schacht zusammen. Der Zuflusswert wird dabei als Summe aller zugeflossenen 
    /// Lastgang- oder Konzentrationswerte, der Abflusswert als Summe aller durchgeflossenen 
    /// Lastgang- oder Konzentrationswerte gebildet.
    /// Dargestellt werden die Daten bzw. abgeleiteten Größen, die zu jedem Zeitschritt der 
    /// Simulation in allen in KOMPAKT bzw. KOSIM definierten Schächten eines Netzwerkes 
    /// berechnet werden. 
    /// </remarks>
    public class SchachtBilanz : KosimObjekt
    {
        /// <summary>
        /// Konstruktor der SchachtBilanz - Klasse
        /// </summary>
        public SchachtBilanz()
            : base()
        {
        }

        #region Init-Methoden

        /// <summary>
        /// Initialisieren einer Zeile in der Tabelle SchachtBilanz
        /// </summary>
        /// <param name="row">Zeile, die in SchachtBilanz eingefügt wird.</param>
        private static void RowInit(ref KosimProcess.SchachtBilanzRow row)
        {
            // Each balance row gets its own ID from the process manager, while the remaining
            // fields start at zero so that a row added without further assignments never holds
            // DBNull values.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.VQzu = 0.0f;
            row.VQab = 0.0f;
            row.VolFehler = 0.0f;
        }

        /// <summary>
        /// Initialisieren einer Zeile in der Tabelle SchachtBilanzSG
        /// </summary>
        /// <param name="row">Zeile, die in die Tabelle SchachtBilanzSG eingefügt wird.</param>
        private static void RowInitSG(ref KosimProcess.SchachtBilanzSGRow row)
        {
            // The substance-specific row gets a fresh ID too. SFzu and SFab start at zero because
            // CalculateSG adds to them rather than assigning them.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Crzu = 0.0f;
            row.SFab = 0.0f;
            row.Crab = 0.0f;
            // SFFehler starts at zero too, since CalculateSG adds the process rows' load errors to it.
            row.SFFehler = 0.0f;
        }

        #endregion

        /// <summary>
        /// Schreiben der Berechnungsergebnisse in die Prozessdatei
        /// </summary>
        /// <param name="dsKosimProcess">DataSet mit allen Prozessergebnissen</param>
        /// <param name="simtype">Simulationstyp der zu schreibenden Daten</param>
        /// <param name="pw">Instanz des ProcessWriters, der für das Schreiben der
        /// Daten in die Prozessdatei kompatibel sein muss.</param>
        static public void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The filter values are integers embedded as quoted literals. The DataTable expression
            // parser converts them to the column type when comparing.
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            string order = "IDRechenlauf";
            DataRow[] foundRows = dsKosimProcess.SchachtBilanz.Select(where, order, DataViewRowState.CurrentRows);
            // The header is written only when at least one balance row exists for this simulation
            // type. An empty selection therefore writes nothing at all, not even column titles.
            bool writeHeader = true;
            foreach (KosimProcess.SchachtBilanzRow row in foundRows)
            {
                if (writeHeader)
                {
                    //Anzahl der Stoffgrössen an WriteHeader übergeben
                    int iCountSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iCountSG);
                    writeHeader = false;
                }

                // The leading type label identifies the record kind in the process file. It comes
                // before the numeric columns, in the same order as the header titles.
                pw.Write(ProcessManager.rmStr.GetString("Schacht_Bilanz"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.Prozesstyp);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);

                // The substance blocks for this run and process type are appended to the same
                // line. That way each line holds the volume balance followed by all substance
                // balances.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben des Headers in die Prozessdatei
        /// </summary>
        /// <remarks>Schreiben des Headers (Spaltenüberschriften) für die stoffgruppenabhängigen Daten der 
        /// Schachtbilanz in die Prozessdatei des Berechnungslaufes. Die Anzahl der Wiederholungen der 
        /// Spaltenüberschriften richtet sich dabei nach der Anzahl der definierten Stoffgruppen im 
        /// Berechnungslauf. Für jeden Schacht wird dabei eine Stoffbilanz berechnet.</remarks>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben in die Prozessdatei kompatibel ist.</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgruppen für welche nach die Stoffbilanz wiederholt 
        /// werden muss.</param>
        static private void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Prozesstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_VolFehler"));

            // A count of zero writes only the volume columns.
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }

        /// <summary>
        /// Stoffgroessenabhängige Schreib-Methode für die SchachtBilanz
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle Prozessergebnisse beinhaltet.</param>
        /// <param name="simtype">Simulationstyp der zu schreibenden Prozessdaten.</param>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben der Prozessdaten
        /// kompatibel sein muss.</param>
        /// <param name="rl">Index-IDRechenlauf</param>
        /// <param name="prozesstyp">Index-Prozesstyp</param>
        static public void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // The selection is restricted to one run, one process type and one simulation type,
            // and sorted by substance ID. Blocks therefore appear in ascending substance order,
            // matching the repeated header blocks.
            string where = "(IDRechenlauf = '" + rl + "')";
            where += " AND (Prozesstyp = '" + prozesstyp + "')";
            where += " AND (Simulationstyp = '" + (int)simtype + "')";
            string order = "IDStoffgroesse";
            DataRow[] foundRows = dsKosimProcess.SchachtBilanzSG.Select(where, order, DataViewRowState.CurrentRows);
            // Every matching row produces seven fields. If no rows match, nothing is written and
            // the line ends after the volume columns.
            foreach (KosimProcess.SchachtBilanzSGRow row in foundRows)
            {
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Crzu);
                pw.Write(row.SFab);
                pw.Write(row.Crab);
                pw.Write(row.SFFehler);
            }
        }

        /// <summary>
        /// Stoffgruppenabhängiger Header für den Schreib-Vorgang
        /// </summary>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben der Daten in die Prozessdatei
        /// kompatibel sein muss.</param>
        static private void WriteHeaderSG(ref ProcessWriter pw)
        {
            // The order of these seven titles must match the field order in WriteSG.
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtBilanz_SFFehler"));
        }

        /// <summary>
        /// Die Berechnung der ProzessDaten für die Schachtbilanz
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten enthält</param>
        /// <param name="idRL">ID des Rechenlaufes für welche die Daten berechnet werden sollen</param>
        /// <param name="countSG">Anzahl der Stoffgroessen im Simulationslauf. Wird benötigt,
        /// da für Stoffgrößen die ProzessDaten soweit möglich über die Gseldaten berechnet werden.</param>
        static public void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            // The same filter string is reused in CalculateProzess to select the process rows of
            // this run. It must therefore only use columns that SchachtBestand and both
            // SchachtProzess tables share.
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            where += " AND (IDRechenlauf = '" + idRL + "')";
            DataView dv = new DataView(dsKosimProcess.SchachtBestand, where, null, DataViewRowState.CurrentRows);
            // Balances are created only if the stock table holds rows for this run and simulation
            // type. Otherwise no balance row and no substance rows are added.
            if (dv.Count > 0)
            {
                KosimProcess.SchachtBilanzRow rowB = dsKosimProcess.SchachtBilanz.NewSchachtBilanzRow();
                RowInit(ref rowB);
                rowB.Simulationstyp = (int)simtype;
                rowB.IDRechenlauf = idRL;
                // The LFZ balance is computed and added to the table first. The MJW row is built
                // afterwards from its values.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);
                KosimProcess.SchachtBilanzRow MischwasserrowB = dsKosimProcess.SchachtBilanz.NewSchachtBilanzRow();
                RowInit(ref MischwasserrowB);
                // After CalculateProzess, rowB is attached to the SchachtBilanz table. Handing the
                // same object on would modify and re-add that attached row, so its values go into
                // a separate, still detached row instead. Prozesstyp and the volume sums are reset
                // in CalculateProzess anyway.
                MischwasserrowB.ItemArray = rowB.ItemArray;     //keine Zuweisungen sondern Kopie nötig
                MischwasserrowB.Simulationstyp = (int)simtype;
                MischwasserrowB.IDRechenlauf = idRL;
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref MischwasserrowB, where, Processtyp.MJW);
            }
        }

        /// <summary>
        /// Die Berechnung der ProzessDaten für die Schachtbilanz. Ein Prozesstyp
        /// je Aufruf
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten enthält</param>
        /// <param name="idRL">ID des Rechenlaufes für welche die Daten berechnet werden sollen</param>
        /// <param name="countSG">Anzahl der Stoffgroessen im Simulationslauf. Wird benötigt,
        /// da für Stoffgrößen die ProzessDaten soweit möglich über die Gseldaten berechnet werden.</param>
        /// <param name="simtype">Simulationsttyp für welchen die Berechnung der ProzessDaten durchgeführt
        /// werden sollen</param>
        /// <param name="rowB">TabellenZeile in welche die Prozessdaten der Schachtbilanz eingefügt
        /// werden</param>
        /// <param name="where">Filterbedingung für den Zugriff auf die prozessorientierten Daten</param>
        /// <param name="pTyp">Der Prozesstyp für welchen die ProzessDaten berechnet werden</param>
        static private void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.SchachtBilanzRow rowB, string where, Processtyp pTyp)
        {
            // Only LFZ and MJW select a source table.
            DataView dvSchachtProzess = null;
            switch (pTyp)
            {
                case Processtyp.LFZ:
                    dvSchachtProzess =
                        new DataView(dsKosimProcess.SchachtProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    dvSchachtProzess =
                        new DataView(dsKosimProcess.SchachtProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
            }
            // The volume fields are reset before summing because the row passed in may carry
            // copied values from another process type.
            rowB.Prozesstyp = (int)pTyp;
            rowB.VQzu = 0.0f;
            rowB.VQab = 0.0f;
            rowB.VolFehler = 0.0f;

            // Volumes and the volume error are totals over all process rows of the run, not
            // averages. With no matching rows the sums stay zero and the row is still added.
            foreach (DataRowView rowSP in dvSchachtProzess)
            {
                rowB.VQzu += (float)rowSP["VQzu"];
                rowB.VQab += (float)rowSP["VQab"];
                rowB.VolFehler += (float)rowSP["VolFehler"];
            }
            // The row is added before the substances are computed. CalculateSG reads the finished
            // VQzu and VQab totals from it, so the summing loop must come first.
            dsKosimProcess.SchachtBilanz.AddSchachtBilanzRow(rowB);
            CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
        }

        /// <summary>
        /// Berechnung der Prozessdaten für alle Stoffgruppen an einem Schacht
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten enthält</param>
        /// <param name="rowB">TabellenZeile in welche die Prozessdaten der Schachtbilanz eingefügt
        /// werden</param>
        /// <param name="idRL">ID des Rechenlaufes für welche die Daten berechnet werden sollen</param>
        /// <param name="countSG">Anzahl der Stoffgroessen im Simulationslauf. Wird benötigt,
        /// da für Stoffgrößen die ProzessDaten soweit möglich über die Gseldaten berechnet werden.</param>
        /// <param name="iSimtyp">Simulationsttyp für welchen die Berechnung der ProzessDaten durchgeführt
        /// werden sollen</param>
        static private void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.SchachtBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
        {
            // Substance IDs are taken as the consecutive numbers 1 to countSG. A count of zero
            // adds no substance rows.
            for (int i = 1; i <= countSG; i++)
            {
                KosimProcess.SchachtBilanzSGRow rowBSG = dsKosimProcess.SchachtBilanzSG.NewSchachtBilanzSGRow();
                RowInitSG(ref rowBSG);

                rowBSG.Simulationstyp = iSimtyp;
                rowBSG.Prozesstyp = rowB.Prozesstyp;
                rowBSG.IDRechenlauf = idRL;
                rowBSG.IDStoffgroesse = i;
                // The name is looked up from the substance ID so that the text file carries a
                // readable label next to the number.
                rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);
                // The filter has no process type condition; the process type is selected through
                // the choice of table below.
                string where = "(Simulationstyp = '" + iSimtyp + "')";
                where += " AND (IDRechenlauf = '" + idRL + "')";
                where += " AND (IDStoffgroesse = '" + i + "')";

                DataView dvSchachtProzessSG = null;
                switch (pTyp)
                {
                    case Processtyp.LFZ:
                        dvSchachtProzessSG = new DataView(dsKosimProcess.SchachtProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        dvSchachtProzessSG = new DataView(dsKosimProcess.SchachtProzessSGMJW, where, null, DataViewRowState.CurrentRows);
                        break;
                }

                // The loads add up on top of the zero values set by RowInitSG.
                foreach (DataRowView rowSPSG in dvSchachtProzessSG)
                {
                    rowBSG.SFzu += (float)rowSPSG["SFzu"];
                    rowBSG.SFab += (float)rowSPSG["SFab"];
                    rowBSG.SFFehler += (float)rowSPSG["SFFehler"];
                }

                // Concentration is load times 1000 divided by volume. For example, SFzu = 5 and
                // VQzu = 2000 give Crzu = 5 * 1000 / 2000 = 2.5. With zero volume the division is
                // skipped and the concentration stays zero instead of becoming infinite or NaN.
                if (rowB.VQzu != 0.0f)
                    rowBSG.Crzu = rowBSG.SFzu * 1000 / rowB.VQzu;
                // The outflow concentration follows the same rule, using the outflow load and the
                // outflow volume.
                if (rowB.VQab != 0.0f)
                    rowBSG.Crab = rowBSG.SFab * 1000 / rowB.VQab;

                dsKosimProcess.SchachtBilanzSG.AddSchachtBilanzSGRow(rowBSG);
            }
        }
    }
}
