/*
 * Restores a form's size and desktop position from the viewer settings on load and writes them
 * back on closing, keyed by a title derived from the window caption. On Load the form is owned by
 * the viewer's main form, finds the settings entry whose Title matches TitleSearch, and applies
 * height, width and position, preferring values passed to the SetFenster methods over stored ones.
 * Those setters only take effect if called before Load. On closing in normal window state the
 * entry is found or created and the current bounds are stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core
{
    public partial class FrmResizeFensterBasis : FrmBaseWithViewerLogo
    {
        public FrmResizeFensterBasis()
        {
            this.InitializeComponent();

        }


        private void FrmResizeFensterBasis_Load(object sender, EventArgs e)
        {
            // Returns before any settings or ViewerManager access while the form is hosted in the
            // designer.
            if (DesignMode)
            {
                return;
            }

            this.Owner = ViewerManager.Manager.Form;
            
            EinstellungenFenster f = ViewerManager.Settings.Fenster.Find(
                delegate(EinstellungenFenster fl) { return fl.Title == this.TitleSearch(); });

            // Without a stored entry nothing is applied, not even values given through the
            // SetFenster methods.
            if (f != null)
            {
                if (fensterHeight != null)
                {
                    this.Height = (int)fensterHeight;
                }
                else
                {
                    this.Height = f.Height;
                }

                if (fensterWidth != null)
                {
                    this.Width = (int)fensterWidth;
                }
                else
                {
                    this.Width = f.Width;
                }

                int newfensterposX;
                int newfensterposY;

                // Both coordinates are always set together by SetFensterLocation, so a partial
                // override cannot occur.
                if (fensterLocX != null && fensterLocY != null)
                {
                    newfensterposX = (int)fensterLocX;
                    newfensterposY = (int)fensterLocY;
                }
                else
                {
                    newfensterposX = f.X;
                    newfensterposY = f.Y;
                }

                // An invalid position leaves the form at its default location while the size is
                // still applied.
                if (HelperClassGeneral.IsCoordinateValid(newfensterposX, newfensterposY))
                {
                    this.SetDesktopLocation(newfensterposX, newfensterposY);
                }
            }


        }

        private void FrmResizeFensterBasis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Minimized or maximized bounds are not saved, so the last normal size and position
            // are kept.
            if (this.WindowState != FormWindowState.Normal)
            {
                return;
            }

            EinstellungenFenster f = ViewerManager.Settings.Fenster.Find(
                delegate(EinstellungenFenster fl) { return fl.Title == this.TitleSearch(); });

            // The first close of a form with an unknown title adds a new entry to the settings
            // list.
            if (f == null)
            {
                f = new EinstellungenFenster();
                f.Title = this.TitleSearch();
                ViewerManager.Settings.Fenster.Add(f);
            }
            // Einstellungen speichern
            f.HeightSpecified = true;
            f.Height = this.Height;
            f.WidthSpecified = true;
            f.Width = this.Width;
            f.X = this.DesktopLocation.X;
            f.Y = this.DesktopLocation.Y;
        }



        /// <summary>
        /// besondere Behandlung bei Diagrammen: Fenstertitle enthält die GL
        /// </summary>
        /// <returns></returns>
        private string TitleSearch()
        {
            string strTitel = this.Text;

            // Example: "Report: A - B" is cut at " - " to "Report: A", then at ":" to "Report", so
            // variants of a caption share one entry.
            if (strTitel.Contains(" - "))
            {
                strTitel = strTitel.Substring(0, strTitel.IndexOf(" - "));
            }
            if (strTitel.Contains(":"))
            {
                strTitel = strTitel.Substring(0, strTitel.IndexOf(":"));
            }

            return strTitel;
        }


        /// <summary>
        /// Null until SetFensterLocation accepts a position; on Load it then replaces the stored
        /// position.
        /// </summary>
        private int? fensterLocX;
        private int? fensterLocY;
        /// <summary>
        /// Positionieren des Fensters, falls gültig
        /// <para>Die Angabe muss relativ sein</para>
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetFensterLocation(int x, int y)
        {
            // Zero or negative coordinates are ignored and any earlier accepted position stays in
            // effect.
            if (x > 0 && y > 0 && HelperClassGeneral.IsCoordinateValid(x, y))
            {
                this.fensterLocX = x;
                this.fensterLocY = y;
            }
        }

        private int? fensterHeight;
        /// <summary>
        /// Fensterhöhe vorgeben
        /// </summary>
        /// <param name="height"></param>
        public void SetFensterHeight(int height)
        {
            // A height of zero or less is ignored and the stored height is used on Load.
            if (height > 0)
            {
                this.fensterHeight = height;
            }
        }

        private int? fensterWidth;
        /// <summary>
        /// Fensterbreite vorgeben
        /// </summary>
        /// <param name="width"></param>
        public void SetFensterWidth(int width)
        {
            // Same rule as for the height: zero or negative widths are ignored.
            if (width > 0)
            {
                this.fensterWidth = width;
            }
        }
    }
}
