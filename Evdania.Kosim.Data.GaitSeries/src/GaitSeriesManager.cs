/*
 * Loads one parameter curve's elements, selected by idPGanglinie, from the inventory's
 * PGanglinieElement table into a separate GaitSeries data set, writes them back, and validates
 * them. Read fills the data set as a daily or yearly curve, Write replaces the curve's inventory
 * rows through WriteTagesgang, and CheckGaitSeries checks the sum of the Y values. The constructor
 * runs Init, so the data set exists before any of these calls.
 */
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.GaitSeries
{
    /// <summary>
    /// Klasse zur Verwaltung von Ganglinien.
    /// </summary>
    public class GaitSeriesManager
    {
        public GaitSeries dsGaitSeries;
        internal KosimInventory dsKosimInventory;
        internal InventoryManager manager;
        internal ResourceManager rm;
        public int idPGanglinie;
        public int idGanglinie;
        public PGanglinieTypKind ganglinienTyp;
        public bool bVorbelegt;
        internal NumberFormatInfo nf;


        /// <summary>
        /// Konstruktor.
        /// </summary>
        public GaitSeriesManager(ref InventoryManager manager, int id, PGanglinieTypKind typ, bool vorbelegt)
        {
            this.manager = manager;
            this.dsKosimInventory = manager.dsKosimInventory;
            idPGanglinie = id;
            idGanglinie = 0;
            ganglinienTyp = typ;
            bVorbelegt = vorbelegt;
            Init();
        }


        private void Init()
        {
            dsGaitSeries = new GaitSeries();
            nf = new NumberFormatInfo();
            // With no group separator and a point as decimal separator, 1234.5 formats as "1234.5"
            // whatever the current culture is.
            nf.NumberGroupSeparator = "";
            nf.NumberDecimalSeparator = ".";
            rm = new ResourceManager("Evdania.Kosim.Data.GaitSeries.ResxStrings", GetType().Assembly);
        }


        public void Read()
        {
            string rowFilter = "IDPGanglinie = " + idPGanglinie.ToString();
            string sort = "KIndex";
            // Only current rows of this curve are taken, ordered by KIndex, so elements arrive in
            // index order.
            DataView dView = new DataView(dsKosimInventory.PGanglinieElement, rowFilter, sort, DataViewRowState.CurrentRows);
            if (dView != null && dView.Count > 0)
            {
                // For any other curve type the data set stays unchanged.
                if (ganglinienTyp == PGanglinieTypKind.Tagesgang)
                    GanglinieElement.ReadTagesgang(ref dsGaitSeries, dView);
                else if (ganglinienTyp == PGanglinieTypKind.Jahresgang)
                    GanglinieElement.ReadJahresgang(ref dsGaitSeries, dView);
            }
        }


        public void Write()
        {
            string rowFilter = "IDPGanglinie = " + idPGanglinie.ToString();
            string sort = "KIndex";
            DataView dView = new DataView(dsKosimInventory.PGanglinieElement, rowFilter, sort, DataViewRowState.CurrentRows);

            if (dView != null)
            {
                while (dView.Count > 0)
                {
                    // Deleting a row drops it from a CurrentRows view, so Count shrinks and index
                    // 0 always holds the next row to remove.
                    dView.Delete(0);
                }
            }

            GanglinieElement.WriteTagesgang(ref dsGaitSeries, ref manager);

            PGanglinie.CheckAllElements(ref manager.dsKosimInventory);
        }


        /// <summary>
        /// The sum covers every row in the data set; msg is set only when a check fails.
        /// </summary>
        public bool CheckGaitSeries(ref string msg)
        {
            double dValue = 0;
            foreach (GaitSeries.GanglinieElementRow gaSeRow in dsGaitSeries.GanglinieElement)
            {
                dValue += gaSeRow.Y;
            }
            switch (ganglinienTyp)
            {
                case PGanglinieTypKind.Tagesgang:
                    // A daily curve must sum to 24 within 0.0001, so 23.99995 passes and 23.9998
                    // fails.
                    if (dValue > (24.0001) | dValue < (23.9999))
                    {
                        msg = ResxStrings.MsgPruefsumme24;
                        return false;
                    }
                    break;
                case PGanglinieTypKind.Jahresgang:
                    // The yearly rule and its message come from CheckJahresSumme.
                    if (!GaitSeriesQuery.CheckJahresSumme(dValue, ref msg))
                        return false;
                    break;
            }
            return true;
        }
    }
}
