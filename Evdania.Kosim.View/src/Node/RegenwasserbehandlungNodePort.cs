/*
 * Implements the port used on a RegenwasserbehandlungNode, with four kinds. The PortType setter
 * stores the kind and picks the port's drawing style. Input reads true only for the Zufluss kind.
 * CopyObject gives every copy the FreeBrush fill. The owning node is reached by casting Parent,
 * which gives null for any other parent type.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View.Node
{
  /// <summary>
  /// Description of RegenwasserbehandlungNodePort.
  /// </summary>
  [Serializable()]
  public class RegenwasserbehandlungNodePort : KosimNodePort
  {
    /// <summary>
    /// The kind decides the style: Zufluss draws a triangle, Abfluss a rectangle, and both
    /// remaining kinds a stop sign.
    /// </summary>
    public enum RegenwasserbehandlungNodePortKind
    {
      Zufluss,
      Abfluss,
      Beckenueberlauf,
      Klaerueberlauf
    }
    ;

    /// <summary>
    /// Starts as Zufluss, the first enum member, until PortType is assigned, so a fresh port reads
    /// Input as true.
    /// </summary>
    private RegenwasserbehandlungNodePortKind myPortType;

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// Konstruktor
    /// </summary>
    public RegenwasserbehandlungNodePort()
    {
      // Runs the Input setter once so the port has a style from the start; a later PortType
      // assignment replaces that style.
      this.Input = ap;
    }

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// GoObject Copy überschreiben
    /// </summary>
    /// <param name="env">GoCopyDictionary</param>
    ///  <returns>GoObject</returns>
    public override GoObject CopyObject(GoCopyDictionary env)

    {
      RegenwasserbehandlungNodePort copy = (RegenwasserbehandlungNodePort)base.CopyObject(env);

      if (copy != null)
      {
        // The copy gets FreeBrush whatever brush the source port carried.
        copy.Brush = FreeBrush; // healthyBrush;
      }

      return copy;
    }

    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    /// <summary>
    /// Get RegenwasserbehandlungNode
    /// </summary>
    public RegenwasserbehandlungNode RegenwasserbehandlungNode
    {
      get { return this.Parent as RegenwasserbehandlungNode; }
    }

    // true if the port is the destination for a link
    public bool Input
    {
      get
      {
        // The result comes from PortType alone: only Zufluss gives true, whatever value the setter
        // last received.
        if (myPortType == RegenwasserbehandlungNodePortKind.Zufluss)
          return true;
        else
          return false;
      }
      set
      {
        ap = value;
        // False gives a rectangle and true a triangle; the setter leaves PortType unchanged.
        if (!value)
        {
          this.Style = GoPortStyle.Rectangle;
        }
        else
        {
          this.Style = GoPortStyle.Triangle;
        }
      }
    }

    public RegenwasserbehandlungNodePortKind PortType
    {
      get
      {
        return myPortType;
      }
      set
      {
        myPortType = value;
        // Assigning PortType after Input replaces the style Input chose, so the kind decides the
        // final look.
        if (myPortType == RegenwasserbehandlungNodePortKind.Zufluss)
          this.Style = GoPortStyle.Triangle;
        else if (myPortType == RegenwasserbehandlungNodePortKind.Abfluss)
          this.Style = GoPortStyle.Rectangle;
        else
          this.Style = GoPortStyle.StopSign;
      }
    }
  }
}
