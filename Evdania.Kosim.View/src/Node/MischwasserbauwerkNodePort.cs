/*
 * Defines the port used on a combined sewer structure node: each port has one of four kinds, and
 * setting the kind also sets the port's drawn shape. Input is computed from the kind, so only
 * Zufluss counts as input. Setting Input writes the base field ap and picks a shape, so whichever
 * of Input and PortType is set last decides Style.
 */
namespace Evdania.Kosim.View.Node
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using Northwoods.Go;
	using Evdania.Kosim.Data.Inventory;

	/// <summary>
	/// Summary description for MischwasserbauwerkNodePort.
	/// </summary>
	[Serializable]
	public class MischwasserbauwerkNodePort : KosimNodePort
    {
        #region Member names

        /// <summary>
        /// Zufluss ports are drawn as rectangles and Abfluss ports as ellipses, while both overflow
        /// kinds share the diamond shape.
        /// </summary>
        public enum MischwasserbauwerkNodePortKind
        {
            Zufluss,
            Abfluss,
            Beckenueberlauf,
            Klaerueberlauf
        };

        /// <summary>
        /// Starts at Zufluss, the first enum member, until PortType is assigned, so a new port
        /// reports Input as true.
        /// </summary>
        private MischwasserbauwerkNodePortKind myPortType;
        #endregion
        public MischwasserbauwerkNodePort()
        {
            // Passes the inherited ap value through the Input setter so that Style matches it from
            // construction on.
            Input =	ap;
        }

        #region GO overrides

        /// <summary>
        /// Copies through the base class, then resets the copy's Brush to KosimNodePort.FreeBrush
        /// instead of keeping the original's brush.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            MischwasserbauwerkNodePort copy = (MischwasserbauwerkNodePort) base.CopyObject(env);
            if (copy != null)
            {
                copy.Brush = KosimNodePort.FreeBrush;				
            }
            return copy;
        }
        #endregion

        #region Member access

        public MischwasserbauwerkNode MischwasserbauwerkNode
        {
            get { return Parent as MischwasserbauwerkNode; }
        }

        /// <summary>
        /// The getter ignores ap and reads myPortType alone. The setter writes ap and draws a
        /// rectangle for true and an ellipse for false.
        /// </summary>
        public bool Input
        {
            get 
            {
                if (myPortType == MischwasserbauwerkNodePortKind.Zufluss)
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
        /// For example, Klaerueberlauf falls to the last branch and is drawn as a diamond, the same
        /// as Beckenueberlauf.
        /// </summary>
        public MischwasserbauwerkNodePortKind PortType
        {
            get 
            {                 
                return myPortType; 
            }
            set 
            { 
                myPortType = value;

                if (myPortType == MischwasserbauwerkNodePortKind.Zufluss)
                {
                    this.Style = GoPortStyle.Rectangle;
                }
                else if (myPortType == MischwasserbauwerkNodePortKind.Abfluss)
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
