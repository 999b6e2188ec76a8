/*
 * Shows one network node in a property grid. It loads the node's inventory row, looked up by the
 * node's UserFlags, into local fields and writes edits back to that row. The main constructor
 * enables the grid, then runs Init, GetData and Toggle in that order. Toggle indexes the two
 * commands that Init registers, and the setters write through the row that GetData fetches.
 * Coordinate changes go through the GKKInfo object, while the description and the two switches
 * reach the row as soon as they are set.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View.Node;
using System.ComponentModel;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
    [TypeConverter(typeof(KnotenNodeSort))]
    public class KnotenNodeInfo : BaseInfo
    {
        protected KnotenNode myNode;
        protected KosimInventory.KnotenRow row;
        private string bezeichnung;
        [Browsable(false)]
        private string beschreibung;
        private bool ganglinieAblauf;
        private bool ganglinieZulauf;
        private GKKInfo gkk = new GKKInfo();

        public KnotenNodeInfo(KnotenNode n) : base()
        {
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            myNode = n;
            // The id comes from UserFlags, the same key GetData uses to fetch the row.
            id = myNode.UserFlags;

            Init();
            GetData();
            Toggle();
        }

        /// <summary>
        /// This constructor leaves myNode and row unset, yet ToString, SetLabel and the setters
        /// read them.
        /// </summary>
        public KnotenNodeInfo() : base()
        {
        }

        private void Init()
        {
            // ao holds whether hydrograph output is enabled in the simulation base data, and
            // Toggle shows or hides the two commands from it.
            ao = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);

            base.PropertyCommands.AddRange(new[]
            {
               new  PropertyCommand("GanglinieZulauf", true, false),
               new  PropertyCommand("GanglinieAblauf", true, false),
            });
        }

        public override void Toggle()
        {
            base.PropertyCommands["GanglinieZulauf"].Visible = ao;
            base.PropertyCommands["GanglinieAblauf"].Visible = ao;

            // The refresh is needed so that changed command visibility appears in the grid at
            // once.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }

        [Browsable(false)]
        public KnotenNode KnotenNode
        {
            get { return myNode; }
            set { myNode = value; }
        }

        public override string ToString()
        {
            return myNode.Text;
        }

        public override void SetLabel()
        {
            myNode.SetLabel();
        }

        public string Bezeichnung => bezeichnung;

        public string Beschreibung
        {
            get { return beschreibung; }
            set
            {
                beschreibung = value;
                // The value goes straight into the inventory row, so SetData does not copy it.
                row.Beschreibung = value;
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        [Browsable(false)]
        public bool GanglinieAblauf
        {
            get { return ganglinieAblauf; }
            // This setter and the inflow switch mark the project modified; the description
            // writes to the row without it.
            set
            {
                ganglinieAblauf = value;
                row.GanglinieAblauf = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        [Browsable(false)]
        public bool GanglinieZulauf
        {
            get { return ganglinieZulauf; }
            set
            {
                ganglinieZulauf = value;
                row.GanglinieZulauf = value;
                SetKosimProjectModified();
            }
        }

        public GKKInfo GaussKrueger
        {
            get { return gkk; }
            // Replacing the object copies its three values to the row at once; changes made to
            // members of the returned object reach the row only through SetData.
            set
            {
                gkk = value;
                row.GKKHoch = value.GKKHoch;
                row.GKKRechts = value.GKKRechts;
                row.mNN = value.mNN;
            }
        }

        public override void GetData()
        {
            row = Knoten.Get(ref KosimProject.inventoryManager, myNode.UserFlags);

            // If the lookup returns null, the fields keep their earlier values and SetData does
            // nothing.
            if (row != null)
            {
                bezeichnung = row.Bezeichnung;
                beschreibung = row.Beschreibung;
                ganglinieZulauf = row.GanglinieZulauf;
                ganglinieAblauf = row.GanglinieAblauf;
                gkk.GKKRechts = row.GKKRechts;
                gkk.GKKHoch = row.GKKHoch;
                gkk.mNN = row.mNN;
            }
        }

        /// <summary>
        /// Only the coordinates are copied here, because the other properties already write to the
        /// row in their setters.
        /// </summary>
        public override void SetData()
        {
            if (row != null)
            {
                row.GKKRechts = gkk.GKKRechts;
                row.GKKHoch = gkk.GKKHoch;
                row.mNN = gkk.mNN;
            }
        }
    }
}
