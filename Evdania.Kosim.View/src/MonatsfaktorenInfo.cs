/*
 * Holds twelve monthly factors for display and editing in a property grid. The values live in one
 * fixed array of twelve doubles, indexed by the Monate enum. Each month property (Januar to
 * Dezember) reads and writes its slot through GetValue and SetValue. The factors can be copied
 * from another instance, or moved to and from a single string joined by ';'. The constructor
 * registers four quarter categories and twelve month commands by name, and OpenForEdit later looks
 * those same names up.
 */
namespace Evdania.Kosim.View
{
  using System;
  using System.ComponentModel;
  using System.Globalization;

  using Evdania.Kosim.Misc.CustomControls.HelperClasses;
  using Evdania.Kosim.Data.Inventory;
  using Evdania.Kosim.View.Node;
  using Evdania.Kosim.Data.Simulation;
  using Evdania.Kosim.Data.Tools;

  [TypeConverter(typeof(MonatsfaktorenInfoSort))]
  public class MonatsfaktorenInfo : BaseInfo
  {
    /// <summary>
    /// Slot i holds the month whose Monate value is i, from Jan = 0 to Dez = 11. Every method here
    /// assumes the length of 12 that the constructor sets.
    /// </summary>
    private double[] faktoren;
    /// <summary>
    /// Both SetFaktorenFromString and GetFaktorenAsString use this separator.
    /// </summary>
    private readonly char seperator = ';';

    public MonatsfaktorenInfo()
    {
      faktoren = new double[12];
      // Must run here so that the twelve month names exist in PropertyCommands before OpenForEdit
      // indexes them.
      InitCommands();
    }

    public override string ToString()
    {
      return "Monatsfaktoren";
    }

    public void ReadFromInfo(MonatsfaktorenInfo source)
    {
      // Copies the values into this instance's own array, so later edits to one instance do not
      // show in the other. The source array must have at least 12 elements.
      Array.Copy(source.faktoren, faktoren, 12);
    }

    public bool SetFaktorenFromString(string monate)
    {
      // The parsed values go into the existing array, and the helper's boolean result is passed
      // back unchanged.
      return monate.ToDoubleArray(faktoren, seperator);
    }

    public string GetFaktorenAsString()
    {
      string result = string.Empty;
      for (int i = 0; i < 12; i++)
      {
        // Invariant culture keeps '.' as the decimal mark, so 0.5 becomes "0.5" and not the German
        // "0,5".
        result += (faktoren[i].ToString(CultureInfo.InvariantCulture));
        // A separator follows every factor except the last. Twelve factors of 1 give
        // "1;1;1;1;1;1;1;1;1;1;1;1", with eleven semicolons and none at the end.
        result += (i == 11 ? ("") : (seperator.ToString()));
      }
      return result;
    }

    public void OpenForEdit()
    {
      // Each key must match a name registered in InitCommands, and the property name as well.
      PropertyCommands["Januar"].ReadOnly = false;
      PropertyCommands["Februar"].ReadOnly = false;
      PropertyCommands["Maerz"].ReadOnly = false;
      PropertyCommands["April"].ReadOnly = false;
      PropertyCommands["Mai"].ReadOnly = false;
      PropertyCommands["Juni"].ReadOnly = false;
      PropertyCommands["Juli"].ReadOnly = false;
      PropertyCommands["August"].ReadOnly = false;
      PropertyCommands["September"].ReadOnly = false;
      PropertyCommands["Oktober"].ReadOnly = false;
      PropertyCommands["November"].ReadOnly = false;
      PropertyCommands["Dezember"].ReadOnly = false;
    }

    /// <summary>
    /// The member order is the array order. Reordering or inserting members would move every month
    /// to another slot.
    /// </summary>
    public enum Monate
    {
      Jan,
      Feb,
      Mar,
      Apr,
      Mai,
      Jun,
      Jul,
      Aug,
      Sep,
      Okt,
      Nov,
      Dez
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Januar
    {
      get { return GetValue(Monate.Jan); }
      set { SetValue(Monate.Jan, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Februar
    {
      get { return GetValue(Monate.Feb); }
      set { SetValue(Monate.Feb, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Maerz
    {
      get { return GetValue(Monate.Mar); }
      set { SetValue(Monate.Mar, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double April
    {
      get { return GetValue(Monate.Apr); }
      set { SetValue(Monate.Apr, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Mai
    {
      get { return GetValue(Monate.Mai); }
      set { SetValue(Monate.Mai, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Juni
    {
      get { return GetValue(Monate.Jun); }
      set { SetValue(Monate.Jun, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Juli
    {
      get { return GetValue(Monate.Jul); }
      set { SetValue(Monate.Jul, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double August
    {
      get { return GetValue(Monate.Aug); }
      set { SetValue(Monate.Aug, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double September
    {
      get { return GetValue(Monate.Sep); }
      set { SetValue(Monate.Sep, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Oktober
    {
      get { return GetValue(Monate.Okt); }
      set { SetValue(Monate.Okt, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double November
    {
      get { return GetValue(Monate.Nov); }
      set { SetValue(Monate.Nov, value); }
    }

    [TypeConverter(typeof(DoublePositiveConverter))]
    public double Dezember
    {
      get { return GetValue(Monate.Dez); }
      set { SetValue(Monate.Dez, value); }
    }

    private void InitCommands()
    {
      // Four categories are added, one per quarter, each with the same flag value.
      CategoryCommands.AddRange(new CategoryCommand[]{
        new CategoryCommand("1. Quartal",true),
        new CategoryCommand("2. Quartal",true),
        new CategoryCommand("3. Quartal",true),
        new CategoryCommand("4. Quartal",true)});

      PropertyCommands.AddRange(new PropertyCommand[]{
        new PropertyCommand("Januar",true,true),
        new PropertyCommand("Februar",true,true),
        new PropertyCommand("Maerz",true,true),
        new PropertyCommand("April",true,true),
        new PropertyCommand("Mai",true,true),
        new PropertyCommand("Juni",true,true),
        new PropertyCommand("Juli",true,true),
        new PropertyCommand("August",true,true),
        new PropertyCommand("September",true,true),
        new PropertyCommand("Oktober",true,true),
        new PropertyCommand("November",true,true),
        new PropertyCommand("Dezember",true,true)
      });
    }

    /// <summary>
    /// Reading is public, but writing (SetValue) is private, so outside code changes a factor only
    /// through the month properties.
    /// </summary>
    public double GetValue(Monate monat)
    {
      return faktoren[(int)monat];
    }

    private void SetValue(Monate monat, double faktor)
    {
      faktoren[(int)monat] = faktor;
    }

  }// class
}// namespace
