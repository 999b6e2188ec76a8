/*
 * Binds inventory rows to the editor's property grid through three adapter classes. RigoleNodeInfo
 * and SchachtNodeInfo each take a tree node and use its UserFlags to look up their row in GetData.
 * They copy the row's columns into fields, and each setter writes both the field and the row, then
 * calls the grid manager's Check, SetLabel or SetKosimProjectModified. Toggle shows or hides
 * properties by name, based on the hydrograph-output flag `ao`, expert mode, the throttle type and
 * the drain-pipe diameter. RigoleNodeInfo also keeps NutzbaresMuldenvolumen derived from its
 * volume and overflow curves. TemperaturGanglinieInfo reads and writes a simulation base data row
 * directly, and TemperaturGanglinienConverter shows its Ort as the grid text.
 */
using Evdania.Kosim.Data.Inventory;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Kosim.View
{
	#region RigoleNodeInfo
	/// <summary>
	/// Grid adapter for a Rigole node; fields cache the row's values, and setters write through to
	/// both field and row.
	/// </summary>
	[TypeConverter(typeof(RigoleNodeSort))]
	public class RigoleNodeInfo : BaseInfo
	{
		#region members
		/// <summary>
		/// Node whose UserFlags is the inventory key used by GetData, the GesteuertDurch setter and
		/// SKL.
		/// </summary>
		protected Evdania.Kosim.View.Node.RigoleNode myNode;
		/// <summary>
		/// Set by GetData; the setters write into it without a null check, so they need GetData to
		/// have found a row first.
		/// </summary>
		protected Evdania.Kosim.Data.Inventory.KosimInventory.RigoleRow row;

		private string bezeichnung;
		private string beschreibung;
		private double laenge;
		private double breite;
		private double hoehe;
		private Evdania.Kosim.Data.Inventory.TypDrosselabflussRigoleKind typDrosselabfluss;
		private double drosselleistung;
		/// <summary>
		/// Reset to a fresh empty element by SKL whenever the throttle type is changed.
		/// </summary>
		private BauwerkSelectElement gesteuertDurch = new BauwerkSelectElement();
		/// <summary>
		/// Its BezeichnungGesteuertDurch mirrors gesteuertDurch's label and is refreshed in
		/// GetData, the GesteuertDurch setter and SKL.
		/// </summary>
		private KennlinieDescription strKLInfo =
			new KennlinieDescription(KennlinienartKind.SteuerungDrossel);
		private double nutzbaresMuldenvolumen;
		private double porenanteil;
		private double wandstaerkeDraenrohr;
		private double draenrohrsohleUeberRigolensohle;
		private double durchmesserDraenrohr;
		private double kfWert;
		private double maxUeberlauf;
		private Evdania.Kosim.Data.Inventory.TypMaxUeberlaufRigoleKind typMaxUeberlauf;
		private double anfangsvolumen;
		private KennlinieInfo verKLInfo =
			new KennlinieInfo(KennlinienartKind.Versickerung);
		/// <summary>
		/// The volume curve and the overflow curve below are the two inputs of BerechneVolumen.
		/// </summary>
		private KennlinieInfo volKLInfo =
			new KennlinieInfo(KennlinienartKind.Volumen);
		private KennlinieInfo droKLInfo =
			new KennlinieInfo(KennlinienartKind.Drossel);
		private KennlinieInfo uebKLInfo =
			new KennlinieInfo(KennlinienartKind.Ueberlauf);
		private bool ganglinieVersickerung;
		private bool ganglinieUeberlauf;
		private bool ganglinieDrossel;
		private bool ganglinieZulauf;
		private bool ganglinieWasserstand;
		private GKKInfo gkk = new GKKInfo();
		private double bemessungshaeufigkeitSoll;
		private bool beckenOffen;
		#endregion

		#region constructors
		/// <summary>
		/// Init must run before GetData, because GetData ends in Toggle, which indexes
		/// PropertyCommands by the names Init registers. The volume and overflow curve
		/// subscriptions make any edit to those curves recompute the usable volume.
		/// </summary>
		public RigoleNodeInfo(Evdania.Kosim.View.Node.RigoleNode n)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;
			id = myNode.UserFlags;
			Init();
			GetData();
			volKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
			uebKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
			Toggle();
		}

		/// <summary>
		/// Leaves the node, row and property commands unset; nothing is loaded.
		/// </summary>
		public RigoleNodeInfo()
		{
		}
		#endregion

		/// <summary>
		/// Reads the hydrograph-output flag into `ao`, then registers one PropertyCommand per
		/// property name Toggle addresses; the four curve entries take bExpertenmodus as their
		/// second argument.
		/// </summary>
		private void Init()
		{
			ao = Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
			PropertyCommands.AddRange(new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand[]{
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieZulauf",true,false), 
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("NutzbaresMuldenvolumen",true,true), 
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieVersickerung",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieUeberlauf",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieDrossel",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieWasserstand",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Drosselleistung",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Volumenkennlinie",bExpertenmodus,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Drosselkennlinie",bExpertenmodus,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Versickerungskennlinie",bExpertenmodus,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Ueberlaufkennlinie",bExpertenmodus,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("DraenrohrsohleUeberRigolensohle",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("WandstaerkeDraenrohr",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GesteuertDurch",true,false),
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Steuerkennlinie",true,false)
						  });
		}

		/// <summary>
		/// Fired by the volume and overflow curves, whose values BerechneVolumen evaluates.
		/// </summary>
		private void Daten_KennlinieChanged(object sender, EventArgs e)
		{
			BerechneVolumen();
		}

		/// <summary>
		/// Example: with typDrosselabfluss == gesteuertDurch, Drosselleistung is hidden,
		/// GesteuertDurch and Steuerkennlinie are shown, and Drosselkennlinie stays hidden even in
		/// expert mode; any other type reverses this. The drain-pipe fields appear only when the
		/// diameter is above 0, so a diameter of 0.0 hides them. NutzbaresMuldenvolumen and
		/// Ueberlaufkennlinie are not touched here and keep the state Init gave them.
		/// </summary>
		public override void Toggle()
		{
			bool isDraenrohr = (durchmesserDraenrohr > 0);
			bool showQDrossel = false;
			bool showStrKennlinie = false;

			if (typDrosselabfluss == TypDrosselabflussRigoleKind.gesteuertDurch)
			{
				showStrKennlinie = true;
			}
			else
			{
				showQDrossel = true;
			}

			PropertyCommands["Drosselleistung"].Visible = showQDrossel;
			PropertyCommands["GesteuertDurch"].Visible = showStrKennlinie;
			PropertyCommands["Steuerkennlinie"].Visible = showStrKennlinie;

			PropertyCommands["Volumenkennlinie"].Visible = bExpertenmodus;
			PropertyCommands["Drosselkennlinie"].Visible = bExpertenmodus && !showStrKennlinie;
			PropertyCommands["Versickerungskennlinie"].Visible = bExpertenmodus;

			PropertyCommands["GanglinieZulauf"].Visible = ao;
			PropertyCommands["GanglinieDrossel"].Visible = ao;
			PropertyCommands["GanglinieVersickerung"].Visible = ao;
			PropertyCommands["GanglinieUeberlauf"].Visible = ao;
			PropertyCommands["GanglinieWasserstand"].Visible = ao;
			PropertyCommands["DraenrohrsohleUeberRigolensohle"].Visible = isDraenrohr;
			PropertyCommands["WandstaerkeDraenrohr"].Visible = isDraenrohr;

			// Redraws the grid so the visibility changes take effect at once.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		[Browsable(false)]
		public Evdania.Kosim.View.Node.RigoleNode RigoleNode
		{
			get { return myNode; }
			set { myNode = value; }
		}

		#region overrides
		/// <summary>
		/// The grid and tree display the node's text rather than the cached Bezeichnung.
		/// </summary>
		public override string ToString()
		{
			return myNode.Text;
		}

		public override void SetLabel()
		{
			myNode.SetLabel();
		}
		#endregion

		#region properties
		/// <summary>
		/// After writing through, Check lets the grid manager validate, and SetLabel refreshes the
		/// node's caption.
		/// </summary>
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set { 
				bezeichnung = value;
				row.Bezeichnung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }
			set { 
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Laenge, Breite and Hoehe all trigger BerechneVolumen, which itself reads only the
		/// overflow and volume curves, not these fields.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Laenge
		{
			get { return laenge; }
			set { 
				laenge = value;
				row.Laenge = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Breite
		{
			get { return breite; }
			set { 
				breite = value;
				row.Breite = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Hoehe
		{
			get { return hoehe; }
			set { 
				hoehe = value;
				row.Hoehe = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		/// <summary>
		/// Order matters here: the row gets the new type first, Toggle then switches visibility,
		/// and SKL rebuilds the control entry for the new type.
		/// </summary>
		[TypeConverter(typeof(TypDrosselabflussRigoleConverter))]
		public TypDrosselabflussRigoleKind TypDrosselabfluss
		{
			get { return typDrosselabfluss; }
			set { 
				typDrosselabfluss = value;
				row.TypQabDrossel = (int)value;
				Toggle();
				SKL();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Drosselleistung
		{
			get { return drosselleistung; }
			set { 
				drosselleistung = value;
				row.Drosselleistung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Stores the chosen structure's ID via BauwerkSteuerung in the slot GetSteuerungZiel
		/// returns (always 0), the same slot SKL creates. It then copies the element's label into
		/// the control curve's description.
		/// </summary>
		[Editor(typeof(Evdania.Kosim.View.BauwerkSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public BauwerkSelectElement GesteuertDurch
		{
			get { return gesteuertDurch; }
			set 
			{ 
				gesteuertDurch = value;

				Evdania.Kosim.Data.Inventory.BauwerkSteuerung.SetIDGesteuertDurch(
					ref KosimProject.inventoryManager,myNode.UserFlags,
					GetSteuerungZiel(typDrosselabfluss),
					gesteuertDurch.GetID());
				strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Replacing the description does not touch the row or mark the project modified.
		/// </summary>
		[Editor(typeof(Evdania.Kosim.View.KennlinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public KennlinieDescription Steuerkennlinie
		{
			get { return strKLInfo; }
			set { strKLInfo = value; }
		}

		/// <summary>
		/// A typed-in value lasts only until the next BerechneVolumen run, triggered by a
		/// dimension, pore or drain-pipe change, a curve change or GetData, which overwrites it.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double NutzbaresMuldenvolumen
		{
			get { return nutzbaresMuldenvolumen; }
			set { 
				nutzbaresMuldenvolumen = value;
				row.NutzbaresMuldenvolumen = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Porenanteil
		{
			get { return porenanteil; }
			set { 
				porenanteil = value;
				row.Porenanteil = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double WandstaerkeDraenrohr
		{
			get { return wandstaerkeDraenrohr; }
			set { 
				wandstaerkeDraenrohr = value;
				row.WandstaerkeDraenrohr = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double DraenrohrsohleUeberRigolensohle
		{
			get { return draenrohrsohleUeberRigolensohle; }
			set { 
				draenrohrsohleUeberRigolensohle = value;
				row.DraenrohrsohleUeberRigolensohle = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				BerechneVolumen();
				SetLabel();
			}
		}

		/// <summary>
		/// Toggle runs before BerechneVolumen because the diameter decides whether the drain-pipe
		/// fields are visible.
		/// </summary>
		[Editor(typeof(DraenrohrSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public double DurchmesserDraenrohr
		{
			get { return durchmesserDraenrohr; }
			set { 
				durchmesserDraenrohr = value;
				row.DurchmesserDraenrohr = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				Toggle();
				BerechneVolumen();
			}
		}

		[Editor(typeof(KfWertSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public double KfWert
		{
			get { return kfWert; }
			set { 
				kfWert = value;
				row.KfWert = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		/// <summary>
		/// Hidden from the grid, but still written through to the row and validated when set in
		/// code.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double MaxUeberlauf
		{
			get { return maxUeberlauf; }
			set { 
				maxUeberlauf = value;
				row.MaxUeberlauf = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[Browsable(false)]
		public TypMaxUeberlaufRigoleKind TypMaxUeberlauf
		{
			get { return typMaxUeberlauf; }
			set { 
				typMaxUeberlauf = value;
				row.TypMaxUeberlauf = (int)value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double Anfangsvolumen
		{
			get { return anfangsvolumen; }
			set { 
				anfangsvolumen = value;
				row.Anfangsvolumen = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Swapping a curve object here does not move the KennlinieChanged subscription made in the
		/// constructor; only the original volume and overflow objects trigger BerechneVolumen.
		/// </summary>
		public KennlinieInfo Versickerungskennlinie
		{
			get { return verKLInfo; }
			set { verKLInfo = value; }
		}

		public KennlinieInfo Volumenkennlinie
		{
			get { return volKLInfo; }
			set { volKLInfo = value; }
		}

		public KennlinieInfo Drosselkennlinie
		{
			get { return droKLInfo; }
			set { droKLInfo = value; }
		}

		public KennlinieInfo Ueberlaufkennlinie
		{
			get { return uebKLInfo; }
			set { uebKLInfo = value; }
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieVersickerung
		{
			get { return ganglinieVersickerung; }
			set { 
				ganglinieVersickerung = value;
				row.GanglinieVersickerung = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieUeberlauf
		{
			get { return ganglinieUeberlauf; }
			set {
				ganglinieUeberlauf = value; 
				row.GanglinieUeberlauf = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieDrossel
		{
			get { return ganglinieDrossel; }
			set { 
				ganglinieDrossel = value;
				row.GanglinieDrossel = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieZulauf
		{
			get { return ganglinieZulauf; }
			set { 
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieWasserstand
		{
			get { return ganglinieWasserstand; }
			set { 
				ganglinieWasserstand = value;
				row.GanglinieWasserstand = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double BemessungshaeufigkeitSoll
		{
			get { return bemessungshaeufigkeitSoll; }
			set { 
				bemessungshaeufigkeitSoll = value; 
				row.BemessungshaeufigkeitSoll = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		
		/// <summary>
		/// Read-only in the grid; its value comes from the row in GetData.
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]		
		public bool BeckenOffen
		{
			get { return beckenOffen; }
		}

		/// <summary>
		/// The setter copies the three coordinates into the row; SetData copies them again from
		/// gkk.
		/// </summary>
		public GKKInfo GaussKrueger
		{
			get 
			{
				return gkk;
			}
			set
			{
				gkk = value;
				row.GKKRechts = value.GKKRechts;
				row.GKKHoch = value.GKKHoch;
				row.mNN = value.mNN;
			}
		}
		#endregion

		/// <summary>
		/// Finds the row by the node's UserFlags. If there is none, all fields keep their previous
		/// values and neither BerechneVolumen nor Toggle runs. Otherwise it fills every cache,
		/// gives each curve the row id as its base element, then recomputes the volume and updates
		/// visibility.
		/// </summary>
		public override void GetData()
		{
			row = Evdania.Kosim.Data.Inventory.Rigole.Get(ref KosimProject.inventoryManager,myNode.UserFlags);

			if (null != row)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				laenge = row.Laenge;
				breite = row.Breite;
				hoehe = row.Hoehe;
				kfWert = row.KfWert;
				drosselleistung = row.Drosselleistung;
				typDrosselabfluss = (TypDrosselabflussRigoleKind)row.TypQabDrossel;
				nutzbaresMuldenvolumen = row.NutzbaresMuldenvolumen;
				porenanteil = row.Porenanteil;
				wandstaerkeDraenrohr = row.WandstaerkeDraenrohr;
				draenrohrsohleUeberRigolensohle = row.DraenrohrsohleUeberRigolensohle;
				durchmesserDraenrohr = row.DurchmesserDraenrohr;
				maxUeberlauf = row.MaxUeberlauf;
				typMaxUeberlauf = (TypMaxUeberlaufRigoleKind)row.TypMaxUeberlauf;
				anfangsvolumen = row.Anfangsvolumen;

				// Both the ID and the label come from the control entry in slot 0, since
				// GetSteuerungZiel returns 0 for every type.
				gesteuertDurch.SetID(Evdania.Kosim.Data.Inventory.BauwerkSteuerung.GetIDGesteuertDurch(
				    ref KosimProject.inventoryManager,myNode.UserFlags,
				    GetSteuerungZiel(typDrosselabfluss)));
				gesteuertDurch.SetBezeichnung(Evdania.Kosim.Data.Inventory.KosimSystem.GetBezeichnung(
				    ref KosimProject.inventoryManager,
				    Evdania.Kosim.Data.Inventory.BauwerkSteuerung.GetIDGesteuertDurch(
				    ref KosimProject.inventoryManager,myNode.UserFlags,
				    GetSteuerungZiel(typDrosselabfluss))));

				strKLInfo.IDBasiselement = row.id;
				strKLInfo.Benutzerdefiniert = true;
				strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();

				volKLInfo.IDBasiselement = row.id;
				volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;

				droKLInfo.IDBasiselement = row.id;
				droKLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;

				verKLInfo.IDBasiselement = row.id;
				verKLInfo.KennlinieBenutzerdefiniert = row.VersickerungskennlinieBenDef;

				uebKLInfo.IDBasiselement = row.id;
				uebKLInfo.KennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;

				ganglinieVersickerung = row.GanglinieVersickerung;
				ganglinieUeberlauf = row.GanglinieUeberlauf;
				ganglinieZulauf = row.GanglinieZulauf;
				ganglinieDrossel = row.GanglinieDrossel;
				ganglinieWasserstand = row.GanglinieWasserstand;
				bemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
				beckenOffen = row.BeckenOffen;
				gkk.GKKRechts = row.GKKRechts;
				gkk.GKKHoch = row.GKKHoch;
				gkk.mNN = row.mNN;

				BerechneVolumen();
				Toggle();
			}
		}
        
		/// <summary>
		/// Most fields are already in the row through their setters. This only stores each curve's
		/// user-defined flag, calls Create on each curve flagged as user-defined, and writes back
		/// the coordinates.
		/// </summary>
		public override void SetData()
		{
			if (null != row)
			{
				
				row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
				if (volKLInfo.Daten.Benutzerdefiniert) volKLInfo.Daten.Create();

				row.VersickerungskennlinieBenDef = verKLInfo.Daten.Benutzerdefiniert;
				if (verKLInfo.Daten.Benutzerdefiniert) verKLInfo.Daten.Create();

				row.DrosselkennlinieBenDef = droKLInfo.Daten.Benutzerdefiniert;
				if (droKLInfo.Daten.Benutzerdefiniert) droKLInfo.Daten.Create();

				row.UeberlaufkennlinieBenDef = uebKLInfo.Daten.Benutzerdefiniert;
				if (uebKLInfo.Daten.Benutzerdefiniert) uebKLInfo.Daten.Create();

				row.GKKRechts = gkk.GKKRechts;
				row.GKKHoch = gkk.GKKHoch;
				row.mNN = gkk.mNN;
			}
		}

		#region privates

		/// <summary>
		/// Returns 0 for every throttle type, so all control reads and writes use slot 0.
		/// </summary>
		private int GetSteuerungZiel(TypDrosselabflussRigoleKind typDrosselabfluss)
		{
			return 0;
		}

		/// <summary>
		/// Deletes the control entries in slots 0 and 2 and clears the selected controller. A
		/// Kennlinie control is then created in slot 0 only if the new type is gesteuertDurch and
		/// none exists. Example: switching to any other type leaves the node with no control entry.
		/// </summary>
		private void SKL()
		{
			Evdania.Kosim.Data.Inventory.BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 0);
			Evdania.Kosim.Data.Inventory.BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 2);
			gesteuertDurch = new BauwerkSelectElement();
			strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
            
			if (typDrosselabfluss == TypDrosselabflussRigoleKind.gesteuertDurch &&
				!BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, 0))
				BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags, BauwerkSteuerungKind.Kennlinie, 0);
		}

		/// <summary>
		/// Takes GetXMax(0) of the overflow curve and evaluates the volume curve at that x,
		/// rounding to 2 decimals. Example: a curve value of 123.456 is stored as 123.46. The
		/// result goes to the field and row directly, bypassing the setter, so no Check or SetLabel
		/// runs.
		/// </summary>
		private void BerechneVolumen()
		{
			double wMax = uebKLInfo.Daten.GetXMax(0);
			nutzbaresMuldenvolumen = volKLInfo.Daten.AuswerteX(wMax);
			nutzbaresMuldenvolumen = Math.Round(nutzbaresMuldenvolumen, 2);
			row.NutzbaresMuldenvolumen = nutzbaresMuldenvolumen;
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}
		#endregion
	}
	#endregion

	#region SchachtNodeInfo
	/// <summary>
	/// Grid adapter for a Schacht node; it follows the same write-through pattern as RigoleNodeInfo
	/// with fewer fields, and only the two hydrograph flags are toggled.
	/// </summary>
	[TypeConverter(typeof(SchachtNodeSort))]
	public class SchachtNodeInfo : BaseInfo
	{
		#region members
		/// <summary>
		/// Node whose UserFlags selects the Schacht row in GetData.
		/// </summary>
		protected Evdania.Kosim.View.Node.SchachtNode myNode;
		protected Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row;

		private string bezeichnung;
		private string beschreibung;
		private double sohlhoeheTiefpunkt;
		private int gebiet;
		private bool ganglinieAblauf;
		private bool ganglinieZulauf;
		GKKInfo gkk = new GKKInfo();
		#endregion

		#region constructors
		/// <summary>
		/// Init runs first because Toggle indexes the two commands it registers; unlike the Rigole
		/// class, GetData here does not call Toggle, so the constructor does.
		/// </summary>
		public SchachtNodeInfo(Evdania.Kosim.View.Node.SchachtNode n)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;
			id = myNode.UserFlags;
			Init();
			GetData();
			Toggle();
		}

		public SchachtNodeInfo()
		{
		}
		#endregion

		private void Init()
		{
			ao = Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
			PropertyCommands.AddRange(new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand[]{
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieZulauf",true,false), 
							  new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieAblauf",true,false)
						  });
		}

		/// <summary>
		/// Both hydrograph flags follow the simulation's output setting only.
		/// </summary>
		public override void Toggle()
		{
			PropertyCommands["GanglinieZulauf"].Visible = ao;
			PropertyCommands["GanglinieAblauf"].Visible = ao;

			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		[Browsable(false)]
		public Evdania.Kosim.View.Node.SchachtNode SchachtNode
		{
			get { return myNode; }
			set { myNode = value; }
		}

		#region overrides
		public override string ToString()
		{
			return myNode.Text;
		}

		public override void SetLabel()
		{
			myNode.SetLabel();
		}
		#endregion

		#region properties
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set { 
				bezeichnung = value;
				row.Bezeichnung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }
			set { 
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Hidden from the grid; the setter refreshes the node label and marks the project
		/// modified.
		/// </summary>
		[TypeConverter(typeof(DoubleConverter))]
		[Browsable(false)]
		public double SohlhoeheTiefpunkt
		{
			get { return sohlhoeheTiefpunkt; }
			set { 
				sohlhoeheTiefpunkt = value;
				row.SohlhoeheTiefpunkt = value;
				SetLabel();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Writes the row's IDGebiet but calls neither Check, SetLabel nor SetKosimProjectModified.
		/// </summary>
		[Browsable(false)]
		public int Gebiet
		{
			get { return gebiet; }
			set { 
				gebiet = value;
				row.IDGebiet = value;
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieAblauf
		{
			get { return ganglinieAblauf; }
			set { 
				ganglinieAblauf = value;
				row.GanglinieAblauf = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]		
		public bool GanglinieZulauf
		{
			get { return ganglinieZulauf; }
			set { 
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				SetKosimProjectModified();
			}
		}

		public GKKInfo GaussKrueger
		{
			get 
			{
				return gkk;
			}
			set
			{
				gkk = value;
				row.GKKHoch = value.GKKHoch;
				row.GKKRechts = value.GKKRechts;
				row.mNN = value.mNN;
			}
		}
		#endregion

		/// <summary>
		/// Loads by the node's UserFlags; if no row is found, the cached fields stay as they were.
		/// </summary>
		public override void GetData()
		{
			row = Evdania.Kosim.Data.Inventory.Schacht.Get(ref KosimProject.inventoryManager,myNode.UserFlags);

			if (null != row)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				gebiet = row.IDGebiet;
				sohlhoeheTiefpunkt = row.SohlhoeheTiefpunkt;
				ganglinieZulauf= row.GanglinieZulauf;
				ganglinieAblauf = row.GanglinieAblauf;
				gkk.GKKRechts = row.GKKRechts;
				gkk.GKKHoch = row.GKKHoch;
				gkk.mNN = row.mNN;
			}
		}

		/// <summary>
		/// Only the coordinates are written here; every other field reaches the row in its setter.
		/// </summary>
		public override void SetData()
		{
			if (null != row)
			{
				row.GKKRechts = gkk.GKKRechts;
				row.GKKHoch = gkk.GKKHoch;
				row.mNN = gkk.mNN;
			}
		}


	}
	#endregion

	#region TemperaturGanglinieInfo
	/// <summary>
	/// Holds no cached copies; each get reads the simulation base data row, so the grid always
	/// shows its current content.
	/// </summary>
	public class TemperaturGanglinieInfo : BaseInfo
	{
		private KosimInventory.SimulationsgrunddatenRow _row;

		public TemperaturGanglinieInfo(KosimInventory.SimulationsgrunddatenRow row)
		{
			_row = row;
		}

		[ReadOnly(true)]
			public string Datei
		{
			// A null column is shown as an empty string.
			get { return _row.IsTemperaturDateiNull() ? "" : _row.TemperaturDatei; }
			set 
			{ 
				// Writes and marks the project modified only when the column is null or differs,
				// so re-entering the same file name leaves the project unmodified.
				if (_row.IsTemperaturDateiNull() || _row.TemperaturDatei != value)
				{
					_row.TemperaturDatei = value;
					SetKosimProjectModified();
				}
			}
		}

		[ReadOnly(true)]
		public string Ort
		{
			get 
			{ 
				// A null column is shown as an empty string.
				return _row.IsTemperaturOrtNull() ? "" : _row.TemperaturOrt;
			}
			set 
			{ 
				// Writes unconditionally and does not mark the project modified.
				_row.TemperaturOrt = value;
			}
		}
	}

	/// <summary>
	/// Gives a TemperaturGanglinieInfo its Ort as the collapsed text in the grid while keeping it
	/// expandable.
	/// </summary>
	class TemperaturGanglinienConverter: ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			// Any other target type or value goes to the base ExpandableObjectConverter.
			if (destType == typeof(string) && value is TemperaturGanglinieInfo)
			{
				return (value as TemperaturGanglinieInfo).Ort;
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}




	#endregion


}
