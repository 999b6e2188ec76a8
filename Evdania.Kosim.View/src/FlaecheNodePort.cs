using System.Drawing;
using Northwoods.Go;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
  /// <summary></summary>
  [System.Serializable()]
  public class FlaecheNodePort : KosimNodePort
  {
    /// <summary>Konstruktor für Ports</summary>
    public FlaecheNodePort()
      : base()
    {
      // Assigning the current value runs the setter, so every new port gets the style matching its
      // direction.
      this.Input = Input;
    }                  // end Constructor


    //////////////////////////////////////////////////////////////////////////////
    // Kopierfunktion, wird zum Speichern und kopieren des Objekts benoetigt
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary></summary>
    public override GoObject CopyObject(GoCopyDictionary env)
    {
      FlaecheNodePort clone = (FlaecheNodePort)base.CopyObject(env);

      if (clone != null)
      {
        // A copied port starts with the free brush, because its links are not carried over with
        // it.
        clone.Brush = KosimNodePort.FreeBrush;
      }
      return clone;
    }                             // end CopyObject


    /// <summary>Flaechenobjekt</summary>
    public FlaecheNode FlaecheNode
    {
      get
      {
        // Returns null when the port is not inside a FlaecheNode.
        return this.Parent as FlaecheNode;
      }
    }                  // end Get FlaecheNode


    /// <summary></summary>
    public bool Input
    {
      get
      {
        return p;
      }
      set
      {
        p = value;

        // Outlets are drawn as ellipses and inlets as rectangles, so the two ports can be told
        // apart on the diagram.
        if (p == false)
        {
          this.Style = Northwoods.Go.GoPortStyle.Ellipse;
        }
        else
        {
          this.Style = Northwoods.Go.GoPortStyle.Rectangle;
        }
      }
    }                  // end Set Input
  }                            // end Class FlaecheNodePort
}                                     // end Namespace
