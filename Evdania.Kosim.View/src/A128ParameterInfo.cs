/*
 * Shows the StandardbemessungA128 switch as a boolean property; setting it stores the value in the
 * field and the data row, then calls Toggle and then Calculate.
 */
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
  [TypeConverterAttribute(typeof(A128ParameterSort))]
  public class A128ParameterInfo: ParameterInfoBase
  {
    public A128ParameterInfo()
    {
    }

    public override void Init()
    {
      AddProperties(true);
    }

    [TypeConverter(typeof(BooleanConverter))]
    public bool StandardbemessungA128
    {
      get { return standardbemessungA128; }
      set { 
        standardbemessungA128 = value;
        row.StandardbemessungA128 = value;
        Toggle();
        Calculate();
      }
    }
  }
}
