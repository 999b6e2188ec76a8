/*
 * Wraps one inventory MuldeRow, found by its tree node, for display and editing in the
 * application's property grid. The constructor enables the grid, registers the curve and
 * hydrograph commands, and loads the row into fields through GetData. It then subscribes to
 * changes in the volume and overflow curves, and sets which rows are visible. Most setters write
 * the same value to both the field and the row, then call Check on the grid manager or mark the
 * project modified. The four geometry setters first pass the proposed value to checkGeometrie, and
 * only on success do they store it and recompute the usable volume. SetData writes the curve flags
 * and coordinates back.
 */
namespace Evdania.Kosim.View
{
  using System;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Windows.Forms;

  using Evdania.Kosim.Misc.CustomControls.HelperClasses;
  using Evdania.Kosim.Data.Inventory;
  using Evdania.Kosim.View.Node;

  [TypeConverter(typeof(MuldeNodeSort))]
  public class MuldeNodeInfo : BaseInfo
  {
    #region Member
    /// <summary>
    /// The node's UserFlags serve as the key for finding the row in the inventory.
    /// </summary>
    protected MuldeNode myNode;
    /// <summary>
    /// Shared target of every setter and of BerechneVolumen. It is loaded only by GetData.
    /// </summary>
    protected KosimInventory.MuldeRow row;
    private string bezeichnung;
    private string beschreibung;
    private double laenge;
    private double breite;
    private double maxEinstautiefe;
    private double boeschungsneigung;
    private double nutzbaresMuldenvolumen;
    private double kfWert;
    private double nutzbareFeldkapazitaet;
    private double maechtigkeit;
    private double ueberlaufhoehe;
    private double maxUeberlauf;
    private TypMaxUeberlaufMuldeKind typMaxUeberlauf;
    private double anfangsvolumen;
    private bool ganglinieVersickerung;
    private bool ganglinieUeberlauf;
    private bool ganglinieZulauf;
    private bool ganglinieAblauf;
    private bool ganglinieWasserstand;
    private double bemessungshaeufigkeitSoll;
    private bool beckenOffen;

    /// <summary>
    /// Each curve wrapper is created for its own curve kind. GetData later links each one to the
    /// row by id.
    /// </summary>
    private KennlinieInfo volKLInfo = new KennlinieInfo(KennlinienartKind.Volumen);
    private KennlinieInfo verKLInfo = new KennlinieInfo(KennlinienartKind.Versickerung);
    private KennlinieInfo uebKLInfo = new KennlinieInfo(KennlinienartKind.Ueberlauf);

    private GKKInfo gkk = new GKKInfo();
    #endregion

    public MuldeNodeInfo(MuldeNode n)
    {
      // The grid is enabled before any data is loaded or refreshed.
      MainForm.App.GetCurrentPropertyGrid().Enabled = true;
      myNode = n;
      id = myNode.UserFlags;
      Init();
      // GetData runs before the handlers are attached, because the handler's BerechneVolumen
      // writes into row.
      GetData();
      // Only the volume and overflow curves trigger a recompute, since BerechneVolumen reads just
      // those two. Changes to the infiltration curve do not.
      volKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
      uebKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
      Toggle();
    }

    /// <summary>
    /// Leaves the node and the row unset and registers no commands.
    /// </summary>
    public MuldeNodeInfo()
    {

    }

    #region Methoden

    #region privat
    private void Init()
    {
      // Sets the flag that Toggle uses to show or hide the hydrograph rows.
      ao = Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
      base.PropertyCommands.AddRange(new PropertyCommand[]{
        new PropertyCommand("Volumenkennlinie",bExpertenmodus,false),
        new PropertyCommand("Versickerungskennlinie",bExpertenmodus,false),
        new PropertyCommand("Ueberlaufkennlinie",bExpertenmodus,false),
        new PropertyCommand("GanglinieZulauf",true,false),
        new PropertyCommand("GanglinieVersickerung",true,false),
        new PropertyCommand("GanglinieUeberlauf",true,false),
        new PropertyCommand("GanglinieAblauf",true,true),
        new PropertyCommand("GanglinieWasserstand",true,false)});
    }

    private void Daten_KennlinieChanged(object sender, EventArgs e)
    {
      BerechneVolumen();
    }
    #endregion

