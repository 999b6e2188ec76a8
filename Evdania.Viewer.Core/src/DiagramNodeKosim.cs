/*
 * Wraps one Kosim network element as a diagram node. The constructor copies the element's position
 * into the origin fields, then looks up the node class registered for the element type number in
 * the static elementTypes table. It creates that class by reflection, passing the values and this
 * wrapper, so the new node can refer back to its wrapper. The colour from settings is fixed to
 * black.
 */
using Northwoods.Go;
using System;
using System.Drawing;

namespace Evdania.Viewer.Core
{
    internal class DiagramNodeKosim<T> : DiagramNode<T> where T : GoNode, IViewerNode
    {
        public DiagramNodeKosim(NetzansichtView view, int elementtypNumber, string art, string name, KosimNodeValues kosimValues) :
            base(view, elementtypNumber, art, name)
        {
            // The float position coordinates are widened to double and wrapped as nullable values.
            this.originX = new double?((double)kosimValues.Position.X);
            this.originY = new double?((double)kosimValues.Position.Y);
            // elementtypNumber must be a key of elementTypes, otherwise the lookup throws; the
            // type needs a constructor taking (KosimNodeValues, this).
            Type type = DiagramNodeKosim<T>.elementTypes[elementtypNumber];
            object[] constructorArgs = new object[2] { kosimValues, this };
            // The cast to T throws InvalidCastException if the mapped class is not assignable to
            // T.
            this.Node = (GoNode)(T)Activator.CreateInstance(type, constructorArgs);
        }

        protected override Color GetFarbeAusEinstellungen()
        {
            // Settings are ignored, so every Kosim node reports black.
            return Color.Black;
        }

        /// <summary>
        /// Keys are not contiguous: 20 and 21 are absent and 22 maps to RKB.
        /// </summary>
        public static Elementtypes elementTypes = new Elementtypes()
        {
            {0, typeof (KosimNodeGebiet)},
            {1, typeof (KosimNodeAussengebiet)},
            {2, typeof (KosimNodeFlaeche)},
            {3, typeof (KosimNodeEinzeleinleiter)},
            {4, typeof (KosimNodeSchacht)},
            {5, typeof (KosimNodeKnoten)},
            {6, typeof (KosimNodeVerzweigung)},
            {7, typeof (KosimNodeMulde)},
            {8, typeof (KosimNodeRigole)},
            {9, typeof (KosimNode_RWN)},
            {10, typeof (KosimNode_RRB)},
            {11, typeof (KosimNode_RWB)},
            {22, typeof (KosimNode_RKB)},
            {12, typeof (KosimNode_Klaeranlage)},
            {13, typeof (KosimNode_DBH)},
            {14, typeof (KosimNode_DBN)},
            {15, typeof (KosimNode_SKUE)},
            {16, typeof (KosimNode_SKOE)},
            {19, typeof (KosimNode_RUE)},
            {18, typeof (KosimNode_FBN)},
            {17, typeof (KosimNode_FBH)}
        };
    }
}
