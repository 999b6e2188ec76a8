/*
 * Port type for SchachtNode. Input sets a rectangle style for input ports and an ellipse style for
 * output ports, and copies get the free brush.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;

namespace Evdania.Kosim.View {
    [Serializable]
    public class SchachtNodePort : KosimNodePort
    {
        /// <summary>
        /// Runs the current value through the Input setter so that Style matches it from the start.
        /// </summary>
        public SchachtNodePort() : base() 
        {
            Input = p;
        }

        public override Northwoods.Go.GoObject CopyObject(Northwoods.Go.GoCopyDictionary env) 
        {
            SchachtNodePort pt = (SchachtNodePort)base.CopyObject(env);
            if(pt != null)
            {
                // The free brush is set on the returned copy pt, not on this port, the source of
                // the copy.
                pt.Brush = KosimNodePort.FreeBrush;
            }

            return pt;
        }

        /// <summary>
        /// Null when the port's parent is not a SchachtNode.
        /// </summary>
        public SchachtNode SchachtNode 
        {
            get { return this.Parent as SchachtNode;  }
        }

        public bool Input 
        {
            get { return p; }
            set 
            { 
                p = value;
                if(p) 
                {
                    this.Style = Northwoods.Go.GoPortStyle.Rectangle;
                }
                else
                {
                    this.Style = Northwoods.Go.GoPortStyle.Ellipse;
                }
            }
        }
    }
}