    /// <summary>
    /// Curve rows are visible only in expert mode, and the Ganglinie rows only when ao is set.
    /// GanglinieAblauf is not handled here. The grid refresh makes the new visibility show at once.
    /// </summary>
    public override void Toggle()
    {
      base.PropertyCommands["Versickerungskennlinie"].Visible = bExpertenmodus;
      base.PropertyCommands["Volumenkennlinie"].Visible = bExpertenmodus;
      base.PropertyCommands["Ueberlaufkennlinie"].Visible = bExpertenmodus;
      base.PropertyCommands["GanglinieZulauf"].Visible = ao;
      base.PropertyCommands["GanglinieVersickerung"].Visible = ao;
      base.PropertyCommands["GanglinieUeberlauf"].Visible = ao;
      base.PropertyCommands["GanglinieWasserstand"].Visible = ao;
      MainForm.App.GetCurrentPropertyGrid().Refresh();
    }
    #endregion

    #region Eigenschaftsmethoden
    [Browsable(false)]
    public MuldeNode MuldeNode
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

    #region Eigenschaften
    public string Bezeichnung
    {
      get { return bezeichnung; }
      set
      {
        bezeichnung = value;
        row.Bezeichnung = value;
        // SetLabel runs after Check so that the node's label reflects the new name.
        MainForm.App.GetCurrentPropertyGridManager().Check();
        SetLabel();
      }
    }

