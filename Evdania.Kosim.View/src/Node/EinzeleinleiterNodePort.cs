using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// Port used on single-discharger nodes; the Input flag also sets the drawn style, ellipse for
    /// input and triangle for output.
    /// </summary>
    [Serializable()]
    public class EinzeleinleiterNodePort : KosimNodePort
    {
        // Constructor, etc.

        public EinzeleinleiterNodePort()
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
            EinzeleinleiterNodePort newobj =
                 (EinzeleinleiterNodePort)base.CopyObject(env);

            if (newobj != null)
            {
                // This sets the brush of newobj, not of the object being copied.
                newobj.Brush = KosimNodePort.FreeBrush;
            }

            return newobj;
        }

        //Eigenschaften

        //Parent
        public EinzeleinleiterNode EinzeleinleiterNode
        {
            get
            {
                return Parent as EinzeleinleiterNode;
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
