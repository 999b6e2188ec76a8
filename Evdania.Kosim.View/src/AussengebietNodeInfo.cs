/*
 * Presents one Aussengebiet inventory row for editing in the current property grid, found by the
 * node's UserFlags. The constructor runs Init, GetData and Toggle in that order. Init reads the
 * simulation's Ueberregnung kind and Ganglinienausgabe flag and registers the property commands.
 * GetData then loads the row into the cached fields and gathers the Flaeche entries that belong to
 * this area. Toggle then shows or hides properties using the flags from Init. Each setter writes
 * both the cached field and the row, then asks the grid manager to Check or marks the project
 * modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;
using System.Drawing.Design;

namespace Evdania.Kosim.View
{
  [TypeConverterAttribute(typeof(AussengebietNodeSort))]
  public class AussengebietNodeInfo: BaseInfo
	{
		protected AussengebietNode myNode;
    protected KosimInventory.AussengebietRow row;
    protected KosimInventory.AussengebietBasisabflussRow rowBasisabfluss;
    protected Evdania.Kosim.Data.Inventory.UeberregnungKind typUeberregnung;
    protected bool bGanglinienausgabe;

    private string bezeichnung;
    private string beschreibung;
    private string regenstation;
    private double laenge;
    private double gefaelle;
    private double hoeheOben;
    private double hoeheUnten;
    private bool ganglinieAblauf;
    
    private FlaecheNodeInfo_Collection colFlaecheInfo = new FlaecheNodeInfo_Collection();
		private GKKInfo gkk = new GKKInfo();

    public AussengebietNodeInfo(AussengebietNode n)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;
      id = myNode.UserFlags;
      Init();
      GetData();
      Toggle();
		}

    public AussengebietNodeInfo()
    {
    }

    private void Init()
    {
      typUeberregnung = Simulationsgrunddaten.Ueberregnung(ref KosimProject.inventoryManager);
      bGanglinienausgabe = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
      PropertyCommands.AddRange(
        new PropertyCommand[] {
          new PropertyCommand("Regenstation", true, false),
          new PropertyCommand("HoeheOben", true, false),
          new PropertyCommand("HoeheUnten", true, false),
          new PropertyCommand("Laenge", true, false),
          new PropertyCommand("Gefaelle", true, true),
          new PropertyCommand("GanglinieAblauf", true, false),
        });
    }

    public override void Toggle()
    {
      // Regenstation is shown only for a nonzero Ueberregnung kind, and GanglinieAblauf only while
      // Ganglinienausgabe is on; the grid is refreshed so the change appears at once.
      PropertyCommands["Regenstation"].Visible = (typUeberregnung != 0);
      PropertyCommands["GanglinieAblauf"].Visible = bGanglinienausgabe;
      MainForm.App.GetCurrentPropertyGrid().Refresh();
    }

    [Browsable(false)]
		public AussengebietNode AussengebietNode
		{
			get{return myNode;}
			set{myNode = value;}
		}
		public override string ToString()
		{
			return myNode.Text;
		}
		public override void SetLabel()
		{
			myNode.SetLabel();
		}

		public string Bezeichnung
		{
			get{return bezeichnung;}
			set{
				bezeichnung = value;
                row.Bezeichnung = value;
                
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // SetLabel forwards to the node's own SetLabel once the grid check has run.
                SetLabel();
			}
		}
		public string Beschreibung
		{
			get{return beschreibung;}
			set{
				beschreibung = value;
                row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

    [Editor(typeof(FlaecheNodeInfo_CollectionEditor), typeof(UITypeEditor))]
    [TypeConverterAttribute(typeof(FlaechenCollectionConverter))]
		public FlaecheNodeInfo_Collection Flaechen
		{
			get{return colFlaecheInfo;}
		}

		[TypeConverterAttribute(typeof(System.ComponentModel.TypeConverter))]
		[Editor(typeof(RegenschreiberSelectEditor), typeof(UITypeEditor))]
		public string Regenstation
		{
			get{return regenstation;}
			set{
				regenstation = value;
				// The grid holds the station name while the row stores its ID; GetData maps the ID
				// back to a name with GetStationsname.
				row.IDRegen = Regenschreiber.GetID(ref KosimProject.inventoryManager, value);
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Laenge
    {
      get{return laenge;}
      set{
        // Length and both heights feed the slope, so each of their setters recomputes Gefaelle,
        // which also writes row.Gefaelle and runs Check.
        laenge = value;
        row.Laenge = value;
        BerechneGefaelle();
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
		public double Gefaelle
		{
			get{return gefaelle;}
			set{
        gefaelle = value;
        row.Gefaelle = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double HoeheOben
    {
      get{return hoeheOben;}
      set{
        hoeheOben = value;
        row.HoeheOben = value;
        BerechneGefaelle();
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double HoeheUnten
    {
      get{return hoeheUnten;}
      set{
        hoeheUnten = value;
        row.HoeheUnten = value;
        // There is no direct Check call here; BerechneGefaelle reaches Check through the Gefaelle
        // setter.
        BerechneGefaelle();
      }
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieAblauf
    {
      get{return ganglinieAblauf;}
      set{
        ganglinieAblauf = value;
        row.GanglinieAblauf = value;
        SetKosimProjectModified();
      }
    }

    public GKKInfo GaussKrueger
		{
			get{return gkk;}
			set{
				gkk = value;
				// Replacing the coordinate object copies its three values into the row at once;
				// SetData copies them again, but only when a row is loaded.
				row.GKKRechts = value.GKKRechts;
				row.GKKHoch = value.GKKHoch;
				row.mNN = value.mNN;
			}
		}

    public override void GetData()
    {
      // The row is looked up by the node's UserFlags, the same value the constructor stores in id.
      row = Aussengebiet.Get(ref KosimProject.inventoryManager, myNode.UserFlags);
			bezeichnung = row.Bezeichnung;
			beschreibung = row.Beschreibung;
			regenstation = Regenschreiber.GetStationsname(ref KosimProject.inventoryManager, row.IDRegen);

			gkk.GKKRechts = row.GKKRechts;
			gkk.GKKHoch = row.GKKHoch;
			gkk.mNN = row.mNN;
			ganglinieAblauf = row.GanglinieAblauf;
			hoeheOben = row.HoeheOben;
			hoeheUnten = row.HoeheUnten;
			laenge = row.Laenge;
			// This runs after the heights and length are loaded; through the Gefaelle setter it
			// also writes the recomputed slope back to the row and runs Check, so loading can
			// change the row.
			BerechneGefaelle();

			// The collection is cleared first so repeated loads do not duplicate entries. An id of
			// zero leaves it empty; otherwise every Flaeche row whose IDGebiet equals this id is
			// added.
			colFlaecheInfo.Clear();
      if (row.id != 0)
      {
        foreach (KosimInventory.FlaecheRow fl in KosimProject.inventoryManager.dsKosimInventory.Flaeche)
				{
					if (row.id == fl.IDGebiet)
					{
						colFlaecheInfo.Add(new FlaecheNodeInfo(fl.id, fl.IDGebiet, true));
					}
				}
      }
    }

    public override void SetData()
    {
      if (row != null)
      {
        row.GKKRechts = gkk.GKKRechts;
        row.GKKHoch = gkk.GKKHoch;
        row.mNN = gkk.mNN;
      }
    }
	
		public override KosimHelpID GetHelpTopic()
		{
			return KosimHelpID.AussengebietNode;
		}

		private void BerechneGefaelle() 
		{
			// Slope is the height difference times 100 divided by length. For example, heights 110
			// and 100 over a length of 500 give 2. A length of zero or less gives 0 instead of
			// dividing. Assigning through the property stores the value in the row and runs Check.
			Gefaelle = laenge > 0 ? gefaelle=(hoeheOben-hoeheUnten)*100/laenge : 0;
			// The slope is rounded to two decimals, so 1.23456 becomes 1.23, and the value passes
			// through the setter once more.
			Gefaelle = Math.Round(Gefaelle,2);
		}
	}
}
