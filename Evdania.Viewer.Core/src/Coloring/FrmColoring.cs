/*
 * Hosts the coloring dialog for the viewer. The constructor wires a result database, grid setter,
 * read/write helper and an EinfaerbungenSetzen for the given database into the base form. The two
 * button classes at the end forward their clicks back to the form. Each public action looks up the
 * page for the active tab, falls back to the form's setter when the page has none, and delegates
 * to it. Network-tracing pages colour and reset themselves. Closing the form saves the active page
 * and the settings.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;
using System;
using System.Windows.Forms;

namespace Evdania.Viewer.Core.Coloring
{
    public class FrmColoring : global::Evdania.Coloring.FrmColoring
    {
        private DatenbankManager _dbMan;
        /// <summary>
        /// The form itself, viewed through IColoringUI, so the constructor and actions reach the
        /// interface's page and helper members.
        /// </summary>
        private global::Evdania.Coloring.IColoringUI _coloring;
        private global::Evdania.Coloring.GridSetter _gridSetter;
        private ResultDatabase _resultDatabase;

        public DatenbankManager DatenbankManager { get { return _dbMan; } }

        public override global::Evdania.Coloring.IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(global::Evdania.Coloring.IStatistikUI statistikui)
        {
            // Without a coloring table on the active page no assistant can be built, so callers
            // get null and must handle it.
            if (statistikui.EinfaerbenPage.EinfaerbungUI.GetTable() == null) return null;

            return new global::Evdania.Coloring.EinfaerbenAssistentManager(statistikui, statistikui.EinfaerbenPage.EinfaerbungUI.GetTable(), statistikui.EinfaerbenPage.EinfaerbungUI.ActiveEinfaerbung, _resultDatabase.DataBase);
        }

        public FrmColoring(EExecutingProgram program, DatenbankManager dbMan, bool optionStrassenablaeufeVisible)
            : base(program)
        {
            // Routes database-tool log messages to the application logger before any database
            // object is created below.
            Evdania.Extran.Database.DatabaseTools.LogMessage = new Evdania.Extran.Database.DatabaseTools.LogMessageDelegate(Evdania.IO.Logger.Log.Message);

            this._coloring = this;
            this._dbMan = dbMan;
            // Result data come from the result database belonging to dbMan, not necessarily from
            // the currently active one.
            this._resultDatabase = ViewerManager.Manager.GetResultDatabase(dbMan);
            this._gridSetter = new global::Evdania.Coloring.GridSetterErgebnis(_resultDatabase.DataBase, base.UseEditor);
            this._gridSetter.UseEditor = base.UseEditor;
            this._coloring.EinfaerbenLoeschenSpeichernImport = new EinfaerbenLoeschenSpeichernImport(this);
            this._coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe = new EinfaerbenZuruecksAnzeigenSchliessenHilfe(this);
            global::Evdania.Coloring.EinfaerbungReadWriteErgebnis einfaerbungReadWriteErgebnis = new global::Evdania.Coloring.EinfaerbungReadWriteErgebnis(_resultDatabase, Evdania.Viewer.Core.Properties.ConfigRessources.ResourceManager);
            this._coloring.EinfaerbungReadWrite = einfaerbungReadWriteErgebnis;
            einfaerbungReadWriteErgebnis.Convert();
            this._coloring.EinfaerbungenSetzen = new EinfaerbungenSetzen(_dbMan);
            // _ergebnisse.Init receives the read/write helper, grid setter and setter assigned
            // above, so those assignments must come first; base.Init runs last.
            this._ergebnisse.Init(this._coloring.EinfaerbungReadWrite, this._gridSetter, base.EinfaerbungenSetzen, optionStrassenablaeufeVisible);
            base.Init();
            this.Load += new EventHandler(this.FrmColoring_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmColoring_FormClosing);
        }

        /// <summary>
        /// Die Einfärbung der aktuellen Kategorie wird durchgeführt.
        /// </summary>
        public void Einfaerben()
        {
            global::Evdania.Coloring.IEinfaerbenPage page;
            // When no page is registered for the active tab, nothing happens.
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                // A page without its own setter gets the form's setter stored on it, so later
                // calls reuse it.
                if (page.EinfaerbungenSetzen == null)
                    page.EinfaerbungenSetzen = base.EinfaerbungenSetzen;

                // Exact type comparison: only UCNetzverfolgung itself takes this path; a derived
                // page would go through the generic setter below.
                if (page.GetType() == typeof(global::Evdania.Coloring.UCNetzverfolgung))
                {
                    (page as global::Evdania.Coloring.UCNetzverfolgung).Einfaerben();
                    return;
                }

                // Einfärben aufrufen
                page.EinfaerbungenSetzen.Einfaerben(page.EinfaerbungUI.ActiveEinfaerbung);
            }
        }

        /// <summary>
        /// Die Einfärbung der aktuellen Kategorie wird zurückgesetzt.
        /// </summary>
        public void Zuruecksetzen()
        {
            global::Evdania.Coloring.IEinfaerbenPage page;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                if (page.EinfaerbungenSetzen == null)
                    page.EinfaerbungenSetzen = base.EinfaerbungenSetzen;

                // Tracing pages undo their own coloring; the generic Aufheben with the active
                // coloring is not used for them.
                if (page.GetType() == typeof(global::Evdania.Coloring.UCNetzverfolgung))
                {
                    (page as global::Evdania.Coloring.UCNetzverfolgung).Aufheben();
                    return;
                }

                // Einfärben aufheben aufrufen
                page.EinfaerbungenSetzen.Aufheben(page.EinfaerbungUI.ActiveEinfaerbung);
            }
        }

        /// <summary>
        /// Es wird die Färbung für alle Kategorien zurückgesetzt.
        /// </summary>
        public void AllesZuruecksetzen()
        {
            // There is no tracing-page branch here; the parameterless Aufheben of the page's
            // setter is called, which in EinfaerbungenSetzen clears all colours of the database.
            global::Evdania.Coloring.IEinfaerbenPage page;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                if (page.EinfaerbungenSetzen == null)
                    page.EinfaerbungenSetzen = base.EinfaerbungenSetzen;

                // Einfärben aufheben aufrufen
                page.EinfaerbungenSetzen.Aufheben();
            }
        }

        /// <summary>
        /// Der Import für die aktuelle Kategorie wird aufgerufen.
        /// </summary>
        public void Import()
        {
            global::Evdania.Coloring.IEinfaerbenPage page;
            // Import, Save and Delete only delegate to the active page and do nothing without one.
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                // Import aufrufen
                page.Import();
            }
        }

        /// <summary>
        /// Die aktuelle Einfärbung wird gespeicher.
        /// </summary>
        public void Save()
        {
            global::Evdania.Coloring.IEinfaerbenPage page;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                // Speichern aufrufen
                page.Save();
            }
        }

        /// <summary>
        /// Die Einfärbung der aktuellen Kategorie wird gelöscht.
        /// </summary>
        public void Delete()
        {
            global::Evdania.Coloring.IEinfaerbenPage page;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out page))
            {
                // Löschen aufrufen
                page.Loeschen();
            }
        }

        /// <summary>
        /// Dialog wird geschlossen.
        /// </summary>
        public void CloseDialog()
        {
            base.Close();
        }

        private void FrmColoring_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Persists the active page's coloring and the user settings on close; any exception is
        /// swallowed so the form still closes.
        /// </summary>
        private void FrmColoring_FormClosing(object sender, EventArgs e)
        {
            try
            {
                Save();
                Evdania.Viewer.Core.Properties.Settings.Default.Save();
            }
            catch { }
        }
    }

    /// <summary>
    /// Replaces the base handlers for the import, save and delete buttons with calls into the
    /// owning FrmColoring, so these buttons act on its active page.
    /// </summary>
    public class EinfaerbenLoeschenSpeichernImport : global::Evdania.Coloring.EinfaerbenLoeschenSpeichernImport
    {
        private FrmColoring frmColoring;

        public EinfaerbenLoeschenSpeichernImport(FrmColoring frm)
        {
            frmColoring = frm;
        }

        protected override void btnImport_Click(object sender, EventArgs e)
        {
            frmColoring.Import();
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            frmColoring.Save();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            frmColoring.Delete();
        }
    }

    /// <summary>
    /// Forwards the help, close, reset, reset-all and coloring buttons to the owning form; the
    /// close button goes through Close, so the Closing handler still saves.
    /// </summary>
    public class EinfaerbenZuruecksAnzeigenSchliessenHilfe : global::Evdania.Coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe
    {
        private FrmColoring frmColoring;

        public EinfaerbenZuruecksAnzeigenSchliessenHilfe(FrmColoring frm)
        {
            frmColoring = frm;
        }

        public override void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.Einfaerben);
        }

        public override void btnSchliessen_Click(object sender, EventArgs e)
        {
            frmColoring.Close();
        }

        public override void btnZuruecksetzen_Click(object sender, EventArgs e)
        {
            frmColoring.Zuruecksetzen();
        }

        public override void btnAllesZuruecksetzen_Click(object sender, EventArgs e)
        {
            frmColoring.AllesZuruecksetzen();
        }

        public override void btnEinfaerben_Click(object sender, EventArgs e)
        {
            frmColoring.Einfaerben();
        }
    }
}
