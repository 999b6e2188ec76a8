// TableAdapters of Moment80DataSet, written as ImportMoment8Manager calls them: each reads its table of a Moment 8
// Access database through OleDb ("SELECT * FROM <table>"; tbl_fka and tbl_tgg name the columns of the current layout, so
// an older database falls back to tbl_fka1TableAdapter and tbl_tgg1TableAdapter). OleDb with the Access provider runs on
// Windows only.
using System.Data;
using System.Data.OleDb;

namespace Evdania.Kosim.Data.Import.Moment80DataSetTableAdapters
{
    /// <summary>
    /// Common part of the adapters: connection, clear-before-fill, the select command.
    /// </summary>
    public abstract class Moment80TableAdapter
    {
        /// <summary>
        /// The SQL text behind the single select command. It is fixed by each derived adapter's
        /// constructor and cannot change afterwards.
        /// </summary>
        private readonly string selectText;
        /// <summary>
        /// Created on first use through Adapter and reused by every later fill of this instance.
        /// </summary>
        private OleDbDataAdapter adapter;
        private OleDbConnection connection;
        /// <summary>
        /// Holds exactly one command, created lazily from selectText. FillWith always uses element
        /// 0.
        /// </summary>
        private OleDbCommand[] commandCollection;

        /// <summary>
        /// Protected, so only the derived adapters below supply a query.
        /// </summary>
        protected Moment80TableAdapter(string selectText)
        {
            this.selectText = selectText;
            // True by default, so calling Fill twice replaces the table's rows instead of
            // appending them.
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        public OleDbConnection Connection
        {
            get { return connection; }
            // The field is assigned before CommandCollection is read. A command created during
            // this read therefore already starts with the new connection. An existing command is
            // repointed by the loop, so all commands follow the last value set.
            set
            {
                connection = value;
                foreach (OleDbCommand command in CommandCollection)
                {
                    command.Connection = value;
                }
            }
        }

        protected OleDbDataAdapter Adapter
        {
            get
            {
                // Built lazily. Its SelectCommand is set on every FillWith, not here.
                if (adapter == null)
                {
                    adapter = new OleDbDataAdapter();
                }
                return adapter;
            }
        }

        protected OleDbCommand[] CommandCollection
        {
            get
            {
                // Built with whatever connection is current at that moment. Callers set Connection
                // before filling; a command built earlier still picks up a later Connection
                // through the setter.
                if (commandCollection == null)
                {
                    commandCollection = new[] { new OleDbCommand(selectText, connection) };
                }
                return commandCollection;
            }
        }

        /// <summary>
        /// Shared body of every Fill. It binds the one command as SelectCommand, optionally empties
        /// the table, then fills it. As with any DbDataAdapter, a closed connection is opened for
        /// the fill and closed again.
        /// </summary>
        protected int FillWith(DataTable dataTable)
        {
            Adapter.SelectCommand = CommandCollection[0];
            if (ClearBeforeFill)
            {
                // Without this, rows from an earlier fill would stay in the table alongside the
                // new ones.
                dataTable.Clear();
            }
            // Returns the number of rows Fill added or refreshed. An empty database table gives 0.
            return Adapter.Fill(dataTable);
        }
    }

    /// <summary>
    /// Every adapter from here on only fixes its select text and the typed table that Fill accepts.
    /// All behaviour lives in FillWith.
    /// </summary>
    public class elementeTableAdapter : Moment80TableAdapter
    {
        /// <summary>
        /// With SELECT *, the adapter keeps its default MissingSchemaAction.Add, so any database
        /// column the typed table lacks is added to it as an untyped column.
        /// </summary>
        public elementeTableAdapter() : base("SELECT * FROM elemente") { }

