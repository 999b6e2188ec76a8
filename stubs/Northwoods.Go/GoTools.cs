// Stand-in for the diagram library Northwoods.Go (GoDiagram): the mouse tools of a view (selecting, moving, linking, rubber band, panning, zooming).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
	/// <summary>Handles the input of a view while it is the view's <see cref="GoView.Tool"/>.</summary>
	public interface IGoTool
	{
		GoView View { get; set; }
		void Start();
		void Stop();
		void DoMouseDown();
		void DoMouseMove();
		void DoMouseUp();
		void DoKeyDown();
		void DoCancelMouse();
	}

	[Serializable]
	public abstract class GoTool : IGoTool
	{
		[NonSerialized]
		private GoView myView;

		protected GoTool(GoView view)
		{
			myView = view;
		}

		public GoView View
		{
			get { return myView; }
			set { myView = value; }
		}

		public GoSelection Selection
		{
			get { return myView.Selection; }
		}

		public GoInputEventArgs LastInput
		{
			get { return myView.LastInput; }
		}

		public GoInputEventArgs FirstInput
		{
			get { return myView.FirstInput; }
		}

		public virtual void Start()
		{
		}

		public virtual void Stop()
		{
		}

		public virtual void DoMouseDown()
		{
		}

		public virtual void DoMouseMove()
		{
		}

		public virtual void DoMouseUp()
		{
		}

		public virtual void DoKeyDown()
		{
			if (LastInput.Key == Keys.Escape)
			{
				DoCancelMouse();
			}
		}

		public virtual void DoCancelMouse()
		{
			StopTool();
		}

		/// <summary>Ends this tool: the view returns to its default tool.</summary>
		public void StopTool()
		{
			if (myView != null && myView.Tool == this)
			{
				myView.Tool = null;
			}
		}

		/// <summary>The object itself or its nearest owner that can be selected in the view.</summary>
		internal static GoObject SelectableOwner(GoView view, GoObject obj)
		{
			if (!view.CanSelectObjects())
			{
				return null;
			}
			for (GoObject x = obj; x != null; x = x.Parent)
			{
				if (x.CanSelect())
				{
					return x;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The default tool: clicks select and report clicks, double clicks and context clicks; a drag starts moving the
	/// selection, drawing a link from a port, or a rubber band on the background. Keys: Delete, Ctrl+C/X/V/Z/Y/A.
	/// </summary>
	internal sealed class GoToolManager : GoTool
	{
		private const int DragDistance = 3;

		private bool myPressed;
		private GoObject myDownObject;
		private GoPort myDownPort;
		private GoToolDragging myDragging;
		private GoToolLinking myLinking;
		private GoToolRubberBanding myRubberBanding;

		public GoToolManager(GoView view)
			: base(view)
		{
		}

		public override void DoMouseDown()
		{
			GoInputEventArgs input = LastInput;
			myPressed = false;
			if ((input.Buttons & MouseButtons.Left) == 0)
			{
				return;
			}
			GoObject obj = View.PickObject(true, false, input.DocPoint, false);
			if (input.DoubleClick)
			{
				DoDoubleClick(obj, input);
				return;
			}
			myPressed = true;
			myDownObject = obj;
			myDownPort = null;
			GoPort port = obj as GoPort;
			if (port != null && View.CanLinkObjects() && (port.CanLinkFrom() || port.CanLinkTo()))
			{
				myDownPort = port;
				return;
			}
			GoObject sel = SelectableOwner(View, obj);
			if (sel != null)
			{
				if (input.Control)
				{
					Selection.Toggle(sel);
				}
				else if (input.Shift)
				{
					Selection.Add(sel);
				}
				else if (!Selection.Contains(sel))
				{
					Selection.Select(sel);
				}
			}
		}

		public override void DoMouseMove()
		{
			GoInputEventArgs input = LastInput;
			if (!myPressed || (input.Buttons & MouseButtons.Left) == 0)
			{
				View.DoMouseOver(input);
				return;
			}
			Point a = FirstInput.ViewPoint, b = input.ViewPoint;
			if (Math.Abs(a.X - b.X) <= DragDistance && Math.Abs(a.Y - b.Y) <= DragDistance)
			{
				return;
			}
			myPressed = false;
			// The stub picks the next tool by fixed rules. GoDiagram's GoToolManager instead asks
			// each tool in the view's MouseDownTools, MouseMoveTools and MouseUpTools lists
			// whether it can start, so a tool added to those lists is never reached in this stub.
			IGoTool next = null;
			if (myDownPort != null)
			{
				myLinking = myLinking ?? new GoToolLinking(View);
				myLinking.OriginalPort = myDownPort;
				next = myLinking;
			}
			else if (myDownObject != null && SelectableOwner(View, myDownObject) != null)
			{
				if (View.CanMoveObjects() && !Selection.IsEmpty)
				{
					next = myDragging = myDragging ?? new GoToolDragging(View);
				}
			}
			else if (View.CanSelectObjects())
			{
				next = myRubberBanding = myRubberBanding ?? new GoToolRubberBanding(View);
			}
			if (next != null)
			{
				View.Tool = next;
				next.DoMouseMove();
			}
		}

		public override void DoMouseUp()
		{
			GoInputEventArgs input = LastInput;
			if ((input.Buttons & MouseButtons.Right) != 0)
			{
				DoContextClick(input);
				return;
			}
			if (!myPressed)
			{
				return;
			}
			myPressed = false;
			GoObject obj = myDownObject;
			if (obj != null)
			{
				for (GoObject x = obj; x != null; x = x.Parent)
				{
					if (x.OnSingleClick(input, View))
					{
						break;
					}
				}
				View.RaiseObjectSingleClicked(new GoObjectEventArgs(obj, input));
			}
			else
			{
				if (!input.Control && !input.Shift)
				{
					Selection.Clear();
				}
				View.RaiseBackgroundSingleClicked(input);
			}
		}

		private void DoDoubleClick(GoObject obj, GoInputEventArgs input)
		{
			if (obj == null)
			{
				View.RaiseBackgroundDoubleClicked(input);
				return;
			}
			bool handled = false;
			for (GoObject x = obj; x != null && !handled; x = x.Parent)
			{
				handled = x.OnDoubleClick(input, View);
			}
			View.RaiseObjectDoubleClicked(new GoObjectEventArgs(obj, input));
			GoText text = obj as GoText;
			if (!handled && text != null && text.CanEdit() && View.CanEditObjects())
			{
				text.DoBeginEdit(View);
			}
		}

		/// <summary>Selects the object under the mouse and shows the context menu of it or of its nearest owner that has one.</summary>
		private void DoContextClick(GoInputEventArgs input)
		{
			GoObject obj = View.PickObject(true, false, input.DocPoint, false);
			if (obj == null)
			{
				View.RaiseBackgroundContextClicked(input);
				return;
			}
			GoObject sel = SelectableOwner(View, obj);
			if (sel != null && !Selection.Contains(sel))
			{
				if (View.ContextClickSingleSelection)
				{
					Selection.Select(sel);
				}
				else
				{
					Selection.Add(sel);
				}
			}
			for (GoObject x = obj; x != null; x = x.Parent)
			{
				if (x.OnContextClick(input, View))
				{
					break;
				}
			}
			View.RaiseObjectContextClicked(new GoObjectEventArgs(obj, input));
		}

		public override void DoKeyDown()
		{
			GoInputEventArgs input = LastInput;
			switch (input.Key)
			{
				case Keys.Delete:
					View.EditDelete();
					break;
				case Keys.C:
					if (input.Control) View.EditCopy();
					break;
				case Keys.X:
					if (input.Control) View.EditCut();
					break;
				case Keys.V:
					if (input.Control) View.EditPaste();
					break;
				case Keys.Z:
					if (input.Control) View.EditUndo();
					break;
				case Keys.Y:
					if (input.Control) View.EditRedo();
					break;
				case Keys.A:
					if (input.Control) View.EditSelectAll();
					break;
			}
		}

		public override void DoCancelMouse()
		{
			myPressed = false;
		}
	}

	/// <summary>Moves the selection with the mouse, snapping to the grid when the view says so; one transaction.</summary>
	internal sealed class GoToolDragging : GoTool
	{
		private PointF myStartLocation;
		private GoObject myPrimary;
		private bool myMoved;

		public GoToolDragging(GoView view)
			: base(view)
		{
		}

		public override void Start()
		{
			myPrimary = Selection.Primary;
			myStartLocation = myPrimary != null ? myPrimary.Location : PointF.Empty;
			myMoved = false;
			View.StartTransaction();
		}

		/// <summary>
		/// This tool only ever moves the selection. Holding Ctrl during the drag does not copy it,
		/// unlike GoDiagram's GoToolDragging, which copies the selection when Ctrl is held and the
		/// view allows copying.
		/// </summary>
		public override void DoMouseMove()
		{
			if (myPrimary == null)
			{
				return;
			}
			PointF target = new PointF(myStartLocation.X + LastInput.DocPoint.X - FirstInput.DocPoint.X,
				myStartLocation.Y + LastInput.DocPoint.Y - FirstInput.DocPoint.Y);
			target = View.SnapPoint(target);
			PointF now = myPrimary.Location;
			if (target != now)
			{
				View.MoveSelection(Selection, new SizeF(target.X - now.X, target.Y - now.Y), false);
				myMoved = true;
			}
		}

		public override void DoMouseUp()
		{
			DoMouseMove();
			View.FinishTransaction("Move Selection");
			StopTool();
			if (myMoved)
			{
				View.RaiseSelectionMoved(EventArgs.Empty);
			}
		}

		public override void DoCancelMouse()
		{
			if (myPrimary != null)
			{
				PointF now = myPrimary.Location;
				View.MoveSelection(Selection, new SizeF(myStartLocation.X - now.X, myStartLocation.Y - now.Y), false);
			}
			View.FinishTransaction("Move Selection");
			StopTool();
		}
	}

	/// <summary>Draws a new link from a port to another port; the link is of the view's <see cref="GoView.NewLinkClass"/>.</summary>
	internal sealed class GoToolLinking : GoTool
	{
		private const int PortReach = 16;

		public GoToolLinking(GoView view)
			: base(view)
		{
		}

		public GoPort OriginalPort { get; set; }

		public override void Stop()
		{
			View.LinkFeedback = null;
			View.Invalidate();
		}

		public override void DoMouseMove()
		{
			if (OriginalPort == null)
			{
				return;
			}
			// The stub's feedback is a straight line from the port's center to the mouse, held by
			// the view. GoDiagram's linking tools instead draw a temporary link between temporary
			// ports while the mouse moves.
			View.LinkFeedback = new[] { OriginalPort.Center, LastInput.DocPoint };
			View.Invalidate();
		}

		public override void DoMouseUp()
		{
			GoPort origin = OriginalPort;
			StopTool();
			if (origin == null)
			{
				return;
			}
			bool forward = origin.CanLinkFrom();
			GoPort target = FindTargetPort(origin, forward, LastInput.DocPoint);
			if (target == null)
			{
				return;
			}
			GoPort from = forward ? origin : target;
			GoPort to = forward ? target : origin;
			IGoLink link = Activator.CreateInstance(View.NewLinkClass ?? typeof(GoLink)) as IGoLink;
			if (link == null)
			{
				return;
			}
			View.StartTransaction();
			link.FromPort = from;
			link.ToPort = to;
			View.Document.Add(link.GoObject);
			View.FinishTransaction("New Link");
			View.RaiseLinkCreated(new GoSelectionEventArgs(link.GoObject));
			if (link.GoObject.Document == View.Document && link.GoObject.CanSelect())
			{
				Selection.Select(link.GoObject);
			}
		}

		/// <summary>The valid port at the point, or else the nearest valid one within reach.</summary>
		private GoPort FindTargetPort(GoPort origin, bool forward, PointF p)
		{
			GoPort best = null;
			float bestDist = PortReach / View.DocScale;
			foreach (GoObject top in View.Document)
			{
				foreach (GoPort port in PortsOf(top))
				{
					if (!port.CanView() || !(forward ? origin.IsValidLink(port) : port.IsValidLink(origin)))
					{
						continue;
					}
					if (port.ContainsPoint(p))
					{
						return port;
					}
					PointF c = port.Center;
					float d = (float)Math.Sqrt((c.X - p.X) * (c.X - p.X) + (c.Y - p.Y) * (c.Y - p.Y));
					if (d < bestDist)
					{
						best = port;
						bestDist = d;
					}
				}
			}
			return best;
		}

		private static System.Collections.Generic.IEnumerable<GoPort> PortsOf(GoObject obj)
		{
			GoPort port = obj as GoPort;
			if (port != null)
			{
				yield return port;
			}
			GoGroup group = obj as GoGroup;
			if (group != null && !(group is IGoLink))
			{
				foreach (GoObject child in group)
				{
					foreach (GoPort p in PortsOf(child))
					{
						yield return p;
					}
				}
			}
		}
	}

	/// <summary>
	/// Drags a rectangle from the point where the mouse went down; at mouse up <see cref="DoRubberBand"/> selects the
	/// objects inside it. A modal tool stays after that, else the view returns to its default tool.
	/// </summary>
	[Serializable]
	public class GoToolRubberBanding : GoTool
	{
		private PointF myAnchor;
		private bool myActive;

		public GoToolRubberBanding(GoView view)
			: base(view)
		{
		}

		public bool Modal { get; set; }

		/// <summary>Whether a rectangle is being dragged.</summary>
		public bool Active
		{
			get { return myActive; }
		}

		public override void Start()
		{
			myActive = false;
			if (View.IsMouseDown && (FirstInput.Buttons & MouseButtons.Left) != 0)
			{
				myAnchor = FirstInput.DocPoint;
				myActive = true;
			}
		}

		public override void Stop()
		{
			myActive = false;
			View.RubberBandFeedback = null;
			View.Invalidate();
		}

		public override void DoMouseDown()
		{
			if ((LastInput.Buttons & MouseButtons.Left) != 0)
			{
				myAnchor = LastInput.DocPoint;
				myActive = true;
			}
		}

		public override void DoMouseMove()
		{
			if (!myActive)
			{
				return;
			}
			View.RubberBandFeedback = Box;
			View.Invalidate();
		}

		public override void DoMouseUp()
		{
			if (!myActive)
			{
				return;
			}
			RectangleF box = Box;
			myActive = false;
			View.RubberBandFeedback = null;
			View.Invalidate();
			DoRubberBand(box);
			if (!Modal)
			{
				StopTool();
			}
		}

		private RectangleF Box
		{
			get
			{
				PointF p = LastInput.DocPoint;
				return RectangleF.FromLTRB(Math.Min(myAnchor.X, p.X), Math.Min(myAnchor.Y, p.Y), Math.Max(myAnchor.X, p.X), Math.Max(myAnchor.Y, p.Y));
			}
		}

		/// <summary>Selects the selectable objects inside the rectangle (added to the selection with Shift or Ctrl).</summary>
		public virtual void DoRubberBand(RectangleF box)
		{
			if (!LastInput.Shift && !LastInput.Control)
			{
				Selection.Clear();
			}
			foreach (GoObject obj in View.PickObjectsInRectangle(true, false, box, GoPickInRectangleStyle.SelectableOnlyContained, null, int.MaxValue))
			{
				Selection.Add(obj);
			}
		}
	}
}

namespace Northwoods.Go.Tools
{
	using Northwoods.Go;

	/// <summary>Moves the view's document position while the mouse is dragged. A modal tool stays after the mouse is released.</summary>
	[Serializable]
	public class GoToolPanning : GoTool
	{
		private Point myOrigin;
		private PointF myOriginPosition;
		private bool myActive;

		public GoToolPanning(GoView view)
			: base(view)
		{
			AutoPan = true;
		}

		/// <summary>Kept for the callers; panning follows the mouse either way.</summary>
		public bool AutoPan { get; set; }

		public bool Modal { get; set; }

		public override void Start()
		{
			myActive = false;
		}

		public override void Stop()
		{
			myActive = false;
		}

		public override void DoMouseDown()
		{
			if ((LastInput.Buttons & MouseButtons.Left) == 0)
			{
				return;
			}
			myOrigin = LastInput.ViewPoint;
			myOriginPosition = View.DocPosition;
			myActive = true;
		}

		public override void DoMouseMove()
		{
			if (!myActive)
			{
				return;
			}
			Point p = LastInput.ViewPoint;
			View.DocPosition = new PointF(myOriginPosition.X - (p.X - myOrigin.X) / View.DocScale, myOriginPosition.Y - (p.Y - myOrigin.Y) / View.DocScale);
		}

		public override void DoMouseUp()
		{
			if (!myActive)
			{
				return;
			}
			DoMouseMove();
			myActive = false;
			if (!Modal)
			{
				StopTool();
			}
		}
	}

	/// <summary>A rubber band that zooms the view to the dragged rectangle (a click zooms in around the point).</summary>
	[Serializable]
	public class GoToolZooming : GoToolRubberBanding
	{
		public GoToolZooming(GoView view)
			: base(view)
		{
		}

		public override void DoRubberBand(RectangleF box)
		{
			Size d = View.DisplaySize;
			PointF center = new PointF(box.X + box.Width / 2, box.Y + box.Height / 2);
			if (box.Width * View.DocScale < 4 || box.Height * View.DocScale < 4)
			{
				View.RescaleWithCenter(View.DocScale * 2, center);
				return;
			}
			View.RescaleWithCenter(Math.Min(d.Width / box.Width, d.Height / box.Height), center);
		}
	}
}
