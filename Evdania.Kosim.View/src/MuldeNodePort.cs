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
    /// Specialized port for Mulde node usage.
    /// </summary>
    [Serializable]
    public class MuldeNodePort : KosimNodePort
    {
        /// <summary>
        /// Possible different types of ports.
        /// </summary>
        public enum MuldeNodePortKind
        {
            /// <summary>
            /// This port is is inflow.
            /// </summary>
            Zufluss,
            /// <summary>
            /// This port is outflow.
            /// </summary>
            Abfluss,
            /// <summary>
            /// This port is Overflow.
            /// </summary>
            Ueberlauf,
        };

        #region members

        private MuldeNodePortKind myPortType;

        #endregion 

        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public MuldeNodePort()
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
            MuldeNodePort newobj = (MuldeNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                newobj.Brush = FreeBrush;
            }

            return newobj;
        }

        #endregion


        #region properties

        /// <summary>
        /// Gets the MuldeNode node.
        /// </summary>
        public MuldeNode MuldeNode
        {
            get { return Parent as MuldeNode; }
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
                if (myPortType == MuldeNodePortKind.Zufluss)
                {
                    return true;
                }
                else
                    return false;
            }
            set
            {
                // The setter stores the flag and picks the style but leaves myPortType alone. A
                // later PortType assignment replaces this style.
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
        /// Gets or sets the Mulde type of port.
        /// </summary>
        public MuldeNodePortKind PortType
        {
            get { return myPortType; }
            set
            {
                myPortType = value;
                // Zufluss gets Ellipse, Abfluss gets Triangle, and Ueberlauf gets Diamond.
                // CreatePort in MuldeNode sets this after Input so the Diamond is kept.
                if (myPortType == MuldeNodePortKind.Zufluss)
                {
                    this.Style = GoPortStyle.Ellipse;
                }
                else if (myPortType == MuldeNodePortKind.Abfluss)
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
