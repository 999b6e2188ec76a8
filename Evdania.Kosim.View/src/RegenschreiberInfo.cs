using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Information zu einem Regenschreiber
    /// </summary>
    [TypeConverter(typeof(RegenschreiberSort))]
    public class RegenschreiberInfo : BaseInfo
    {
        private TreeNode myNode = null;
        protected KosimInventory.RegenschreiberRow row = null;
        private RegenschreiberKind regenformat;
        private RegenstationInfo regenstation = new RegenstationInfo();
        private string beschreibung;
        private int intervallbreite = 0;
        private double vorregenAnfang = 0;

        /// <summary>
        /// Konstruktionsanweisung
        /// </summary>
        public RegenschreiberInfo(int id, TreeNode tn)
        {
            // The property grid is enabled before the data is loaded.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            this.id = id;
            this.myNode = tn;
            GetData();
        }

        /// <summary>
        /// Anzeigetext in TreeEdit
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Zugehoeriger TreeNode
        /// </summary>
        [Browsable(false)]
        public TreeNode TreeNode
        {
            get { return myNode; }
            set { myNode = value; }
        }

        /// <summary>
        /// Regenformat (wird in PropertyGrid angezeigt)
        /// </summary>
        public RegenschreiberKind Regenformat
        {
            get { return regenformat; }
        }

        /// <summary>
        /// Beschreibung (wird in PropertyGrid angezeigt)
        /// </summary>
        public string Beschreibung
        {
          get { return beschreibung; }
          set
          {
              this.beschreibung = value;
              this.row.Beschreibung = value;
              // Any change to the description marks the project as modified, even when the value
              // is unchanged.
              SetKosimProjectModified();
          }
        }

        /// <summary>
        /// Intervallbreite (wird in PropertyGrid angezeigt)
        /// </summary>
        public int Intervallbreite
        {
            get { return intervallbreite; }
        }

        /// <summary>
        /// Zeitraum zwischen angezeigtem anfang der Regen und Start der Rechnung (wird in PropertyGrid angezeigt)
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double VorregenAnfang
        {
            get { return vorregenAnfang; }
            // Like Beschreibung, this setter marks the project as modified.
            set
            {
                this.vorregenAnfang = value;
                this.row.VorregenAnfang = value;
                SetKosimProjectModified();
            }
        }

        /// <summary>
        /// Regenstation/Pfad (wird in PropertyGrid angezeigt)
        /// </summary>
        [Editor(typeof(RegenFolderEditor), typeof(UITypeEditor))]
        public RegenstationInfo Regenstation
        {
            get { return regenstation; }
            set
            {
                // The previous station is kept so it can be restored when the manager's check
                // rejects the new one.
                RegenstationInfo regenstationAlt = regenstation;
                this.regenstation = value;
                // The new time step is written to the row before Check runs, so the check sees the
                // candidate value; on rejection the row's previous step is restored.
                this.row.Intervallbreite = value.Intervallbreite;

                // Unzulaessigen Zeitschritt bzw. Format abfangen:
                if (MainForm.App.GetCurrentPropertyGridManager().Check())
                {
                    // Only an accepted station updates the cached time step, the tree node text
                    // and the grid display.
                    this.intervallbreite = value.Intervallbreite;
                    this.row.Stationsname = value.Stationsname;
                    this.row.Pfad = value.Pfad;
                    this.myNode.Text = value.Stationsname;

                    // Refresh makes the grid show the new read-only Intervallbreite, which is not
                    // set through its own property.
                    MainForm.App.GetCurrentPropertyGrid().Refresh();
                }
                else
                {
                    // On rejection the displayed station reverts and the row keeps its previous
                    // name, path and time step.
                    this.regenstation = regenstationAlt;
                    if (regenstationAlt.Stationsname != null)
                        this.row.Stationsname = regenstationAlt.Stationsname;
                    if (regenstationAlt.Pfad != null)
                        this.row.Pfad = regenstationAlt.Pfad;
                    this.row.Intervallbreite = this.intervallbreite;
                }
            }
        }

        /// <summary>
        /// Ueberschreibt die Methode der Basisklasse
        /// </summary>
        public override void GetData()
        {
            // The row may be null for an unknown id; every setter then dereferences a null row.
            KosimInventory.RegenschreiberRow aRow = Evdania.Kosim.Data.Inventory.Regenschreiber.Get(ref KosimProject.inventoryManager, id);
            this.row = aRow;
            if (aRow != null)
            {
                this.regenformat = (RegenschreiberKind)aRow.regenformat;
                this.beschreibung = aRow.Beschreibung;
                // The existing station object is filled in place, so no time step is copied from
                // the row into it.
                this.regenstation.SetStation(aRow.Stationsname);
                this.regenstation.SetPfad(aRow.Pfad);
                this.intervallbreite = aRow.Intervallbreite;
                this.vorregenAnfang = aRow.VorregenAnfang;
            }
        }

        /// <summary>
        /// Ueberschreibt die Methode der Basisklasse
        /// </summary>
        public override void SetData()
        {
            if (this.row != null)
            {
                // The time step and lead-in time are not written here; they reach the row only
                // through their setters.
                this.row.regenformat = (int)this.regenformat;
                this.row.Beschreibung = this.beschreibung;
                // Null station name or path leaves the stored row values untouched.
                if (this.regenstation.Stationsname != null)
                    this.row.Stationsname = this.regenstation.Stationsname;
                if (this.regenstation.Pfad != null)
                    this.row.Pfad = this.regenstation.Pfad;

           }
        }
    }
}
