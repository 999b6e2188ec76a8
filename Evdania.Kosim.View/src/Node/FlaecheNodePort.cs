using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Northwoods.Go;


namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// Port on catchment nodes; the Input flag also sets the drawn style, ellipse for input and
    /// triangle for output.
    /// </summary>
    [Serializable()]
    public class FlaecheNodePort : KosimNodePort
    {
        // Constructor, etc.

        public FlaecheNodePort()
        {
            // Runs the Input setter on the inherited flag so the port style matches it from
            // construction on.
            Input = ap;
        }

        //Methoden

        /// <summary>
        /// Does a deep copy of the model.
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            FlaecheNodePort newobj =
                 (FlaecheNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                // This sets the brush of newobj, not of the object being copied.
                newobj.Brush = KosimNodePort.FreeBrush;
            }

            return newobj;
        }

        //Eigenschaften

        //Parent
        public FlaecheNode FlaecheNode
        {
            get
            {
                return Parent as FlaecheNode;
            }
        }




        //Eingangsport
        public bool Input
        {
            get
            {
                return ap;
            }
            set
            {
                // The flag is stored before the style is chosen, so the getter and the style
                // always agree.
                ap = value;

                if (ap == false)
                {
                    Style = GoPortStyle.Triangle;
                }
                else
                {
                    Style = GoPortStyle.Ellipse;
                }// end if (ap == false)


            }// end set
        }// end Input


    }// end class
}
