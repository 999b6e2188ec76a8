using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;


namespace Evdania.Kosim.View
{
    /// <summary>
    /// Specialized port for Mischwasserbauwerk node usage.
    /// </summary>
    [Serializable]
    public class MischwasserbauwerkNodePort : KosimNodePort
    {
        /// <summary>
        /// Possible different types of ports.
        /// </summary>
        public enum MischwasserbauwerkNodePortKind
        {
            /// <summary>
            /// This port is used for which is inflow.
            /// </summary>
            Zufluss,
            /// <summary>
            /// This port is outflow.
            /// </summary>
            Abfluss,
            /// <summary>
            /// This port is Beckenueberlauf.
            /// </summary>
            Beckenueberlauf,
            /// <summary>
            /// This port is Klaerueberlauf.
            /// </summary>
            Klaerueberlauf
        };

        #region members

        /// <summary>
        /// Kept separately from the Input flag; the Input getter reads this field, not the flag.
        /// </summary>
        private MischwasserbauwerkNodePortKind myPortType;

        #endregion 

        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public MischwasserbauwerkNodePort()
        {
            // Runs the Input setter on the inherited flag p so a new port gets a style from the
            // start: Ellipse if p is true, otherwise Triangle.
            Input = p;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            MischwasserbauwerkNodePort newobj = (MischwasserbauwerkNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                newobj.Brush = FreeBrush;
            }

            return newobj;
        }

        #endregion


        #region properties

        /// <summary>
        /// Gets the Mischwasserbauwerk node.
        /// </summary>
        public MischwasserbauwerkNode MischwasserbauwerkNode
        {
            get { return Parent as MischwasserbauwerkNode; }
        }

        /// <summary>
        /// Gets or sets a value indicating
        /// whether this port receives input or dispenses output.
        /// </summary>
        public bool Input
        {
            get
            {
                // Derived only from PortType, so only Zufluss reads as true. Whatever was last
                // written to Input does not change what this returns.
                if (myPortType == MischwasserbauwerkNodePortKind.Zufluss)
                {
                    return true;
                }
                else
                    return false;
            }
            set
            {
                // The setter stores the flag and picks the style but leaves myPortType alone.
                // Setting PortType afterwards replaces this style.
                p = value;
                if (!value)
                {
                    this.Style = GoPortStyle.Triangle;
                }
                else
                    this.Style = GoPortStyle.Ellipse;
            }
        }

        /// <summary>
        /// Gets or sets the Mischwasserbauwerk type of port.
        /// </summary>
        public MischwasserbauwerkNodePortKind PortType
        {
            get { return myPortType; }
            set
            {
                myPortType = value;
                // Zufluss gets Ellipse, Abfluss gets Triangle, and both overflow kinds get
                // Diamond. Set this after Input, or Input's Ellipse/Triangle replaces the Diamond.
                if (myPortType == MischwasserbauwerkNodePortKind.Zufluss)
                {
                    this.Style = GoPortStyle.Ellipse;
                }
                else if (myPortType == MischwasserbauwerkNodePortKind.Abfluss)
                {
                    this.Style = GoPortStyle.Triangle;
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
