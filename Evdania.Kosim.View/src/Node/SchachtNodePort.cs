/*
 * A diagram port whose Input flag, kept in the inherited ap field, picks its drawing style:
 * rectangle for true, ellipse for false. Copies are reset to FreeBrush.
 */
namespace Evdania.Kosim.View.Node
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Northwoods.Go;

	using Evdania.Kosim.Data.Inventory;
	// =======================================================================
	[Serializable()]
	public class SchachtNodePort : KosimNodePort
	{
		// =====================================================================
		#region Konstruktoren

		public SchachtNodePort()
		{
			// Rerunning the setter applies the port style that matches the current value of ap.
			Input = ap;
		}
		#endregion

		// =====================================================================
		#region Methoden

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			SchachtNodePort port = (SchachtNodePort)base.CopyObject(env);

			if (port != null)
			{
				// Each copy gets FreeBrush, whatever brush the source port had.
				port.Brush = FreeBrush;
			}

			return port;
		}
		#endregion

		// =====================================================================
		#region Eigenschaften

		public SchachtNode SchachtNode
		{
			get
			{
				// Yields null when the parent is missing or not a SchachtNode.
				return this.Parent as SchachtNode;
			}
		}

		public bool Input
		{
			get
			{
				return ap;
			}
			set
			{
				// The getter returns ap as stored, so the value read back always matches the last
				// value assigned.
				ap = value;

				// Output ports draw as ellipses and input ports as rectangles.
				if (!ap)
				{
					Style = GoPortStyle.Ellipse;
				}
				else
				{
					Style = GoPortStyle.Rectangle;
				}
			}
		}
		#endregion
	}
}