    public string Beschreibung
    {
      get { return beschreibung; }
      set
      {
        beschreibung = value;
        row.Beschreibung = value;
        SetKosimProjectModified();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Laenge
    {
      get { return laenge; }
      set
      {
        // The proposed length goes in its own slot, with the current width, depth and slope in the
        // others. If the check fails, a message box has already appeared, and the field, the row
        // and the volume stay unchanged.
        if (checkGeometrie(Geometrie.Laenge, value, breite, maxEinstautiefe, boeschungsneigung))
        {
          laenge = value;
          row.Laenge = value;
          MainForm.App.GetCurrentPropertyGridManager().Check();
          // Recomputes the usable volume after each accepted geometry change. The result depends
          // only on the volume and overflow curves.
          BerechneVolumen();
          SetLabel();
        }
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Breite
    {
      get { return breite; }
      set
      {
        if (checkGeometrie(Geometrie.Breite, laenge, value, maxEinstautiefe, boeschungsneigung))
        {
          breite = value;
          row.Breite = value;
          MainForm.App.GetCurrentPropertyGridManager().Check();
          BerechneVolumen();
          SetLabel();
        }
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double MaxEinstautiefe
    {
      get { return maxEinstautiefe; }
      set
      {
        if (checkGeometrie(Geometrie.Tiefe, laenge, breite, value, boeschungsneigung))
        {
          maxEinstautiefe = value;
          row.MaxEinstautiefe = value;
          MainForm.App.GetCurrentPropertyGridManager().Check();
          BerechneVolumen();
          SetLabel();
        }
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Boeschungsneigung
    {
      get { return boeschungsneigung; }
      set
      {
        if (checkGeometrie(Geometrie.Boeschungsneigung, laenge, breite, maxEinstautiefe, value))
        {
          boeschungsneigung = value;
          row.Boeschungsneigung = value;
          MainForm.App.GetCurrentPropertyGridManager().Check();
          BerechneVolumen();
          SetLabel();
        }
      }
    }

    /// <summary>
    /// Has no setter. The value is set only by GetData and BerechneVolumen.
    /// </summary>
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double NutzbaresMuldenvolumen
    {
      get { return nutzbaresMuldenvolumen; }
    }

    [Editor(typeof(KfWertSelectEditor), typeof(UITypeEditor))]
    public double KfWert
    {
      get { return kfWert; }
      set
      {
        kfWert = value;
        row.KfWert = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
        SetLabel();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double NutzbareFeldkapazitaet
    {
      get { return nutzbareFeldkapazitaet; }
      set
      {
        // Inputs above 100 are capped, so 120 is stored as 100, both in the field and in the row.
        // Lower values pass through unchanged.
        if (value > 100)
        {
          value = 100;
        }
        nutzbareFeldkapazitaet = value;
        row.NutzbareFeldkapazitaet = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Maechtigkeit
    {
      get { return maechtigkeit; }
      set
      {
        maechtigkeit = value;
        row.Maechtigkeit = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [Browsable(false)]
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Ueberlaufhoehe
    {
      get { return ueberlaufhoehe; }
      set
      {
        ueberlaufhoehe = value;
        row.Ueberlaufhoehe = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [Browsable(false)]
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double MaxUeberlauf
    {
      get { return maxUeberlauf; }
      set
      {
        maxUeberlauf = value;
        row.MaxUeberlauf = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [Browsable(false)]
    public TypMaxUeberlaufMuldeKind TypMaxUeberlauf
    {
      get { return typMaxUeberlauf; }
      set
      {
        typMaxUeberlauf = value;
        row.TypMaxUeberlauf = (int)value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    [Browsable(false)]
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

    public KennlinieInfo Versickerungskennlinie
    {
      get { return verKLInfo; }
      set { verKLInfo = value; }
    }

    public KennlinieInfo Ueberlaufkennlinie
    {
      get { return uebKLInfo; }
      set { uebKLInfo = value; }
    }

    #region Berechnung
    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieVersickerung
    {
      get { return ganglinieVersickerung; }
      set
      {
        ganglinieVersickerung = value;
        row.GanglinieVersickerung = value;
        // The row's Ablauf flag follows the infiltration flag, while the ganglinieAblauf field is
        // left as it is. GetData reloads ganglinieAblauf from the infiltration column, so the two
        // agree after a reload.
        row.GanglinieAblauf = value;
        SetKosimProjectModified();
      }
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieUeberlauf
    {
      get { return ganglinieUeberlauf; }
      set
      {
        ganglinieUeberlauf = value;
        row.GanglinieUeberlauf = value;
        SetKosimProjectModified();
      }
    }

    [TypeConverter(typeof(BooleanConverter))]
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

    [TypeConverter(typeof(BooleanConverter))]
    [Browsable(false)]
    public bool GanglinieAblauf
    {
      get { return ganglinieAblauf; }
      set
      {
        ganglinieAblauf = value;
        // Unlike the other hydrograph setters, this one does not mark the project as modified.
        row.GanglinieAblauf = value;
      }
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool GanglinieWasserstand
    {
      get { return ganglinieWasserstand; }
      set
      {
        ganglinieWasserstand = value;
        row.GanglinieWasserstand = value;
        SetKosimProjectModified();
      }
    }
    #endregion

    #region Bemessung
    [TypeConverter(typeof(DoublePositiveConverter))]
    public double BemessungshaeufigkeitSoll
    {
      get { return bemessungshaeufigkeitSoll; }
      set
      {
        bemessungshaeufigkeitSoll = value;
        row.BemessungshaeufigkeitSoll = value;
        MainForm.App.GetCurrentPropertyGridManager().Check();
      }
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool BeckenOffen
    {
      // Has no setter. The value is taken from the row in GetData.
      get { return beckenOffen; }
    }
    #endregion

    public GKKInfo GaussKrueger
    {
      get { return gkk; }
      set
      {
        gkk = value;
        // The three coordinate values are copied into the row when the object is assigned. SetData
        // copies them again from gkk.
        row.GKKRechts = value.GKKRechts;
        row.GKKHoch = value.GKKHoch;
        row.mNN = value.mNN;
      }
    }
    #endregion

    #region Datenbankmethoden
    public override void GetData()
    {
      // If no row is found, every field keeps its earlier value and the volume is not recomputed.
      row = Mulde.Get(ref KosimProject.inventoryManager, myNode.UserFlags);
      if (row != null)
      {
        bezeichnung = row.Bezeichnung;
        beschreibung = row.Beschreibung;
        laenge = row.Laenge;
        breite = row.Breite;
        maxEinstautiefe = row.MaxEinstautiefe;
        boeschungsneigung = row.Boeschungsneigung;
        nutzbaresMuldenvolumen = row.NutzbaresMuldenvolumen;
        kfWert = row.KfWert;
        nutzbareFeldkapazitaet = row.NutzbareFeldkapazitaet;
        maechtigkeit = row.Maechtigkeit;
        ueberlaufhoehe = row.Ueberlaufhoehe;
        maxUeberlauf = row.MaxUeberlauf;
        typMaxUeberlauf = (TypMaxUeberlaufMuldeKind)row.TypMaxUeberlauf;
        anfangsvolumen = row.Anfangsvolumen;
        ganglinieVersickerung = row.GanglinieVersickerung;
        ganglinieAblauf = row.GanglinieVersickerung;
        ganglinieUeberlauf = row.GanglinieUeberlauf;
        ganglinieZulauf = row.GanglinieZulauf;
        ganglinieWasserstand = row.GanglinieWasserstand;
        bemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
        beckenOffen = row.BeckenOffen;
        // All three curves are linked to this element's id and its user-defined flags before
        // BerechneVolumen evaluates them.
        uebKLInfo.IDBasiselement = row.id;
        uebKLInfo.KennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;
        volKLInfo.IDBasiselement = row.id;
        volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
        verKLInfo.IDBasiselement = row.id;
        verKLInfo.KennlinieBenutzerdefiniert = row.VersickerungskennlinieBenDef;
        gkk.GKKRechts = row.GKKRechts;
        gkk.GKKHoch = row.GKKHoch;
        gkk.mNN = row.mNN;
        BerechneVolumen();
      }
    }

    public override void SetData()
    {
      if (row != null)
      {
        // For each curve, the row stores whether it is user-defined, and Create is called only in
        // that case.
        row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
        if (volKLInfo.Daten.Benutzerdefiniert)
        {
          volKLInfo.Daten.Create();
        }
        row.VersickerungskennlinieBenDef = verKLInfo.Daten.Benutzerdefiniert;
        if (verKLInfo.Daten.Benutzerdefiniert)
        {
          verKLInfo.Daten.Create();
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

    private void BerechneVolumen() //Nutzbares Muldenvolumen
    {
      // The overflow curve's maximum x is used as the input to the volume curve, so the usable
      // volume is the volume at that x.
      double dX = uebKLInfo.Daten.GetXMax(0);
      nutzbaresMuldenvolumen = volKLInfo.Daten.AuswerteX(dX);
      // The result is rounded to two decimals, so 12.3456 becomes 12.35. The rounded value is what
      // the field, the row and the grid show.
      nutzbaresMuldenvolumen = Math.Round(nutzbaresMuldenvolumen, 2);
      row.NutzbaresMuldenvolumen = nutzbaresMuldenvolumen;
      MainForm.App.GetCurrentPropertyGrid().Refresh();
    }
    #endregion

    /// <summary>
    /// Tells checkGeometrie which value is new, and so which of its checks to apply.
    /// </summary>
    enum Geometrie
    {
      Laenge,
      Breite,
      Tiefe,
      Boeschungsneigung
    }

    private bool checkGeometrie(Geometrie geo, double fLaenge, double fBreite, double fTiefe, double fBoeschungsneigung)
    {
      // dh is twice depth times slope. Subtracting it from length and width gives the lengths left
      // at the bottom, which must stay above 0.00001. With length 10, width 4, depth 1 and slope
      // 1.5, dh is 3, leaving 7 and 1, which is accepted. Slope 2.5 makes dh 5 and the width -1,
      // which is rejected.
      double dh = 2 * fTiefe * fBoeschungsneigung;
      double dhlaenge = fLaenge - dh;
      double dhbreite = fBreite - dh;
      Boolean bErfolg = true;

      switch (geo)
      {
        case Geometrie.Laenge:
          // A new length is checked only against the length remainder, and a new width only
          // against the width remainder.
          if (dhlaenge < 0.00001)
          {
            bErfolg = false;
            MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieLaenge"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          break;
        case Geometrie.Breite:
          if (dhbreite < 0.00001)
          {
            bErfolg = false;
            MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieBreite"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          break;
        case Geometrie.Tiefe:
          if ((dhbreite < 0.00001) || (dhlaenge < 0.00001))
          {
            // A depth at or below 0.00001 makes dh zero and is always accepted. With that depth, a
            // failure can only come from the length or width already stored.
            if (fTiefe > 0.00001)
            {
              //h nur groesser 0 falls die alten Werte stimmen
              //dh Länge oder Breite falsch, bisherige Tiefe stimmt noch
              bErfolg = false;
              MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieTiefe"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
          break;
        case Geometrie.Boeschungsneigung:
          // A new slope must leave both remainders positive.
          if ((dhbreite < 0.00001) || (dhlaenge < 0.00001))
          {
            bErfolg = false;
            MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieBoeschungsneigung"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          break;
      }
      // True means the caller may store the value. False means a localized error message has
      // already been shown.
      return bErfolg;

    }

  }//Class
}//Namespace
