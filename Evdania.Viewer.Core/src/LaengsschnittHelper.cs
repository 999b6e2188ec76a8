/*
 * Connects the longitudinal-section control to the database that is open in the viewer manager. It
 * checks whether that database is open and opens a section window with its own launcher. It stores
 * or deletes the path of the section settings file and checks that the stored file still loads. It
 * also saves a section's nodes and edges as a named group. Each method reads the current database
 * from ViewerManager.Manager at call time, so a result always refers to whichever database is
 * current at that moment.
 */
namespace Evdania.Viewer.Core
{
    using System;
    using Evdania.Extran.Database;
    using Evdania.Gui.Controls;
    using Evdania.Gis.Viewer;

    /// <summary>
    /// Hilfsklasse um Längsschnitt Operationen die das "EVDANIA-Control" benötigt ausführen zu können (z.B. für die Längsschnittdatenermittlung (DB-Abfrage)
    /// </summary>
    public class LaengsschnittHelper : ILaengsschnitthelper
    {
        public LaengsschnittHelper()
        {
        }

        public bool CheckIsDbAvailable()
        {
            // A database counts as available only when the DB object exists and reports itself
            // open; a closed connection gives false just like a missing one.
            if (ViewerManager.Manager.AktuelleDatenbank.DB == null || !ViewerManager.Manager.AktuelleDatenbank.DB.IsOpen)
            {
                return false;
            }

            return true;
        }

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
        {
            // The launcher constructor throws InvalidOperationException when the current view
            // configuration has no Laengsschnitt node, so no control is created in that case.
            var lLauncher = new LaengsschnittLauncher(laengsschnittDefintion);
            var uc = new UcShowLaengsschnitt(ViewerManager.Manager.MainForm, lLauncher, new System.IO.FileInfo(ViewerManager.Manager.AktuelleDatenbank.Dateiname), ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
            uc.Database = ViewerManager.Manager.AktuelleDatenbank.Dateiname;
            uc.DoSetCustromUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
            // The control is added to the current database's control list before it is placed, so
            // the database keeps track of it.
            ViewerManager.Manager.AktuelleDatenbank.alleControls.Add(uc); // Hinweis TFS 6050: **34
            uc.PlaceUserControl();
        }

        /// <summary>
        /// Falls back to an empty string when no database is current, instead of reading Basename
        /// from null.
        /// </summary>
        public string DatenbankName => ViewerManager.Manager.AktuelleDatenbank == null ? string.Empty : ViewerManager.Manager.AktuelleDatenbank.Basename;

        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
        {
            // Returns false without a message when the name or extension fails validation; a
            // missing file shows a message and also returns false.
            if (Projekteinstellung.ValidateDateiname(fileName, HelperClassLaengsschnitt.FileExtension))
            {
                if (!System.IO.File.Exists(fileName))
                {
                    System.Windows.Forms.MessageBox.Show("Datei existiert nicht");
                    return false;
                }

                var fi = new System.IO.FileInfo(fileName);
                // The stored path is the file's directory made relative to the database directory,
                // plus the file name, so the entry still resolves if the project folder moves.
                var relDateipfad = System.IO.Path.Combine(HelperClass.GetRelativpfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, fileName), fi.Name);
                ProjektEinstellDateiViewer.SaveProjEinstellDateipfadInDB(fi.Name, relDateipfad);
                // The database entry and the in-memory state are both updated, so later validity
                // checks use the new path without reloading.
                ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei = relDateipfad;
                ViewerManager.Manager.AktuelleDatenbank.ProjEinstLaengsschnitt = projEinstellgLaengsschnitt;
            }
            else
            {
                return false;
            }

            return true;
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            if (string.IsNullOrEmpty(relDateipfad))
            {
                return;
            }

            string abs;
            // A path that does not exist as given but starts with ".\" is taken as already
            // relative and used unchanged; any other path is converted the same way
            // SaveProjEinstPathInDB converts it.
            if (!new System.IO.FileInfo(relDateipfad).Exists && relDateipfad.StartsWith(@".\"))
            {
                abs = relDateipfad;
            }
            else
            {
                abs = System.IO.Path.Combine(
                    HelperClass.GetRelativpfad(
                        ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory,
                        relDateipfad),
                    new System.IO.FileInfo(relDateipfad).Name);
            }

            ProjektEinstellDateiViewer.DeleteProjEinstellgDateipfadInDB(abs);
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            // Returns an empty string both when no path is stored and when the file loads without
            // an exception; only a load failure gives the resource message.
            if (string.IsNullOrEmpty(ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei))
            {
                return string.Empty;
            }

            Projekteinstellung.LoadFromFile(HelperClass.GetAbsolutenDateipfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei), out Projekteinstellung _, out Exception ex);
            if (ex == null)
            {
                return string.Empty;
            }

            return Properties.Resources.LS_RelDateipfadInvalid;
        }

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
        {
            var g = new GruppenHelper(ViewerManager.Manager.AktuelleDatenbank.DB);
            // When the name already exists, only a Yes answer continues, and creation then goes
            // ahead under the same name; any other answer leaves the database untouched.
            if (g.Exist(bezeichnung))
            {
                if (System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.GruppeExistiert, bezeichnung), string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            var gruppenId = g.CreateGruppe(bezeichnung, kommentar);
            // Nodes are assigned with the element kind "SCHACHT" and edges with "ROHR", both under
            // the same group id.
            g.CreateGruppenzuordnungKnoten(bezeichnung, gruppenId, laengsschnittDefinition.Knotenliste, "SCHACHT");
            g.CreateGruppenzuordnungKanten(bezeichnung, gruppenId, laengsschnittDefinition.Kantenliste, "ROHR");
            // Nothing from the group creation is committed until both assignment steps have run.
            g.Commit();
        }
    }
}
