/*
 * Holds the settings for the longitudinal-section dialog as plain get/set properties over private
 * fields, each starting from the default in its field initializer. The class-level TypeConverter
 * is LaengsschnittSort, and each property names its own converter; System.ComponentModel consumers
 * such as a property grid use these to turn values to and from text. The properties themselves do
 * no checking and raise no change notification.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Misc.CustomControls.ApplicationBlocks;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
  /// <summary>
  /// Einstellungen für den Längsschnittdialog
  /// </summary>
  [TypeConverter(typeof(LaengsschnittSort))]
  public class LaengsschnittInfo : DynamicTypeDescriptor
  {
    /// <summary>
    /// The nine bool properties share BooleanConverter, so a property grid offers them as
    /// true/false choices; setting one only overwrites its field.
    /// </summary>
    [TypeConverter(typeof(BooleanConverter))]
    public bool Bezeichnung
    {
      get
      {
        return bezeichnung;
      }
      set
      {
        bezeichnung = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool Sohlhoehe
    {
      get
      {
        return sohlhoehe;
      }
      set
      {
        sohlhoehe = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool Querschnittshoehe
    {
      get
      {
        return querschnittshoehe;
      }
      set
      {
        querschnittshoehe = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool Volumen
    {
      get
      {
        return volumen;
      }
      set
      {
        volumen = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool VolumenKum
    {
      get
      {
        return volumenKum;
      }
      set
      {
        volumenKum = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool Laenge
    {
      get
      {
        return laenge;
      }
      set
      {
        laenge = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool LaengeKum
    {
      get
      {
        return laengeKum;
      }
      set
      {
        laengeKum = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool Fliesszeit
    {
      get
      {
        return fliesszeit;
      }
      set
      {
        fliesszeit = value;
      }
    }
    [TypeConverter(typeof(BooleanConverter))]
    public bool FliesszeitKum
    {
      get
      {
        return fliesszeitKum;
      }
      set
      {
        fliesszeitKum = value;
      }
    }
    /// <summary>
    /// Int32PositiveConverter acts only when the value passes through the converter; code that sets
    /// Objektanzahl directly can store any int, including zero or a negative value.
    /// </summary>
    [TypeConverter(typeof(Int32PositiveConverter))]
    public int Objektanzahl
    {
      get
      {
        return this.objektanzahl;
      }
      set
      {
        this.objektanzahl = value;
      }
    }    
    [TypeConverter(typeof(PositionKindConverter))]
    public PositionKind Navigationspanelposition
    {
      get
      {
        return this.navPanelPos;
      }
      set
      {
        this.navPanelPos = value;
      }
    }
    #region private
    /// <summary>
    /// Defaults for a new instance: Objektanzahl 2, Bezeichnung through Volumen true, VolumenKum
    /// through FliesszeitKum false.
    /// </summary>
    private int objektanzahl = 2;
    private bool bezeichnung = true;
    private bool sohlhoehe = true;
    private bool querschnittshoehe = true;
    private bool volumen = true;
    private bool volumenKum = false;
    private bool laenge = false;
    private bool laengeKum = false;
    private bool fliesszeit = false;
    private bool fliesszeitKum = false;
    /// <summary>
    /// PositionKind.None is the starting navigation panel position until a caller assigns another.
    /// </summary>
    private PositionKind navPanelPos = PositionKind.None;
    #endregion
  }
}
