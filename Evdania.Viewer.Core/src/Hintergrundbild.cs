namespace Evdania.Viewer.Core
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Evdania.Extran.Database;
    using Evdania.Viewer.Core.Properties;

    /// <summary>Hintergrundbild im Diagram</summary>
    public class Hintergrundbild : DiagramBild
    {
        /// <summary>
        /// Speicherort des Hintergrundbildes
        /// </summary>
        private readonly string speicherort;

        /// <summary>
        /// Das Verzeichnis der Datenbank (absoluter Pfad ohne Datenbankname)
        /// </summary>
        private readonly string directoryDB;

        /// <summary>
        /// Initializes a new instance of the <see cref="Hintergrundbild"/> class.
        /// </summary>
        /// <param name="speicherort">Speicherort oder alternativ InH-Datei</param>
        /// <param name="xKoordLU">X-koordinate</param>
        /// <param name="yKoordLU">Y-koordinate linker unterer Eckpunkt.</param>
        /// <param name="ausdehngX">X-Ausdehung Bild</param>
        /// <param name="ausdehngY">Y-Ausdehung  Bild</param>
        /// <param name="transparenz">The transparenz.(0 - 100)</param>
        public Hintergrundbild(
           string speicherort,
           double xKoordLU,
           double yKoordLU,
           double ausdehngX,
           double ausdehngY,
           int transparenz)
           : base(xKoordLU, yKoordLU, ausdehngY)
        {
            this.speicherort = speicherort;
            // The database directory is read before CalcBildObjToShow, which needs it to resolve
            // relative paths.
            this.directoryDB = ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory;

            Bitmap bildObjToShow = this.CalcBildObjToShow();
            this.PrepareBitmapForDisplay(ausdehngX, ausdehngY, transparenz, bildObjToShow);
        }

        internal void Init()
        {
            AutoRescales = true;
        }

        /// <summary> Anzeigen, falls die Datei unter dem Path nicht gefunden oder fehlerhaft wurde </summary>
        /// <param name="path">Speicherort/Dateiname</param>
        /// <param name="ex">Exception beim Einlesen, sonst null</param>
        private void WrongOrMissingFile(string path, Exception ex = null)
        {
            StringBuilder mld = new StringBuilder();
            mld.AppendLine(Resources.ProblemMitHintergrundbild);
            mld.AppendLine();

            if (ex != null)
            {
                mld.AppendLine(ex.Message);
            }
            else
            {
                mld.AppendLine(string.Format(Resources.FileNotFoundName, path));
            }

            mld.AppendLine();
            mld.Append(Resources.HintergrundbildLoeschen);
            DialogResult antwort = MessageBox.Show(
                mld.ToString(),
                Resources.Hintergrundbild,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Error);

            if (antwort == DialogResult.Yes)
            {
                // Single quotes are doubled so a location containing an apostrophe stays inside
                // the SQL string literal.
                string del = string.Format("DELETE FROM HINTERGRUNDBILD WHERE SPEICHERORT = '{0}'", this.speicherort.Replace("'", "''"));

                try
                {
                    ViewerManager.Manager.AktuelleDatenbank.DB.ExecuteDirectNonQuery(del);
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                }
                catch (Exception exDel)
                {
                    MessageBox.Show(exDel.Message, Resources.Hintergrundbild);
                }
            }
        }

        /// <summary>
        /// Berechnet das Bild (Bitmap-Objekt), welches im Diagram angezeigt werden soll.
        /// </summary>
        /// <returns>Bitmap or null.</returns>
        private Bitmap CalcBildObjToShow()
        {
            if (string.IsNullOrEmpty(this.speicherort))
            {
                // kein gültiger Speicherort hinterlegt
                return null;
            }

            Bitmap bl = null;

            string path = HelperClass.GetAbsolutenDateipfad(this.directoryDB, this.speicherort);
            // When the path relative to the database directory does not exist, the lookup falls
            // back to the directory of the model database named in EVDANIA$VARIABLEN.
            if (!File.Exists(path))
            {
                bool found = false;
                try
                {
                    string modelDb = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'ModelDatabaseName'") as string;
                    if (!string.IsNullOrEmpty(modelDb))
                    {
                        path = Path.Combine(Path.GetDirectoryName(modelDb), this.speicherort);
                        found = File.Exists(path);
                    }
                }
                catch (Exception)
                {
                }

                // Also reached when the variable lookup threw or returned empty. In that case the
                // message shows the path relative to the database directory.
                if (!found)
                {
                    this.WrongOrMissingFile(path);
                    return null;
                }
            }

            try
            {
                // Bitmap(path) is also where corrupt or unsupported files show up; the user is
                // offered deletion and null is returned.
                bl = new Bitmap(path);
            }
            catch (Exception e)
            {
                this.WrongOrMissingFile(path, e);
                bl = null;
            }

            return bl;
        }
    }
}
