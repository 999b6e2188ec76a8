/*
 * Builds a node that is drawn exactly like its RWB base. The constructor only replaces the element
 * type number with Regenklaerbecken after the base constructor has run.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNode_RKB.
	/// </summary>
	public class KosimNode_RKB : KosimNode_RWB
	{
		public KosimNode_RKB(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
			ElementtypNummer = (int)KosimViewerNode_ElementtypNummer.Regenklaerbecken;
		}

		protected override void Init(PointF position) {
			base.Init(position);
		}
	}
}
