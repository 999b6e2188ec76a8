/*
 * Defines the port used on Mulde nodes, with three kinds: inflow, outflow and overflow. Setting
 * the kind also sets the drawn shape. Input is computed from the kind alone, while its setter
 * writes the base field ap and changes the shape, so whichever of Input and PortType is set last
 * decides Style.
 */
namespace Evdania.Kosim.View.Node
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Northwoods.Go;
    using Evdania.Kosim.Data.Inventory;

    /// <summary>
    /// Summary description for MuldeNodePort.
    /// </summary>
    [Serializable]
    public class MuldeNodePort : KosimNodePort
    {
        #region Member names

        /// <summary>
        /// Zufluss is drawn as a rectangle, Abfluss as an ellipse and Ueberlauf as a diamond.
        /// </summary>
        public enum MuldeNodePortKind
        {
            Zufluss,
            Abfluss,
            Ueberlauf
        };

        /// <summary>
        /// Starts at Zufluss until PortType is assigned, so a new port reports Input as true.
        /// </summary>
        private MuldeNodePortKind myPortType;
        #endregion

        public MuldeNodePort()
        {
            // Passes the inherited ap value through the Input setter so that Style matches it from
            // construction on.
            Input =	ap;
        }

        #region GO overrides

        /// <summary>
        /// Copies through the base class, then gives the copy KosimNodePort.FreeBrush in place of
        /// the original's brush.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            MuldeNodePort copy = (MuldeNodePort) base.CopyObject(env);
            if (copy != null)
            {
                copy.Brush = KosimNodePort.FreeBrush;				
            }
            return copy;
        }
        #endregion

        #region Member access

        public MuldeNode MuldeNode
        {
            get { return Parent as MuldeNode; }
        }

        /// <summary>
        /// The getter reads only myPortType, so only a Zufluss port is input. The setter stores ap
        /// and draws a rectangle for true and an ellipse for false.
        /// </summary>
        public bool Input
        {
            get 
            {
                if (myPortType == MuldeNodePortKind.Zufluss)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set 
            {
                ap = value;
                if (value == false)
                {
                    this.Style = GoPortStyle.Ellipse;
                }
                else
                {
                    this.Style = GoPortStyle.Rectangle;
                }
            }
        }

        /// <summary>
        /// Ueberlauf falls to the last branch and is drawn as a diamond.
        /// </summary>
        public MuldeNodePortKind PortType
        {
            get 
            {                 
                return myPortType; 
            }
            set 
            { 
                myPortType = value;

                if (myPortType == MuldeNodePortKind.Zufluss)
                {
                    this.Style = GoPortStyle.Rectangle;
                }
                else if (myPortType == MuldeNodePortKind.Abfluss)
                {
                    this.Style = GoPortStyle.Ellipse;
                }
                else
                {
                    this.Style = GoPortStyle.Diamond;
                }
            }
        }
        #endregion
    }
}