        /// <summary>
        /// Virtual, so a derived class can replace the fill while keeping the typed signature.
        /// </summary>
        public virtual int Fill(Moment80DataSet.elementeDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class haltungslogikTableAdapter : Moment80TableAdapter
    {
        public haltungslogikTableAdapter() : base("SELECT * FROM haltungslogik") { }

        public virtual int Fill(Moment80DataSet.haltungslogikDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_all_allgTableAdapter : Moment80TableAdapter
    {
        public tbl_all_allgTableAdapter() : base("SELECT * FROM tbl_all_allg") { }

        public virtual int Fill(Moment80DataSet.tbl_all_allgDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_all_muldeTableAdapter : Moment80TableAdapter
    {
        public tbl_all_muldeTableAdapter() : base("SELECT * FROM tbl_all_mulde") { }

        public virtual int Fill(Moment80DataSet.tbl_all_muldeDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_all_regTableAdapter : Moment80TableAdapter
    {
        public tbl_all_regTableAdapter() : base("SELECT * FROM tbl_all_reg") { }

        public virtual int Fill(Moment80DataSet.tbl_all_regDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_all_stoffTableAdapter : Moment80TableAdapter
    {
        public tbl_all_stoffTableAdapter() : base("SELECT * FROM tbl_all_stoff") { }

        public virtual int Fill(Moment80DataSet.tbl_all_stoffDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_ausTableAdapter : Moment80TableAdapter
    {
        public tbl_ausTableAdapter() : base("SELECT * FROM tbl_aus") { }

        public virtual int Fill(Moment80DataSet.tbl_ausDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_bwkTableAdapter : Moment80TableAdapter
    {
        public tbl_bwkTableAdapter() : base("SELECT * FROM tbl_bwk") { }

        public virtual int Fill(Moment80DataSet.tbl_bwkDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_einTableAdapter : Moment80TableAdapter
    {
        public tbl_einTableAdapter() : base("SELECT * FROM tbl_ein") { }

        public virtual int Fill(Moment80DataSet.tbl_einDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_fkaTableAdapter : Moment80TableAdapter
    {
        /// <summary>
        /// Unlike most adapters here, it names its columns. The query therefore succeeds only if
        /// every listed column exists in tbl_fka, and the result has exactly these fourteen
        /// columns.
        /// </summary>
        public tbl_fkaTableAdapter() : base("SELECT bez, aek_fka, ed_abs, kj_qf_fka, kt_qg, kt_qh, ng, nr_reg_fka, qf_abs, qg_abs, qh_abs, qts, tf_fka, vg_fka FROM tbl_fka") { }

        public virtual int Fill(Moment80DataSet.tbl_fkaDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_jggTableAdapter : Moment80TableAdapter
    {
        public tbl_jggTableAdapter() : base("SELECT * FROM tbl_jgg") { }

        public virtual int Fill(Moment80DataSet.tbl_jggDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_samTableAdapter : Moment80TableAdapter
    {
        public tbl_samTableAdapter() : base("SELECT * FROM tbl_sam") { }

        public virtual int Fill(Moment80DataSet.tbl_samDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_smzTableAdapter : Moment80TableAdapter
    {
        public tbl_smzTableAdapter() : base("SELECT * FROM tbl_smz") { }

        public virtual int Fill(Moment80DataSet.tbl_smzDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_stoffpotentialeTableAdapter : Moment80TableAdapter
    {
        public tbl_stoffpotentialeTableAdapter() : base("SELECT * FROM tbl_stoffpotentiale") { }

        public virtual int Fill(Moment80DataSet.tbl_stoffpotentialeDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_tggTableAdapter : Moment80TableAdapter
    {
        /// <summary>
        /// Reads only three columns of tbl_tgg. The same table is also read in full by
        /// tbl_tgg1TableAdapter into a differently typed table.
        /// </summary>
        public tbl_tggTableAdapter() : base("SELECT ktg, Stdtg, atg FROM tbl_tgg") { }

        public virtual int Fill(Moment80DataSet.tbl_tggDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// tbl_tgg of older Moment versions (kl_tgg: "time;value;" pairs of a day in one column).
    /// </summary>
    public class tbl_tgg1TableAdapter : Moment80TableAdapter
    {
        /// <summary>
        /// Same table as tbl_tggTableAdapter, but with SELECT *, so it does not depend on which
        /// columns the database has.
        /// </summary>
        public tbl_tgg1TableAdapter() : base("SELECT * FROM tbl_tgg") { }

        /// <summary>
        /// Fills tbl_tgg1DataTable, not tbl_tggDataTable. The two adapters are not interchangeable.
        /// </summary>
        public virtual int Fill(Moment80DataSet.tbl_tgg1DataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_vueTableAdapter : Moment80TableAdapter
    {
        public tbl_vueTableAdapter() : base("SELECT * FROM tbl_vue") { }

        public virtual int Fill(Moment80DataSet.tbl_vueDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// Alias, Fname, backup and binaer follow the same pattern: SELECT * into the matching typed
    /// table.
    /// </summary>
    public class AliasTableAdapter : Moment80TableAdapter
    {
        public AliasTableAdapter() : base("SELECT * FROM Alias") { }

        public virtual int Fill(Moment80DataSet.AliasDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class FnameTableAdapter : Moment80TableAdapter
    {
        public FnameTableAdapter() : base("SELECT * FROM Fname") { }

        public virtual int Fill(Moment80DataSet.FnameDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class backupTableAdapter : Moment80TableAdapter
    {
        public backupTableAdapter() : base("SELECT * FROM backup") { }

        public virtual int Fill(Moment80DataSet.backupDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class binaerTableAdapter : Moment80TableAdapter
    {
        public binaerTableAdapter() : base("SELECT * FROM binaer") { }

        public virtual int Fill(Moment80DataSet.binaerDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// The isybau_ adapters below differ only in the table name they select from.
    /// </summary>
    public class isybau_flaecheTableAdapter : Moment80TableAdapter
    {
        public isybau_flaecheTableAdapter() : base("SELECT * FROM isybau_flaeche") { }

        public virtual int Fill(Moment80DataSet.isybau_flaecheDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class isybau_haltungTableAdapter : Moment80TableAdapter
    {
        public isybau_haltungTableAdapter() : base("SELECT * FROM isybau_haltung") { }

        public virtual int Fill(Moment80DataSet.isybau_haltungDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class isybau_haltungslogikTableAdapter : Moment80TableAdapter
    {
        public isybau_haltungslogikTableAdapter() : base("SELECT * FROM isybau_haltungslogik") { }

        public virtual int Fill(Moment80DataSet.isybau_haltungslogikDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class isybau_schachtTableAdapter : Moment80TableAdapter
    {
        public isybau_schachtTableAdapter() : base("SELECT * FROM isybau_schacht") { }

        public virtual int Fill(Moment80DataSet.isybau_schachtDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class logik_tmpTableAdapter : Moment80TableAdapter
    {
        public logik_tmpTableAdapter() : base("SELECT * FROM logik_tmp") { }

        public virtual int Fill(Moment80DataSet.logik_tmpDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// tbl_cab, tbl_qfr, tbl_spr and tbl_weg read whole tables in the same way as the other SELECT
    /// * adapters.
    /// </summary>
    public class tbl_cabTableAdapter : Moment80TableAdapter
    {
        public tbl_cabTableAdapter() : base("SELECT * FROM tbl_cab") { }

        public virtual int Fill(Moment80DataSet.tbl_cabDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_qfrTableAdapter : Moment80TableAdapter
    {
        public tbl_qfrTableAdapter() : base("SELECT * FROM tbl_qfr") { }

        public virtual int Fill(Moment80DataSet.tbl_qfrDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_sprTableAdapter : Moment80TableAdapter
    {
        public tbl_sprTableAdapter() : base("SELECT * FROM tbl_spr") { }

        public virtual int Fill(Moment80DataSet.tbl_sprDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    public class tbl_wegTableAdapter : Moment80TableAdapter
    {
        public tbl_wegTableAdapter() : base("SELECT * FROM tbl_weg") { }

        public virtual int Fill(Moment80DataSet.tbl_wegDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// Last adapter with a public Fill; teilnetze is read unchanged.
    /// </summary>
    public class teilnetzeTableAdapter : Moment80TableAdapter
    {
        public teilnetzeTableAdapter() : base("SELECT * FROM teilnetze") { }

        public virtual int Fill(Moment80DataSet.teilnetzeDataTable dataTable)
        {
            return FillWith(dataTable);
        }
    }

    /// <summary>
    /// tbl_fka of older Moment versions (other columns); filled through tbl_fka1TableAdapterX.FillTable.
    /// </summary>
    public class tbl_fka1TableAdapter : Moment80TableAdapter
    {
        /// <summary>
        /// Declares no Fill. FillWith is protected, so only a derived class can fill a table with
        /// this query.
        /// </summary>
        public tbl_fka1TableAdapter() : base("SELECT * FROM tbl_fka") { }
    }
}
