using Northwoods.Go;

using System;

namespace Evdania.Kosim.View.Node
{
    /// <summary>
    /// Port of a treatment plant node; its kind sets both the direction and the drawn shape.
    /// </summary>
    [Serializable()]
    public class KlaeranlageNodePort : KosimNodePort
    {
        public enum KlaeranlageNodePortKind
        {
            Zufluss,
            Abfluss
        };

        private KlaeranlageNodePortKind myPortType;

        /// <summary>
        /// initializes an instance of this class with default colors and size;
        /// </summary>
        public KlaeranlageNodePort()
        {
            // This copies the base class's ap flag back through the setter, so the style matches
            // it. The direction itself is still taken from PortType.
            Input = ap;
        }

        /// <summary>
        /// copies the delivered GoObject to an object of the Class KlaeranlageNodePort
        /// </summary>
        /// <param name="env">contains the implizit parameter (the GoObject to be copyed) </param>
        /// <returns>copy of the implizit parameter</returns>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            // A copied port starts with the free brush, so it is drawn as unconnected.
            KlaeranlageNodePort copy = (KlaeranlageNodePort)base.CopyObject(env);
            if (copy != null)
            {
                copy.Brush = KosimNodePort.FreeBrush;
            }
            return copy;
        }
        /// <summary>
        ///   returns the KosimNode that the Port belongs to.
        /// </summary>
        public KlaeranlageNode KlaeranlageNode
        {
            get { return Parent as KlaeranlageNode; }
        }

        /// <summary>
        /// getting and seeting the direction of an kosimNodePort
        /// </summary>
        public bool Input
        {
            // Taken only from PortType. The value given to the setter changes only ap and the
            // style.
            get
            {
                if (myPortType == KlaeranlageNodePortKind.Zufluss)
                    return true;
                else
                    return false;
            }
            set
            {
                ap = value;
                if (!value)
                {
                    Style = GoPortStyle.Ellipse;
                }
                else
                {
                    Style = GoPortStyle.Rectangle;
                }
            }
        }

        public KlaeranlageNodePortKind PortType
        {
            get { return myPortType; }
            set
            {
                myPortType = value;
                if (myPortType == KlaeranlageNodePortKind.Zufluss)
                {
                    Style = GoPortStyle.Rectangle;
                }
                else if (myPortType == KlaeranlageNodePortKind.Abfluss)
                {
                    Style = GoPortStyle.Ellipse;
                }
                else
                {
                    // Unreachable with the two kinds declared; any other value cast to this enum
                    // is drawn as a diamond.
                    Style = GoPortStyle.Diamond;
                }
            }
        }
    }
}
