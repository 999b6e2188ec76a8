/*
 * Builds an in-memory catalogue of PDF reports, decides which of them can be offered for the
 * current process data, and hands a chosen selection to PDFDocument for output. The constructor
 * creates the DataSet dsRC with three tables and fills them once: simulation types, preselection
 * groups, and one row per report and simulation type, numbered in insertion order.
 * SetReportsEnabled then sets each report row's Enabled flag by asking the matching inventory
 * class whether it holds any records, and CreateReportDataView filters that table by preselection,
 * Enabled and simulation type. The A102 flag kept in m_bIsA102 must be set before
 * SetReportsEnabled runs, since it chooses between the A128 and A102 reports. Report rows are
 * matched by their localized display names, so the resource texts used when adding rows and when
 * enabling them must agree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Process.Properties;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// This class only ever adds rows to its catalogue and never removes them; after construction,
    /// only the Enabled flag is changed by this class.
    /// </summary>
    public class PDFManager
    {
        /// <summary>
        /// Supplies the simulation type and process data read while the tables are filled, and is
        /// passed by reference to PDFDocument when writing.
        /// </summary>
        private ProcessManager manager;
        /// <summary>
        /// Public so callers can bind to it. Its tables are looked up by the names Simulationstype,
        /// ReportTypes and SingleReport, so those strings must stay in step with
        /// BuildDataSetReportControl.
        /// </summary>
        public DataSet dsRC;                    //Dataset for CheckedButton
        /// <summary>
        /// When true, SetReportsEnabled may enable only the A102 report and never A128; when false,
        /// the reverse. It is set by IsA012 and by CreateReportDataView.
        /// </summary>
        private bool m_bIsA102;                 //bool property for switching Reports

        /// <summary>
        /// Logo file, passed on to PDFDocument through the Logo property.
        /// </summary>
        private string logodatei;
        
        public string Logo { get { return logodatei; } set { logodatei = value; } }

        /// <summary>
        /// Language chosen at construction; German by default.
        /// </summary>
        private ESprache m_sprache;
        public ESprache Sprache { get { return m_sprache; } set { m_sprache = value; } }
        
        /// <summary>
        /// Order matters here: manager must be stored before FillDataTables, which reads
        /// manager.simtype and manager.dsKosimProcess. BuildDataSetReportControl must also create
        /// the tables before anything fills them, so a null manager fails during filling.
        /// </summary>
        public PDFManager(ProcessManager manager, ESprache sprache = ESprache.german)
        {
            m_sprache = sprache;
            this.manager = manager;
            //Berichte
            Abkuerzungsverzeichnis.Read(ref manager);

            // Creates the empty tables and their columns; FillDataTables would fail without them,
            // because it looks the tables up by name.
            BuildDataSetReportControl();     // build DataSet containing DataTable with info about Reporttype and Mischwasserbauwerke                      
            // After this call every SingleReport row has Enabled false until SetReportsEnabled is
            // called.
            FillDataTables();                
        }

        /// <summary>
        /// Recomputes Enabled for every SingleReport row from the data in dsKosimProcess for the
        /// given simulation type and idRL. Each row is first switched off, then its Name is
        /// compared with the localized name of each report in turn. The first matching branch
        /// decides, and a row that matches no branch stays disabled. The simulation type stored in
        /// the row is not checked, so rows of one report for other types get the same result;
        /// CreateReportDataView filters by type afterwards.
        /// </summary>
        public void SetReportsEnabled(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL)
        {

            // An unfiltered view over all rows; assignments through its DataRowView items write to
            // the underlying table.
            DataView dvReports = new DataView(this.dsRC.Tables["SingleReport"]);
            foreach (DataRowView row in dvReports)
            {
                // Resetting first means a report enabled by an earlier call is switched off when
                // its data is gone.
                row["Enabled"] = false;

                // here are the reports wich are only enabled under the following circumstances
                if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("A128_PDF")) == 0 && !m_bIsA102)
                {
                    if (A128.GetDSCountForPDF(ref dsKosimProcess, simtype) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                // here are the reports wich are only enabled under the following circumstances
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("A102_PDF")) == 0 && m_bIsA102)
                {
                    if (A128.GetDSCountForPDF(ref dsKosimProcess, simtype) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Abkuerzungsverzeichnis_PDF")) == 0)
                {
                    // This count takes only the process data; simtype and idRL do not restrict it.
                    if (Abkuerzungsverzeichnis.GetDSCount(ref dsKosimProcess) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("AllgemeineAngaben_PDF")) == 0)
                {
                    if (Firmendaten.GetDSCount(ref dsKosimProcess, simtype) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Einzeleinleiter_PDF")) == 0)
                {
                    if (EinzeleinleiterBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Einstau_PDF")) == 0)
                {
                    // Einstau_PDF and EinstauListe_PDF use the same count, so they are enabled
                    // together.
                    if (Einstau.GetDSCountForPDF(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("EinstauListe_PDF")) == 0)
                {
                    if (Einstau.GetDSCountForPDF(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Einzelflaechen_PDF")) == 0)
                {
                    if (FlaecheBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, true) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Gebiete_PDF")) == 0)
                {
                    // The report is enabled when either kind of area exists; || skips the
                    // outer-area count once the first count is positive.
                    if ((GebietBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0 || AussengebietBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0))
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ResxStrings.KlaeranlagenBestand_PDF) == 0)
                {
                    // The names compared here come from ResxStrings, while the rows were named
                    // through rmStr.GetString, so both sources must give identical text for a
                    // match. This exact comparison is tested before the Contains branch below, so
                    // the inventory report is decided here and not there.
                    if (KlaeranlageBestand.GetDSCountKeinAbbau(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).Contains(ResxStrings.Klaeranlagen_PDF))
                {
                    // Contains also matches the row named from Klaeranlagen_PDF plus
                    // Gesamtemission, which FillDTSingleReports adds when total-emission data
                    // exists; both name variants use the same count.
                    if (KlaeranlageBestand.GetDSCountKeinAbbau(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Inhaltsverzeichnis_PDF")) == 0)
                {
                    // The table of contents needs no data and is always enabled.
                    row["Enabled"] = true;
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Mischwasserbauwerke_PDF")) == 0)
                {
                    // All six combined-sewer and Regelblatt19 reports share this one count, so
                    // they switch on and off together.
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("MischwasserbauwerkeA102_PDF")) == 0)
                {
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                   {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("MischwasserbauwerkeDetails_PDF")) == 0)
                {
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("MischwasserbauwerkeDetailsA102_PDF")) == 0)
                {
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0 )
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regelblatt19_PDF")) == 0)
                {
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regelblatt19Details_PDF")) == 0)
                {
                    if (MischwasserbauwerkBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Mulden_PDF")) == 0)
                {
                    if (MuldeBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Pumpen_PDF")) == 0)
                {
                    if (PumpeBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Parametersaetze_PDF")) == 0)
                {
                    // Uses the summed count over all parameter-set kinds; see
                    // ParametersaetzeGetDSCount.
                    if (ParametersaetzeGetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regenrueckhaltebecken_PDF")) == 0)
                {
                    if (RegenrueckhaltebeckenBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("RegenrueckhaltebeckenDetails_PDF")) == 0)
                {
                    if (RegenrueckhaltebeckenBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regenklaerbecken_PDF")) == 0)
                {
                    // Regenklaerbecken passes true, while both Regenwasserbehandlung reports pass
                    // false to the same counter, so their results can differ.
                    if (RegenwasserbehandlungBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, true) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regenwasserbehandlung_PDF")) == 0)
                {
                    if (RegenwasserbehandlungBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, false) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ResxStrings.RegenwasserbehandlungEinstauereignisse_PDF) == 0)
                {
                    // Flooding events of rainwater treatment use their own count, separate from
                    // the one for Einstau_PDF.
                    if (Einstau.GetDSCountRwbForPDF(ref dsKosimProcess, simtype, idRL, false) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                 else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("RegenwasserbehandlungDetails_PDF")) == 0)
                {
                    if (RegenwasserbehandlungBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, false) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regenwassernutzung_PDF")) == 0)
                {
                    if (RegenwassernutzungBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Rigolen_PDF")) == 0)
                {
                    if (RigoleBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Transport_PDF")) == 0)
                {
                    if (TransportBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Trockenwetterabfluesse_PDF")) == 0)
                {
                    // The single | evaluates both counts every time, and the row is enabled if
                    // either is positive. Example: 0 areas and 2 single dischargers give true.
                    if (GebietBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0 | EinzeleinleiterBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }

                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Regenwetterabfluesse_PDF")) == 0)
                {
                    // Counts the areas under both flag values, so the report is enabled if either
                    // set is non-empty.
                    if (FlaecheBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, true) > 0 | FlaecheBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, false) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("SystemoptimierungZusammenfassung")) == 0)
                {
                    
                    // Only the simulation type is passed here; idRL does not restrict this count.
                    if (IndividuumProzess.GetDSCount(ref dsKosimProcess, simtype) > 0)
                    {
                        row["Enabled"] = true;
                    }
                    
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Aussengebiete_PDF")) == 0)
                {
                    if (AussengebietBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Wasserbilanz_Flaechenbezogen_PDF")) == 0)
                {
                    if (WasserbilanzFlaecheBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }

                else if (((string)row["Name"]).CompareTo(ProcessManager.rmStr.GetString("Wasserbilanz_Anlagenbezogen_PDF")) == 0)
                {
                    if (WasserbilanzAnlageBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
                    {
                        row["Enabled"] = true;
                    }
                }
            }



        }

        /// <summary>
        /// Adds the counts of four parameter-set kinds, querying the befestigt counter twice, once
        /// per kind. Example: 2 befestigt, 0 teilbefestigt, 1 unbefestigt and 0 natuerlich give 3,
        /// which enables Parametersaetze_PDF; only all zeros leave it disabled.
        /// </summary>
        private int ParametersaetzeGetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int idRL)
        {
            return 0
                + ParametersatzAbflussBefestigtBestand.GetDSCount(ref dsKosimProcess, simtype, idRL,
                FlaechentypParamKind.befestigt)
                + ParametersatzAbflussBefestigtBestand.GetDSCount(ref dsKosimProcess, simtype, idRL,
                FlaechentypParamKind.teilbefestigt)
                + ParametersatzAbflussUnbefestigtBestand.GetDSCount(ref dsKosimProcess, simtype, idRL)
                + ParametersatzAbflussNatuerlichBestand.GetDSCount(ref dsKosimProcess, simtype, idRL);
        }

        /// <summary>
        /// Overload without arguments; its body is empty, so calling it produces no output.
        /// </summary>
        public void Write()
        {
        }

        /// <summary>
        /// Builds the PDF from the rows in dv. All the work happens inside the PDFDocument
        /// constructor; the instance is not kept, so nothing from it can be read back here. Both
        /// the Logo property and the logo argument are passed on.
        /// </summary>
        public void Write(int iSimtype, int iRL, DataView dv, bool bReportHead, bool bDate, DateTime dateOnSite, bool bSiteCount, int offsetSite, string buero1, string buero2,
            string strasse, string ort, string telefon, string fax, string email, string bearbeiter, string logo, bool bNummerAnzahl)
        {
            // write out selected reports as pdf document 
            new PDFDocument(ref manager, iSimtype, iRL, dv, Logo, bReportHead, bDate, dateOnSite, bSiteCount, offsetSite, buero1, buero2, strasse, ort, telefon, fax, email,
                bearbeiter, logo, bNummerAnzahl);
        }

        /// <summary>
        /// Write-only switch for m_bIsA102. It takes effect at the next SetReportsEnabled call and
        /// does not change rows that are already enabled.
        /// </summary>
        public bool IsA012
        {
            set
            {
                m_bIsA102 = value;
            }
        }

        /// <summary>
        /// Returns a new view of SingleReport sorted by Platzierung. vorauswahl is either Alle or
        /// the name of a Boolean column used as a filter, matching the Kuerzel values MWN or RWB.
        /// Example: MWN with KOSIM_NACHWEIS keeps only rows where MWN and Enabled are true and
        /// Simulationstyp is KOSIM_NACHWEIS.
        /// </summary>
        public DataView CreateReportDataView(string vorauswahl, Simulationstyp simulationstyp, bool bIsA102)
        {
            // Only stores the flag; Enabled values set earlier are not recalculated, so
            // SetReportsEnabled must run after this call for the A128/A102 choice to follow it.
            m_bIsA102 = bIsA102;
            
            DataView dvList = null;
            string sR = "Platzierung";
            // Alle has no matching column, so this branch filters only on Enabled and simulation
            // type.
            if (vorauswahl == "Alle")
            {
                // Simulationstyp holds the enum name as text, as written by
                // AddRecordToSingleReport, so the enum is compared through ToString.
                string sExpression = "Enabled = 'true' And Simulationstyp = '" + simulationstyp.ToString() + "'";
                dvList = new DataView(dsRC.Tables["SingleReport"], sExpression, sR, DataViewRowState.CurrentRows);
            }
            else
            {
                // vorauswahl is inserted as a column name, so it must name an existing Boolean
                // column of SingleReport for the filter expression to evaluate.
                string sExpression = vorauswahl + " = 'true' ";
                sExpression = sExpression + "And Enabled = 'true'";
                sExpression = sExpression + "And Simulationstyp = '" + simulationstyp.ToString() + "'";

                dvList = new DataView(dsRC.Tables["SingleReport"], sExpression, sR, DataViewRowState.CurrentRows);
            }
            return dvList;
        }

        //builds DataSet for Checkings in Listbox of Report-Datamanager
        private void BuildDataSetReportControl()
        {
            // initiates dataset containing Datatables with 
            // all information about Reporttypes and Simulationtype

            dsRC = new DataSet("ReportControl");

            // These tables are reached later through dsRC by these names, not through these
            // variables.
            DataTable dtSimtype = new DataTable("Simulationstype");
            DataTable dtReportType = new DataTable("ReportTypes");
            DataTable dtSingleReport = new DataTable("SingleReport");

            //building datatable for SimulationTypes
            DataColumn dataColumn;
            //Column:Name
            dataColumn = new DataColumn();
            // Name and Simtype are both unique, so adding the same simulation type twice throws a
            // ConstraintException.
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Name";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = true;
            dtSimtype.Columns.Add(dataColumn);

            //Column: Simtyp
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Int32");
            dataColumn.ColumnName = "Simtype";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = true;
            dtSimtype.Columns.Add(dataColumn);
            
            //building datatable for ReportTypes
            //Column:Name
            dataColumn = new DataColumn();
            // Name and Kuerzel are unique in ReportTypes; the Kuerzel values double as the column
            // names that CreateReportDataView filters on.
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Name";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = true;
            dtReportType.Columns.Add(dataColumn);

            //Column:Kuerzel
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Kuerzel";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = true;
            dtReportType.Columns.Add(dataColumn);
     

            //building datatable for single reports
            //Column:Anzeigen
            dataColumn = new DataColumn();
            // Anzeigen and Enabled stay writable because they change after rows are added;
            // ReadOnly columns can still be set on a new row before it joins the table.
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "Anzeigen";
            dataColumn.ReadOnly = false;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            //Column:Name
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Name";
            dataColumn.ReadOnly = true;
            // Name is not unique, because the same report appears once per simulation type.
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            //Column:Enabled
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "Enabled";
            dataColumn.ReadOnly = false;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            //Column:Simulationstyp
            dataColumn = new DataColumn();
            // Holds Simulationstyp.ToString(), not the numeric value.
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Simulationstyp";
            dataColumn.ReadOnly = false;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            //Column:Mischwasserkomponente
            dataColumn = new DataColumn();
            // MWN and RWB mark which preselection a report belongs to; CreateReportDataView uses
            // them as filter columns.
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "MWN";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);


            //Column:Regenwasserkomponente
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "RWB";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            //Column: Platzierung
            dataColumn = new DataColumn();
            // Insertion sequence number, used as the sort key of every report view.
            dataColumn.DataType = System.Type.GetType("System.Int32");
            dataColumn.ColumnName = "Platzierung";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = false;
            dtSingleReport.Columns.Add(dataColumn);

            // The tables are added only after all their columns exist.
            dsRC.Tables.Add(dtSimtype);
            dsRC.Tables.Add(dtReportType);
            dsRC.Tables.Add(dtSingleReport);
        }

        //fills Datatables
        private void FillDataTables()
        {
            //Fill Datatable for Simulationtype Nachweis
            FillDTSimulationstype(Simulationstyp.KOSIM_NACHWEIS);

            //Fill Datatable for Simulationtype Bemessung
            FillDTSimulationstype(Simulationstyp.KOSIM_BEMESSUNG);

            //Fill Datatable for Simulationtype Planung
            FillDTSimulationstype(Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN);

            //Fill Datatable for ReportTypes
            FillDTReportTypes(Resources.ReportAuswahlAlle, "Alle");

            // The MWN and RWB groups are added only when the manager runs a Nachweis; otherwise
            // Alle is the only preselection.
            if (manager.simtype == Simulationstyp.KOSIM_NACHWEIS)
            {
                FillDTReportTypes(Resources.ReportAuswahlMW, "MWN");
                FillDTReportTypes(Resources.ReportAuswalRW, "RWB");
            }

            //Fill datatable with single reports            
            FillDTSingleReports();
        }


        /// <summary>
        /// The call order here sets Platzierung and hence the order of reports in every view;
        /// inserting a call shifts all later numbers. Most reports get one row for Nachweis and one
        /// for fiktives Zentralbecken. Bemessung gets only A128 and A102, and Optimierung gets only
        /// the summary.
        /// </summary>
        private void FillDTSingleReports()
        {
            Simulationstyp[] types = new Simulationstyp[] { Simulationstyp.KOSIM_NACHWEIS, 
                                                            Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN};
            // Starting from an empty table, this adds Platzierung 1 for Nachweis and 2 for
            // fiktives Zentralbecken.
            AddRecordsToSingleReports("Inhaltsverzeichnis_PDF", types, true, true);
            AddRecordsToSingleReports("Abkuerzungsverzeichnis_PDF", types, true, true);
            AddRecordsToSingleReports("AllgemeineAngaben_PDF", types, true, true);
            AddRecordsToSingleReports("Gebiete_PDF", types, true, true);
            AddRecordsToSingleReports("Aussengebiete_PDF", types, true, true);
            AddRecordsToSingleReports("Einzelflaechen_PDF", types, true, true);
            AddRecordsToSingleReports("Parametersaetze_PDF", types, true, true);
            AddRecordsToSingleReports("Trockenwetterabfluesse_PDF", types, true, true);
            AddRecordsToSingleReports("Einzeleinleiter_PDF", types, true, false);
            AddRecordsToSingleReports("Regenwetterabfluesse_PDF", types, true, true);
            AddRecordsToSingleReports("Transport_PDF", types, true, true);
            AddRecordsToSingleReports("Mischwasserbauwerke_PDF", types, true, false);
            AddRecordsToSingleReports("MischwasserbauwerkeA102_PDF", types, true, false);
            AddRecordToSingleReports("MischwasserbauwerkeDetails_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);
            AddRecordToSingleReports("MischwasserbauwerkeDetailsA102_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);
            AddRecordToSingleReports("Regelblatt19_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);
            AddRecordToSingleReports("Regelblatt19Details_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);
            // A128 and A102 are added only for fiktives Zentralbecken and Bemessung, one row each.
            AddRecordToSingleReports("A128_PDF", Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, true, false);
            AddRecordToSingleReports("A128_PDF", Simulationstyp.KOSIM_BEMESSUNG, true, false);
            AddRecordToSingleReports("A102_PDF", Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, true, false);
            AddRecordToSingleReports("A102_PDF", Simulationstyp.KOSIM_BEMESSUNG, true, false);
            AddRecordsToSingleReports("Regenklaerbecken_PDF", types, true, true);
            AddRecordsToSingleReports("Regenwasserbehandlung_PDF", types, true, false);
            AddRecordsToSingleReports("RegenwasserbehandlungDetails_PDF", types, true, false);
            AddRecordToSingleReports("RegenwasserbehandlungEinstauereignisse_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);
            // Regenrueckhaltebecken is added for Nachweis only, while its details report gets both
            // types.
            AddRecordToSingleReports("Regenrueckhaltebecken_PDF", Simulationstyp.KOSIM_NACHWEIS, false, true);
            AddRecordsToSingleReports("RegenrueckhaltebeckenDetails_PDF", types, false, true);
            AddRecordsToSingleReports("Mulden_PDF", types, false, true);
            AddRecordsToSingleReports("Rigolen_PDF", types, false, true);
            AddRecordsToSingleReports("Regenwassernutzung_PDF", types, false, true);
            AddRecordsToSingleReports("Einstau_PDF", types, true, true);
            AddRecordToSingleReports("SystemoptimierungZusammenfassung", Simulationstyp.KOSIM_OPTIMIERUNG, true, true);
            AddRecordsToSingleReports("KlaeranlagenBestand_PDF", types, true, false);
            // Chooses the name of the single Nachweis treatment-plant row: a positive
            // GetDSCountGesim result selects the Gesamtemission variant.
            if (KlaeranlageBestand.GetDSCountGesim(manager.dsKosimProcess.KlaeranlageBestand, Simulationstyp.KOSIM_NACHWEIS, 0) > 0)
            {
                // This name is built from ResxStrings and added directly, without the rmStr lookup
                // or the catching wrappers, so an exception here propagates out of the
                // constructor.
                string sName = ResxStrings.Klaeranlagen_PDF + ResxStrings.Gesamtemission;
                AddRecordToSingleReport(sName, Simulationstyp.KOSIM_NACHWEIS.ToString(), true, false);
            }
            else
                AddRecordToSingleReports("Klaeranlagen_PDF", Simulationstyp.KOSIM_NACHWEIS, true, false);

            AddRecordToSingleReports("Wasserbilanz_Flaechenbezogen_PDF", Simulationstyp.KOSIM_NACHWEIS, true, true);
            AddRecordToSingleReports("Wasserbilanz_Anlagenbezogen_PDF", Simulationstyp.KOSIM_NACHWEIS, true, true);
        }


        /// <summary>
        /// Looks up the display name once and adds one row per simulation type, in order. Any
        /// exception, from the lookup or from adding a row, is caught and ignored, and the rows for
        /// the remaining types are then not added. An empty sequence adds nothing.
        /// </summary>
        private void AddRecordsToSingleReports(string name, IEnumerable<Simulationstyp> simualtiontyps, bool mischwassernachweis, bool regenwasserbewirtung)
        {
            try
            {
                string sName = ProcessManager.rmStr.GetString(name);

                foreach (Simulationstyp s in simualtiontyps)
                {
                    AddRecordToSingleReport(sName, s.ToString(), mischwassernachweis, regenwasserbewirtung);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Single-type variant; an exception is caught and ignored, and the report is then left out
        /// of the table.
        /// </summary>
        private void AddRecordToSingleReports(string name, Simulationstyp simulationstyp, bool mischwassernachweis, bool regenwasserbewirtung)
        {
            try
            {
                string sName = ProcessManager.rmStr.GetString(name);
                AddRecordToSingleReport(sName, simulationstyp.ToString(), mischwassernachweis, regenwasserbewirtung);
            }
            catch (Exception)
            {
            }

        }

        //fills DT for Simulationstypes
        private void FillDTSimulationstype(Simulationstyp simtype)
        {
            // Name and Simtype are unique, so each simulation type may be passed only once.
            DataRow dataRow = dsRC.Tables["Simulationstype"].NewRow();
            dataRow["Name"] = simtype.ToString();
            dataRow["Simtype"] = (int) simtype;
            dsRC.Tables["Simulationstype"].Rows.Add(dataRow);
        }

        //fills DT for ReportTypes
        private void FillDTReportTypes(string name, string kuerzel)
        {
            // Name and Kuerzel are unique, so repeating either one throws.
            DataRow dataRow = dsRC.Tables["ReportTypes"].NewRow();
            dataRow["Name"] = name;
            dataRow["Kuerzel"] = kuerzel;
            dsRC.Tables["ReportTypes"].Rows.Add(dataRow);
        }

        /// <summary>
        /// New rows start hidden and disabled; the string "false" is converted to the column's
        /// Boolean type.
        /// </summary>
        private void AddRecordToSingleReport(string name, string simtype, bool bMWN, bool bRWB)
        {
            DataRow dataRow = dsRC.Tables["SingleReport"].NewRow();
            dataRow["Name"] = name;
            dataRow["Anzeigen"] = "false";
            dataRow["Enabled"] = "false";
            dataRow["Simulationstyp"] = simtype;
            dataRow["MWN"] = bMWN;
            dataRow["RWB"] = bRWB;
            // Counts the rows before adding this one, so numbering starts at 1 and rises by one
            // per row; the fifth row added gets 5.
            dataRow["Platzierung"] = dsRC.Tables["SingleReport"].Rows.Count + 1;
            dsRC.Tables["SingleReport"].Rows.Add(dataRow);
        }

        
       
    }
}
