/*
 * Edits one rainwater-use structure in the property grid by mirroring the inventory row found
 * under the node's UserFlags key into fields and handing them out through grid properties. The
 * constructor registers the grid commands, loads the row through GetData, hooks volume and
 * overflow curve changes, and then runs Toggle. Most setters write the new value to both the field
 * and the row at once. SetData persists only the three curve flags and the coordinates. Changing
 * the outflow type runs Toggle and SKL, which rebuild the control record under target 0. Curve
 * edits recompute both volumes through BerechneVolumen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Misc.CustomControls;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
  [TypeConverter(typeof(RegenwassernutzungNodeSort))]
  public class RegenwassernutzungNodeInfo : BaseInfo
  {
    protected RegenwassernutzungNode myNode;
    /// <summary>
    /// Inventory row for this node, or null when the lookup in GetData finds none; every value
    /// setter writes through to it.
    /// </summary>
    protected KosimInventory.RegenwassernutzungRow row;

    private string bezeichnung;
    private string beschreibung;
    private double nutzungsvolumen;
    private double retentionsvolumen;
    /// <summary>
    /// Bound to the rainwater-use period kind, so the period editor offers only periods of that
    /// kind.
    /// </summary>
    private PeriodeSelectElement periodeEntnahme = new PeriodeSelectElement(TypPeriodeKind.Regenwassernutzung);
    private double mittlereEntnahmerate;
    private TypDrosselleistungRegenwassernutzungKind typDrosselleistung;
    private double drosselleistung;
    private BauwerkSelectElement gesteuertDurch = new BauwerkSelectElement();
    /// <summary>
    /// Describes the control curve and shows the controlling structure's name, which GetData and
    /// the GesteuertDurch setter keep current.
    /// </summary>
    private KennlinieDescription strKLInfo = new KennlinieDescription(KennlinienartKind.SteuerungDrossel);
    private double anfangsvolumen;
    private KennlinieInfo volKLInfo = new KennlinieInfo(KennlinienartKind.Volumen);
    private KennlinieInfo droKLInfo = new KennlinieInfo(KennlinienartKind.Drossel);
    private KennlinieInfo uebKLInfo = new KennlinieInfo(KennlinienartKind.Ueberlauf);
    private bool ganglinieEntnahme;
    private bool ganglinieUeberlauf;
    private bool ganglinieZulauf;
    private bool ganglinieAblauf;
    private bool ganglinieWasserstand;
    private GKKInfo gkk = new GKKInfo();
    private double bemessungshaeufigkeitSoll;
    private bool beckenOffen;

    /// <summary>
    /// True while GetData copies the row, so that BerechneVolumen leaves the loaded volumes alone
    /// until loading is done.
    /// </summary>
    private bool initializing;

    /// <summary>
    /// Init must run before GetData, because GetData ends in Toggle, which looks up the commands
    /// Init registers. Only the volume and overflow curves are hooked, because BerechneVolumen
    /// reads just those two. The final Toggle also sets visibility when the row is missing and
    /// GetData skipped its own Toggle.
    /// </summary>
    public RegenwassernutzungNodeInfo(RegenwassernutzungNode n)
    {
      MainForm.App.GetCurrentPropertyGrid().Enabled = true;
      myNode = n;
      id = myNode.UserFlags;
      Init();
      GetData();

      volKLInfo.Daten.KennlinienDescriptionChanged += new EventHandler<KennlinienChangedEventArgs>(Daten_KennlinieChanged);
      uebKLInfo.Daten.KennlinienDescriptionChanged += new EventHandler<KennlinienChangedEventArgs>(Daten_KennlinieChanged);

      Toggle();
    }

    /// <summary>
    /// Loads nothing and registers no commands, so fields keep their defaults and row stays null.
    /// </summary>
    public RegenwassernutzungNodeInfo()
    {
    }

    private void Init()
    {
      // Read once here, so Ganglinie visibility in Toggle keeps this value for the life of the
      // object.
      ao = Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);

      // Each command starts visible except the three curve entries, which follow the expert-mode
      // flag. Toggle later overrides visibility by these names, so the names must match the
      // property names.
      base.PropertyCommands.AddRange(new PropertyCommand[]{
        new PropertyCommand("Nutzungsvolumen", true, false),
        new PropertyCommand("Retentionsvolumen", true, false),
        new PropertyCommand("GanglinieZulauf", true, false),
        new PropertyCommand("GanglinieEntnahme", true, false),
        new PropertyCommand("GanglinieUeberlauf", true, false),
        new PropertyCommand("GanglinieAblauf", true, false),
        new PropertyCommand("GanglinieWasserstand", true, false),
        new PropertyCommand("Drosselleistung", true, false),
        new PropertyCommand("GesteuertDurch", true, false),
        new PropertyCommand("Drosselkennlinie", bExpertenmodus, false),
        new PropertyCommand("Volumenkennlinie", bExpertenmodus, false),
        new PropertyCommand("Ueberlaufkennlinie", bExpertenmodus, false),
        new PropertyCommand("Steuerkennlinie", true, false)
        });
    }

    /// <summary>
    /// A change to curve data recomputes the volumes. Any description change, such as the
    /// user-defined flag flipping, reruns Toggle so the read-only state of the volume fields
    /// follows the curve.
    /// </summary>
    private void Daten_KennlinieChanged(object sender, KennlinienChangedEventArgs e)
    {
      if (e.DataChanged)
        BerechneVolumen();
      Toggle();
    }

    /// <summary>
    /// The two outflow modes exclude each other. With gesteuertDurch the controller and control
    /// curve show and the fixed rate hides; in any other mode the reverse holds. The throttle curve
    /// also needs expert mode.
    /// </summary>
    public override void Toggle() 
    {
      bool isDrosselabfluss = false;
      bool isSteuerkennlinie=false;
      if (typDrosselleistung == TypDrosselleistungRegenwassernutzungKind.gesteuertDurch) 
      {
        isSteuerkennlinie = true;
      }
      else 
      {
        isDrosselabfluss = true;
      }

      base.PropertyCommands["Drosselleistung"].Visible = isDrosselabfluss;
      base.PropertyCommands["GesteuertDurch"].Visible = isSteuerkennlinie;
      base.PropertyCommands["Steuerkennlinie"].Visible = isSteuerkennlinie;
      base.PropertyCommands["Drosselkennlinie"].Visible = bExpertenmodus && !isSteuerkennlinie;

      base.PropertyCommands["Volumenkennlinie"].Visible = bExpertenmodus;
      base.PropertyCommands["Ueberlaufkennlinie"].Visible = bExpertenmodus;


      base.PropertyCommands["GanglinieZulauf"].Visible = ao;
      base.PropertyCommands["GanglinieEntnahme"].Visible = ao;
      base.PropertyCommands["GanglinieAblauf"].Visible = ao;
      base.PropertyCommands["GanglinieUeberlauf"].Visible = ao;
      base.PropertyCommands["GanglinieWasserstand"].Visible = ao;

      // schreibgeschützt
      base.PropertyCommands["Nutzungsvolumen"].ReadOnly = volKLInfo.KennlinieBenutzerdefiniert;
      base.PropertyCommands["Retentionsvolumen"].ReadOnly = volKLInfo.KennlinieBenutzerdefiniert;
      //leider noch nötig
      MainForm.App.GetCurrentPropertyGrid().Refresh();
    }

    #region Properties
    [Browsable(false)]
    public RegenwassernutzungNode RegenwassernutzungNode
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
   #endregion


    #region PropertyGrid
    /// <summary> 
    /// kein umfangreicher Default-Text. 
    /// normale Textbezeichnung, keine Sonderzeichen etc.
    /// </summary>
    public string Bezeichnung
    {
      get { return bezeichnung; }
      // Check runs after the row is written so it sees the new name. SetLabel then updates the
      // node text.
      set 
      {
        bezeichnung = value;
        row.Bezeichnung = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
        SetLabel();
      }
    }

    public string Beschreibung
    {
      get { return beschreibung; }
      set { beschreibung = value;  row.Beschreibung = value; SetKosimProjectModified(); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Nutzungsvolumen
    {
      get { return nutzungsvolumen; }
      // Overwritten by BerechneVolumen whenever curve data change, and read-only while the volume
      // curve is user-defined.
      set 
      {
        nutzungsvolumen = value;
        row.Nutzungsvolumen = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
        SetLabel();
      }
    }
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Retentionsvolumen
    {
      get { return retentionsvolumen; }
      set 
      {
        retentionsvolumen = value;
        row.Retentionsvolumen = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();         
        SetLabel();
      }
    }

    [Editor(typeof(PeriodeSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public PeriodeSelectElement PeriodeEntnahme
    {
      get { return periodeEntnahme; }
      // The row keeps the period ID, resolved here from the chosen name, while GetData turns the
      // ID back into a name.
      set 
      { 
        periodeEntnahme = value;
        row.IDPeriodeEntnahme = Evdania.Kosim.Data.Inventory.Periode.GetID(ref KosimProject.inventoryManager, value.GetBezeichnung());
        SetKosimProjectModified();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double MittlereEntnahmerate
    {
      get { return mittlereEntnahmerate; }
      set 
      { 
        mittlereEntnahmerate = value;
        row.MittlereEntnahmerate = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(TypDrosselleistungRegenwassernutzungConverter))]
    public TypDrosselleistungRegenwassernutzungKind TypDrosselleistung
    {
      get { return typDrosselleistung; }
      // Order matters: the new value reaches the row first, Toggle then switches the visible
      // fields, and SKL rebuilds the control record for the new mode.
      set 
      { 
        typDrosselleistung = value;
        row.TypDrosselleistung = (int)value;
        Toggle();
        SKL();
        SetKosimProjectModified();
      }
    }
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Drosselleistung
    {
      get { return drosselleistung; }
      set 
      {
        drosselleistung = value;
        row.Drosselleistung = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }
    [Editor(typeof(BauwerkSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public BauwerkSelectElement GesteuertDurch
    {
      get { return gesteuertDurch; }
      // Stores the controller ID on this node's control record for the target from
      // GetSteuerungZiel, which is 0. The new name is copied into the control curve description so
      // the grid shows it.
      set 
      {
        gesteuertDurch = value;
        BauwerkSteuerung.SetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel(typDrosselleistung), gesteuertDurch.GetID());
        strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
        SetKosimProjectModified();
      }
    }
    [Editor(typeof(KennlinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public KennlinieDescription Steuerkennlinie
    {
      // Unlike the value setters, the curve description setters here change only the field and not
      // the row.
      get { return strKLInfo; }
      set { strKLInfo = value; }
    }
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Anfangsvolumen
    {
      get { return anfangsvolumen; }
      set 
      { 
        anfangsvolumen = value;
        row.Anfangsvolumen = value; 
        MainForm.App.GetCurrentPropertyGridManager().Check(); 
      }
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
      get { return uebKLInfo;}
      set { uebKLInfo = value;}
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieEntnahme { get { return ganglinieEntnahme; } set { ganglinieEntnahme = value; row.GanglinieEntnahme = value; SetKosimProjectModified(); } }
    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieUeberlauf { get { return ganglinieUeberlauf; } set { ganglinieUeberlauf = value; row.GanglinieUeberlauf = value; SetKosimProjectModified(); } }
    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieZulauf { get { return ganglinieZulauf; } set { ganglinieZulauf = value; row.GanglinieZulauf = value; SetKosimProjectModified(); } }
    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieAblauf { get { return ganglinieAblauf; } set { ganglinieAblauf = value; row.GanglinieAblauf = value; SetKosimProjectModified(); } }
    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieWasserstand { get { return ganglinieWasserstand; } set { ganglinieWasserstand = value; row.GanglinieWasserstand = value; SetKosimProjectModified(); } }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double BemessungshaeufigkeitSoll
    { get { return bemessungshaeufigkeitSoll; } set { bemessungshaeufigkeitSoll = value; row.BemessungshaeufigkeitSoll = value; SetKosimProjectModified(); } }
    /// <summary>
    /// nachgeschaltetes Becken offen?
    /// </summary>
    [TypeConverter(typeof(BooleanConverter))]
    public bool BeckenOffen
    {
      get { return beckenOffen; }
    }
    /// <summary>
    /// Gauß-Krüger-Koordinaten
    /// </summary>
    public GKKInfo GaussKrueger
    {
      get { return gkk; }
      // Writes the coordinates to the row at once; SetData copies them again from the same object.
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
    /// Fills the fields directly and not through the setters, so loading writes nothing back to the
    /// row. A missing row leaves every field and curve link unchanged.
    /// </summary>
    public override void GetData()
    {
      row = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(ref KosimProject.inventoryManager, myNode.UserFlags);
      if (row != null)
      {
        initializing = true;
        bezeichnung = row.Bezeichnung;
        beschreibung = row.Beschreibung;
        nutzungsvolumen = row.Nutzungsvolumen;
        retentionsvolumen = row.Retentionsvolumen;
        mittlereEntnahmerate = row.MittlereEntnahmerate;
        // The row stores the outflow type as an int, cast back to the enum here and cast again in
        // the setter.
        typDrosselleistung = (TypDrosselleistungRegenwassernutzungKind)row.TypDrosselleistung;
        drosselleistung = row.Drosselleistung;
        periodeEntnahme.SetIDBasisobjekt(row.id);
        periodeEntnahme.SetBezeichnung(Evdania.Kosim.Data.Inventory.Periode.GetBezeichnung(ref KosimProject.inventoryManager, row.IDPeriodeEntnahme));

        anfangsvolumen = row.Anfangsvolumen;
        // The controller is looked up twice with the same arguments: once for its ID and once to
        // resolve its name.
        gesteuertDurch.SetID(BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel(typDrosselleistung)));
        gesteuertDurch.SetBezeichnung(KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel(typDrosselleistung))));
        strKLInfo.IDBasiselement = row.id;
        // The control curve is always flagged user-defined, whatever the row holds.
        strKLInfo.Benutzerdefiniert = true;
        strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();

        volKLInfo.IDBasiselement = row.id;
        // The volume, throttle and overflow curves are each tied to this row's ID and take their
        // user-defined flag from the row.
        volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;

        droKLInfo.IDBasiselement = row.id;
        droKLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;

        uebKLInfo.IDBasiselement = row.id;
        uebKLInfo.KennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;

        ganglinieEntnahme = row.GanglinieEntnahme;
        ganglinieUeberlauf = row.GanglinieUeberlauf;
        ganglinieZulauf = row.GanglinieZulauf;
        ganglinieAblauf = row.GanglinieAblauf;
        ganglinieWasserstand = row.GanglinieWasserstand;
        
        bemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
        beckenOffen = row.BeckenOffen;

        gkk.GKKRechts = row.GKKRechts;
        gkk.GKKHoch = row.GKKHoch;
        gkk.mNN = row.mNN;

        // Cleared before Toggle, so curve events after loading can recompute the volumes again.
        initializing = false;
        Toggle();
      }
    }

    /// <summary>
    /// Writes back only what the setters do not already write: each curve's user-defined flag, with
    /// Create run only for curves flagged user-defined, and the coordinates. Does nothing when row
    /// is null.
    /// </summary>
    public override void SetData()
    {
      if (row != null)
      {
        row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
        if (volKLInfo.Daten.Benutzerdefiniert)
        {
          volKLInfo.Daten.Create();
        }

        row.DrosselkennlinieBenDef = droKLInfo.Daten.Benutzerdefiniert;
        if (droKLInfo.Daten.Benutzerdefiniert)
        {
          droKLInfo.Daten.Create();
        }

        row.UeberlaufkennlinieBenDef = uebKLInfo.Daten.Benutzerdefiniert;
        if (uebKLInfo.Daten.Benutzerdefiniert)
        {
          uebKLInfo.Daten.Create();
        }

        row.GKKRechts = gkk.GKKRechts;
        row.GKKHoch = gkk.GKKHoch;
        row.mNN = gkk.mNN;
      }
    }

    /// <summary>
    /// Returns 0 for every outflow kind, so GetData, the GesteuertDurch setter and SKL all use
    /// control target 0.
    /// </summary>
    private int GetSteuerungZiel(TypDrosselleistungRegenwassernutzungKind typDrosselabfluss)
    {
      return 0;
    }

    /// <summary>
    /// Removes this node's control record for target 0 and creates a control-curve control
    /// record only when the outflow type is Steuerkennlinie, so switching away from a control curve
    /// drops the controlling structure.
    /// </summary>
    private void SKL()
    {
      BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 0);
      // The IsCreated check keeps a second record from being made for target 0.
      if (typDrosselleistung == TypDrosselleistungRegenwassernutzungKind.gesteuertDurch
        && !BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, 0))
        BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags, BauwerkSteuerungKind.Kennlinie, 0);
    }

    /// <summary>
    /// Halves the stored volume and gives the same value to both retention and usage. A
    /// user-defined curve is evaluated at the overflow curve's largest x; for example, with a
    /// largest x of 1.5 and AuswerteX(1.5) = 240, each volume becomes 120. Otherwise the curve's
    /// largest y is used, so 200 gives 100 each.
    /// </summary>
    private void BerechneVolumen()
    {
      if (!initializing)
      {
        if (volKLInfo.Daten.Benutzerdefiniert)
        {
          double maxVolume = uebKLInfo.Daten.GetXMax(0);
          retentionsvolumen = volKLInfo.Daten.AuswerteX(maxVolume) / 2;
        }
        else
          retentionsvolumen = volKLInfo.Daten.GetYMax() / 2;

        nutzungsvolumen = retentionsvolumen;

        // Written straight to the row and not through the setters, so no Check runs here. Refresh
        // makes the grid show the new values.
        row.Retentionsvolumen = retentionsvolumen;
        row.Nutzungsvolumen = nutzungsvolumen;

        SetLabel();
        MainForm.App.GetCurrentPropertyGrid().Refresh();
      }
    }
    
  }
}
