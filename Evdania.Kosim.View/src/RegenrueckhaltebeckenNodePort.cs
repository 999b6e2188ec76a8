/*
 * Defines a port on a retention basin node whose kind (one inflow, two outflows, an overflow)
 * picks the port's drawing shape. The Input getter is derived from that kind alone, while its
 * setter only changes AllowInput and the shape.
 */
using Northwoods.Go;

namespace Evdania.Kosim.View {
	[System.Serializable()]
  public class RegenrueckhaltebeckenNodePort : KosimNodePort {
    #region properties
    public enum RegenrueckhaltebeckenNodePortKind {Zufluss = 0, Ablauf1 = 1, Ablauf2 = 2, Ueberlauf = 3}
    private RegenrueckhaltebeckenNodePortKind myPortType;
    #endregion

    #region constructors
    /// <summary>
    /// Feeds the base AllowInput through the Input setter, giving a Rectangle when input is allowed
    /// and an Ellipse otherwise; the kind stays Zufluss.
    /// </summary>
    public RegenrueckhaltebeckenNodePort() : base() {this.Input = this.AllowInput;}
    #endregion

    #region properties
    public override GoObject CopyObject(GoCopyDictionary env) {
			RegenrueckhaltebeckenNodePort copy = (RegenrueckhaltebeckenNodePort) base.CopyObject(env);
			// Each copy gets FreeBrush, whatever brush the original had.
			if (copy != null) {
				copy.Brush = KosimNodePort.FreeBrush; // User coneccted links
			}
			return copy;
		}
		/// <summary>
		/// Null when the parent is not a RegenrueckhaltebeckenNode.
		/// </summary>
		public RegenrueckhaltebeckenNode RegenrueckhaltebeckenNode {get {return this.Parent as RegenrueckhaltebeckenNode;}}
    public bool Input {
      get {return (this.myPortType == RegenrueckhaltebeckenNodePortKind.Zufluss) ? true : false;}
      set {
        this.AllowInput = value;

        if (value == false) this.Style = GoPortStyle.Ellipse;
        else                this.Style = GoPortStyle.Rectangle;
      }
    }
    public RegenrueckhaltebeckenNodePortKind PortType {
      get {return this.myPortType;}
      set {
        this.myPortType = value;

        // Ueberlauf, or any value outside the enum, falls to Diamond.
        if (this.myPortType == RegenrueckhaltebeckenNodePortKind.Zufluss) this.Style = GoPortStyle.Rectangle;
        else if ((this.myPortType == RegenrueckhaltebeckenNodePortKind.Ablauf1) || 
                 (this.myPortType == RegenrueckhaltebeckenNodePortKind.Ablauf2))  this.Style = GoPortStyle.Ellipse;
        else this.Style = GoPortStyle.Diamond;
      }
    }
    #endregion
  }
}
