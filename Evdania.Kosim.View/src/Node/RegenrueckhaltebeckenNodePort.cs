namespace Evdania.Kosim.View.Node
{
  using Northwoods.Go;
  using System;

  /// <summary>
  /// Port for Regenrückhaltebecken
  /// </summary>
  [Serializable]
  public class RegenrueckhaltebeckenNodePort : KosimNodePort
  {
    /// <summary>
    /// Port type of Regenrückhaltebecken.
    /// </summary>
    public enum RegenrueckhaltebeckenNodePortKind
    {
      /// <summary>
      /// For inflow.
      /// </summary>
      Zufluss,
      /// <summary>
      /// Outflow 1.
      /// </summary>
      Ablauf1,
      /// <summary>
      /// Outflow 2.
      /// </summary>
      Ablauf2,
      /// <summary>
      /// Overflow.
      /// </summary>
      Ueberlauf
    }

    /// <summary>
    /// Defaults to Zufluss, the first enum value, so a new port reports Input as true until
    /// PortType is set.
    /// </summary>
    private RegenrueckhaltebeckenNodePortKind myPortType;

    /// <summary>
    /// Create new Regenrückhaltebecken port.
    /// </summary>
    public RegenrueckhaltebeckenNodePort()
    {
      // Applies the rectangle or ellipse style that matches the current ap value, so the shape
      // agrees with it from the start.
      this.Input = this.ap;
    }

    /// <summary>
    /// Do a deep copy of <see cref="RegenrueckhaltebeckenNodePort"/>.
    /// </summary>
    /// <param name="env">The copy environment.</param>
    /// <returns>A copy of <see cref="RegenrueckhaltebeckenNodePort"/>.</returns>
    public override GoObject CopyObject(GoCopyDictionary env)
    {
      RegenrueckhaltebeckenNodePort result = ((RegenrueckhaltebeckenNodePort)(base.CopyObject(env)));
      if (result != null)
      {
        //assigns free brush
        result.Brush = FreeBrush;
      }
      return result;
    }

    /// <summary>
    /// Gets the node, this port belongs to.
    /// </summary>
    public RegenrueckhaltebeckenNode RegenrueckhaltebeckenNode
    {
      // Returns null when the port has no parent or the parent is another node type.
      get { return Parent as RegenrueckhaltebeckenNode; }
    }

    /// <summary>
    /// Gets or sets if <see cref="RegenrueckhaltebeckenNodePort"/> is input or output.
    /// </summary>
    public bool Input
    {
      get
      {
        // Derived only from PortType, so the value passed to the setter below is not what this
        // returns.
        return this.PortType == RegenrueckhaltebeckenNodePortKind.Zufluss;
      }
      set
      {
        // Style is set both here and in PortType, so whichever setter runs last decides the shape.
        this.ap = value;
        if (!value)
        {
          //sets new style
          //outflows
          this.Style = GoPortStyle.Ellipse;
        }
        else
        {
          //inflows
          this.Style = GoPortStyle.Rectangle;
        }
      }
    }

    /// <summary>
    /// Port type of Regenrückhaltebecken.
    /// </summary>
    public RegenrueckhaltebeckenNodePortKind PortType
    {
      get { return myPortType; }
      // Each kind has its own shape: rectangle for inflow, ellipse for both outflows, diamond for
      // overflow.
      set
      {
        myPortType = value;
        //if it is an inflow
        if (myPortType == RegenrueckhaltebeckenNodePortKind.Zufluss)
        {
          //sets new style
          //inflows
          this.Style = GoPortStyle.Rectangle;
        }
        else if (myPortType == RegenrueckhaltebeckenNodePortKind.Ablauf1 || myPortType == RegenrueckhaltebeckenNodePortKind.Ablauf2)
        {
          this.Style = GoPortStyle.Ellipse;
        }
        else
        {
          // Only Ueberlauf reaches this branch.
          this.Style = GoPortStyle.Diamond;
        }
      }
    }
  }
}
