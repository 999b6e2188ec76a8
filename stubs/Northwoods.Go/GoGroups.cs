// Stand-in for the diagram library Northwoods.Go (GoDiagram): groups and nodes (GoGroup, GoNode, GoBasicNode, GoIconicNode, GoComment) and their enumerators.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
	/// <summary>
	/// An object made of child objects. Its bounds enclose the children; moving it moves them, resizing it rescales
	/// them (children that do not auto-rescale keep their size and follow with their centre). After a child changes,
	/// <see cref="LayoutChildren"/> may place the others.
	/// </summary>
	[Serializable]
	public class GoGroup : GoObject, IGoCollection
	{
		public const int ChangedAddedChild = 2051;
		public const int ChangedRemovedChild = 2052;

		private List<GoObject> myChildren = new List<GoObject>();
		private bool myMovingChildren;
		private bool myInLayout;
		private bool myInitializing;

		public int Count
		{
			get { return myChildren.Count; }
		}

		public bool IsEmpty
		{
			get { return myChildren.Count == 0; }
		}

		public GoObject this[int index]
		{
			get { return myChildren[index]; }
		}

		/// <summary>While true, adding or changing children does not call <see cref="LayoutChildren"/>.</summary>
		public bool Initializing
		{
			get { return myInitializing; }
			set { myInitializing = value; }
		}

		public virtual void Add(GoObject obj)
		{
			Insert(myChildren.Count, obj);
		}

		public virtual void Insert(int index, GoObject obj)
		{
			if (obj == null || obj == this || obj.Parent == this)
			{
				return;
			}
			obj.Remove();
			myChildren.Insert(Math.Min(index, myChildren.Count), obj);
			obj.SetParent(this);
			RaiseChanged(ChangedAddedChild, 0, null, NullRect, myChildren.IndexOf(obj), obj, NullRect);
			ChildBoundsChanged(obj);
		}

		public virtual void Remove(GoObject obj)
		{
			int index = obj == null ? -1 : myChildren.IndexOf(obj);
			if (index < 0)
			{
				return;
			}
			myChildren.RemoveAt(index);
			obj.SetParent(null);
			RaiseChanged(ChangedRemovedChild, index, obj, NullRect, 0, null, NullRect);
			if (myChildren.Count > 0)
			{
				ChildBoundsChanged(null);
			}
		}

		bool IGoCollection.Remove(GoObject obj)
		{
			bool had = myChildren.Contains(obj);
			Remove(obj);
			return had;
		}

		public bool Contains(GoObject obj)
		{
			return myChildren.Contains(obj);
		}

		public virtual void Clear()
		{
			for (int i = myChildren.Count - 1; i >= 0; i--)
			{
				Remove(myChildren[i]);
			}
		}

		public GoGroupEnumerator GetEnumerator()
		{
			return new GoGroupEnumerator(myChildren.ToArray(), true);
		}

		IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public GoGroupEnumerator Backwards
		{
			get { return new GoGroupEnumerator(myChildren.ToArray(), false); }
		}

		IEnumerable<GoObject> IGoCollection.Backwards
		{
			get { return Backwards; }
		}

		void IGoCollection.Add(GoObject obj)
		{
			Add(obj);
		}

		/// <summary>Places the children after one of them changed (null: after a resize). Nothing here.</summary>
		public virtual void LayoutChildren(GoObject childchanged)
		{
		}

		/// <summary>A child's bounds changed: lay out the others and take the new enclosing bounds.</summary>
		internal void ChildBoundsChanged(GoObject child)
		{
			if (myMovingChildren)
			{
				return;
			}
			if (!myInLayout && !myInitializing)
			{
				myInLayout = true;
				try
				{
					LayoutChildren(child);
				}
				finally
				{
					myInLayout = false;
				}
			}
			UpdateBounds();
		}

		private void UpdateBounds()
		{
			if (myChildren.Count == 0)
			{
				return;
			}
			RectangleF old = Bounds;
			RectangleF now = ComputeChildBounds();
			if (now != old)
			{
				SetBoundsQuietly(now);
				RaiseChanged(ChangedBounds, 0, null, old, 0, null, now);
			}
		}

		protected virtual RectangleF ComputeChildBounds()
		{
			RectangleF r = myChildren[0].Bounds;
			for (int i = 1; i < myChildren.Count; i++)
			{
				r = Union(r, myChildren[i].Bounds);
			}
			return r;
		}

		protected override void OnBoundsChanged(RectangleF old)
		{
			if (myChildren.Count == 0)
			{
				return;
			}
			RectangleF now = Bounds;
			bool resized = old.Size != now.Size;
			myMovingChildren = true;
			try
			{
				foreach (GoObject child in myChildren.ToArray())
				{
					RectangleF b = child.Bounds;
					if (!resized)
					{
						child.Bounds = new RectangleF(b.X + now.X - old.X, b.Y + now.Y - old.Y, b.Width, b.Height);
					}
					else if (child.AutoRescales)
					{
						PointF tl = MapPoint(b.Location, old, now);
						PointF br = MapPoint(new PointF(b.Right, b.Bottom), old, now);
						child.Bounds = new RectangleF(tl.X, tl.Y, br.X - tl.X, br.Y - tl.Y);
					}
					else
					{
						PointF c = MapPoint(new PointF(b.X + b.Width / 2, b.Y + b.Height / 2), old, now);
						child.Bounds = new RectangleF(c.X - b.Width / 2, c.Y - b.Height / 2, b.Width, b.Height);
					}
				}
			}
			finally
			{
				myMovingChildren = false;
			}
			if (resized && !myInitializing)
			{
				myInLayout = true;
				try
				{
					LayoutChildren(null);
				}
				finally
				{
					myInLayout = false;
				}
			}
			SetBoundsQuietly(ComputeChildBounds());
		}

		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedBounds:
					// The children record their own changes; an empty group holds its own bounds.
					if (myChildren.Count == 0)
					{
						base.ChangeValue(e, undo);
					}
					break;
				case ChangedAddedChild:
					if (undo)
					{
						Remove((GoObject)e.NewValue);
					}
					else
					{
						Insert(e.NewInt, (GoObject)e.NewValue);
					}
					break;
				case ChangedRemovedChild:
					if (undo)
					{
						Insert(e.OldInt, (GoObject)e.OldValue);
					}
					else
					{
						Remove((GoObject)e.OldValue);
					}
					break;
				default:
					base.ChangeValue(e, undo);
					break;
			}
		}

		public override void Paint(Graphics g, GoView view)
		{
			foreach (GoObject child in myChildren)
			{
				if (child.Visible)
				{
					child.Paint(g, view);
				}
			}
		}

		public override bool ContainsPoint(PointF p)
		{
			if (myChildren.Count == 0)
			{
				return base.ContainsPoint(p);
			}
			foreach (GoObject child in myChildren)
			{
				if (child.Visible && child.ContainsPoint(p))
				{
					return true;
				}
			}
			return false;
		}

		public override GoObject PickObject(PointF p, bool selectableOnly)
		{
			if (!CanView())
			{
				return null;
			}
			for (int i = myChildren.Count - 1; i >= 0; i--)
			{
				GoObject hit = myChildren[i].PickObject(p, selectableOnly);
				if (hit != null)
				{
					return hit;
				}
			}
			if (myChildren.Count == 0 || ContainsPoint(p))
			{
				return base.PickObject(p, selectableOnly);
			}
			return null;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			GoObject existing = env[this];
			if (existing != null)
			{
				return existing;
			}
			GoGroup copy = (GoGroup)base.CopyObject(env);
			// In this stub the children are copied here, before CopyChildren runs, and the base
			// GoGroup.CopyChildren does nothing. In GoDiagram, GoGroup.CopyChildren is what copies
			// the children into the new group.
			copy.myChildren = new List<GoObject>();
			foreach (GoObject child in myChildren)
			{
				GoObject c = env.Copy(child);
				copy.myChildren.Add(c);
				c.SetParent(copy);
			}
			CopyChildren(copy, env);
			return copy;
		}

		/// <summary>Points the copy's references to parts at the copied parts.</summary>
		protected virtual void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
		}
	}

	/// <summary>Enumerates a group's children (a snapshot), forwards or backwards.</summary>
	public struct GoGroupEnumerator : IEnumerator<GoObject>, IEnumerable<GoObject>
	{
		private readonly GoObject[] myArray;
		private readonly bool myForward;
		private int myIndex;

		internal GoGroupEnumerator(GoObject[] array, bool forward)
		{
			myArray = array;
			myForward = forward;
			myIndex = forward ? -1 : array.Length;
		}

		public GoObject Current
		{
			get { return myArray[myIndex]; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			if (myForward)
			{
				return ++myIndex < myArray.Length;
			}
			return --myIndex >= 0;
		}

		public void Reset()
		{
			myIndex = myForward ? -1 : myArray.Length;
		}

		public void Dispose()
		{
		}

		public GoGroupEnumerator GetEnumerator()
		{
			GoGroupEnumerator e = this;
			e.Reset();
			return e;
		}

		IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>A node of a graph: it owns ports, and links connect it to other nodes.</summary>
	public interface IGoNode
	{
		GoObject GoObject { get; }
		IEnumerable<IGoLink> Links { get; }
		GoNodePortEnumerator Ports { get; }
	}

	/// <summary>A group that is a graph node: its ports are its port children, its links those at the ports.</summary>
	[Serializable]
	public class GoNode : GoGroup, IGoNode
	{
		private GoText myLabel;
		private string myToolTipText;

		public GoObject GoObject
		{
			get { return this; }
		}

		public GoNodePortEnumerator Ports
		{
			get { return new GoNodePortEnumerator(this); }
		}

		public IEnumerable<IGoLink> Links
		{
			get
			{
				List<IGoLink> links = new List<IGoLink>();
				foreach (IGoPort port in Ports)
				{
					foreach (IGoLink link in port.Links)
					{
						if (!links.Contains(link))
						{
							links.Add(link);
						}
					}
				}
				return links;
			}
		}

		/// <summary>The node's text label (a child); setting it replaces the old one.</summary>
		public virtual GoText Label
		{
			get { return myLabel; }
			set
			{
				GoText old = myLabel;
				if (old == value)
				{
					return;
				}
				if (old != null)
				{
					Remove(old);
				}
				myLabel = value;
				if (value != null)
				{
					Add(value);
				}
			}
		}

		public override void Remove(GoObject obj)
		{
			if (obj == myLabel)
			{
				myLabel = null;
			}
			base.Remove(obj);
		}

		public string Text
		{
			get { return Label != null ? Label.Text : ""; }
			set
			{
				if (Label != null)
				{
					Label.Text = value;
				}
			}
		}

		public string ToolTipText
		{
			get { return myToolTipText; }
			set { myToolTipText = value; }
		}

		public override string GetToolTip(GoView view)
		{
			return myToolTipText;
		}

		protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
			base.CopyChildren(newgroup, env);
			((GoNode)newgroup).myLabel = (GoText)env[myLabel];
		}
	}

	/// <summary>Enumerates the ports among a node's children.</summary>
	public struct GoNodePortEnumerator : IEnumerator<GoPort>, IEnumerable<GoPort>
	{
		private readonly GoObject[] myChildren;
		private int myIndex;

		internal GoNodePortEnumerator(GoGroup node)
		{
			List<GoObject> ports = new List<GoObject>();
			foreach (GoObject child in node)
			{
				if (child is GoPort)
				{
					ports.Add(child);
				}
			}
			myChildren = ports.ToArray();
			myIndex = -1;
		}

		public GoPort Current
		{
			get { return (GoPort)myChildren[myIndex]; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public int Count
		{
			get { return myChildren.Length; }
		}

		public bool MoveNext()
		{
			return ++myIndex < myChildren.Length;
		}

		public void Reset()
		{
			myIndex = -1;
		}

		public void Dispose()
		{
		}

		public GoNodePortEnumerator GetEnumerator()
		{
			GoNodePortEnumerator e = this;
			e.Reset();
			return e;
		}

		IEnumerator<GoPort> IEnumerable<GoPort>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A node of one shape (an ellipse unless replaced) with one port covering it and an optional label. Its
	/// location is the centre of the shape.
	/// </summary>
	[Serializable]
	public class GoBasicNode : GoNode
	{
		private GoShape myShape;
		private GoPort myPort;
		private int myLabelSpot = MiddleCenter;

		public GoBasicNode()
		{
			Initializing = true;
			myShape = new GoEllipse();
			myShape.Selectable = false;
			myShape.Bounds = new RectangleF(0, 0, 20, 20);
			myShape.Brush = new SolidBrush(Color.White);
			Add(myShape);
			myPort = new GoPort();
			myPort.Style = GoPortStyle.None;
			myPort.Bounds = myShape.Bounds;
			Add(myPort);
			Initializing = false;
			LayoutChildren(null);
		}

		public GoShape Shape
		{
			get { return myShape; }
			set
			{
				if (value == null || value == myShape)
				{
					return;
				}
				int index = myShape != null ? IndexOfChild(myShape) : 0;
				if (myShape != null)
				{
					value.Bounds = myShape.Bounds;
					Remove(myShape);
				}
				myShape = value;
				value.Selectable = false;
				Insert(Math.Max(index, 0), value);
			}
		}

		private int IndexOfChild(GoObject obj)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i] == obj)
				{
					return i;
				}
			}
			return -1;
		}

		public GoPort Port
		{
			get { return myPort; }
			set
			{
				if (value == myPort)
				{
					return;
				}
				if (myPort != null)
				{
					Remove(myPort);
				}
				myPort = value;
				if (value != null)
				{
					Add(value);
				}
			}
		}

		public override GoText Label
		{
			get { return base.Label; }
			set
			{
				if (value != null)
				{
					value.Selectable = false;
				}
				base.Label = value;
				LayoutChildren(null);
			}
		}

		public int LabelSpot
		{
			get { return myLabelSpot; }
			set { myLabelSpot = value; LayoutChildren(null); }
		}

		public Pen Pen
		{
			get { return myShape != null ? myShape.Pen : null; }
			set
			{
				if (myShape != null)
				{
					myShape.Pen = value;
				}
			}
		}

		public Brush Brush
		{
			get { return myShape != null ? myShape.Brush : null; }
			set
			{
				if (myShape != null)
				{
					myShape.Brush = value;
				}
			}
		}

		public override PointF Location
		{
			get { return myShape != null ? myShape.Center : base.Location; }
			set
			{
				if (myShape == null)
				{
					base.Location = value;
					return;
				}
				PointF c = myShape.Center;
				Position = new PointF(Position.X + value.X - c.X, Position.Y + value.Y - c.Y);
			}
		}

		/// <summary>The port covers the shape; the label sits at the label spot of the shape.</summary>
		public override void LayoutChildren(GoObject childchanged)
		{
			if (Initializing || myShape == null)
			{
				return;
			}
			if (myPort != null)
			{
				myPort.Bounds = myShape.Bounds;
			}
			GoText label = Label;
			if (label != null)
			{
				int opposite = OppositeSpot(myLabelSpot);
				label.SetSpotLocation(opposite, myShape, myLabelSpot);
			}
		}

		internal static int OppositeSpot(int spot)
		{
			switch (spot)
			{
				case TopLeft: return BottomRight;
				case TopRight: return BottomLeft;
				case BottomRight: return TopLeft;
				case BottomLeft: return TopRight;
				case TopCenter: return BottomCenter;
				case BottomCenter: return TopCenter;
				case MiddleLeft: return MiddleRight;
				case MiddleRight: return MiddleLeft;
				default: return MiddleCenter;
			}
		}

		protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
			base.CopyChildren(newgroup, env);
			GoBasicNode n = (GoBasicNode)newgroup;
			n.myShape = (GoShape)env[myShape];
			n.myPort = (GoPort)env[myPort];
		}
	}

	/// <summary>A node of an icon with a label below it and a port covering the icon. Its location is the icon's centre.</summary>
	[Serializable]
	public class GoIconicNode : GoNode
	{
		private GoObject myIcon;
		private GoPort myPort;

		public GoObject Icon
		{
			get { return myIcon; }
			set
			{
				if (value == myIcon)
				{
					return;
				}
				if (myIcon != null)
				{
					Remove(myIcon);
				}
				myIcon = value;
				if (value != null)
				{
					Insert(0, value);
				}
			}
		}

		public GoPort Port
		{
			get { return myPort; }
			set
			{
				if (value == myPort)
				{
					return;
				}
				if (myPort != null)
				{
					Remove(myPort);
				}
				myPort = value;
				if (value != null)
				{
					Add(value);
				}
			}
		}

		/// <summary>Builds icon (image number <paramref name="index"/> of the list), label and port.</summary>
		public virtual void Initialize(ImageList imglist, int index, string name)
		{
			Initializing = true;
			GoImage img = new GoImage();
			img.Selectable = false;
			img.ImageList = imglist;
			img.Index = index;
			if (img.Width == 0 && img.Height == 0)
			{
				img.Size = new SizeF(20, 20);
			}
			Icon = img;
			GoText label = new GoText();
			label.Selectable = false;
			label.Alignment = TopCenter;
			label.Text = name;
			Label = label;
			GoPort port = new GoPort();
			port.Style = GoPortStyle.None;
			Port = port;
			Initializing = false;
			LayoutChildren(null);
		}

		public override PointF Location
		{
			get { return myIcon != null ? myIcon.Center : base.Location; }
			set
			{
				if (myIcon == null)
				{
					base.Location = value;
					return;
				}
				PointF c = myIcon.Center;
				Position = new PointF(Position.X + value.X - c.X, Position.Y + value.Y - c.Y);
			}
		}

		public override void LayoutChildren(GoObject childchanged)
		{
			if (Initializing || myIcon == null)
			{
				return;
			}
			if (myPort != null)
			{
				myPort.Bounds = myIcon.Bounds;
			}
			if (Label != null)
			{
				Label.SetSpotLocation(TopCenter, myIcon, BottomCenter);
			}
		}

		protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
			base.CopyChildren(newgroup, env);
			GoIconicNode n = (GoIconicNode)newgroup;
			n.myIcon = env[myIcon];
			n.myPort = (GoPort)env[myPort];
		}
	}

	/// <summary>A text note: an editable multi-line label on a rectangle that encloses it with a margin.</summary>
	[Serializable]
	public class GoComment : GoGroup
	{
		private GoRectangle myBackground;
		private GoText myLabel;
		private SizeF myTopLeftMargin = new SizeF(4, 4);
		private SizeF myBottomRightMargin = new SizeF(4, 4);

		public GoComment()
		{
			Initializing = true;
			myBackground = new GoRectangle();
			myBackground.Selectable = false;
			myBackground.Pen = new Pen(Color.Gray);
			myBackground.Brush = new SolidBrush(Color.LightYellow);
			Add(myBackground);
			myLabel = new GoText();
			myLabel.Selectable = false;
			myLabel.Multiline = true;
			myLabel.Editable = true;
			Add(myLabel);
			Initializing = false;
			LayoutChildren(null);
		}

		public GoText Label
		{
			get { return myLabel; }
		}

		public GoShape Background
		{
			get { return myBackground; }
		}

		public string Text
		{
			get { return myLabel.Text; }
			set { myLabel.Text = value; }
		}

		public SizeF TopLeftMargin
		{
			get { return myTopLeftMargin; }
			set { myTopLeftMargin = value; LayoutChildren(null); }
		}

		public SizeF BottomRightMargin
		{
			get { return myBottomRightMargin; }
			set { myBottomRightMargin = value; LayoutChildren(null); }
		}

		public override void LayoutChildren(GoObject childchanged)
		{
			if (Initializing || myBackground == null || myLabel == null || childchanged == myBackground)
			{
				return;
			}
			RectangleF t = myLabel.Bounds;
			myBackground.Bounds = new RectangleF(t.X - myTopLeftMargin.Width, t.Y - myTopLeftMargin.Height,
				t.Width + myTopLeftMargin.Width + myBottomRightMargin.Width, t.Height + myTopLeftMargin.Height + myBottomRightMargin.Height);
		}

		protected override void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
		{
			base.CopyChildren(newgroup, env);
			GoComment c = (GoComment)newgroup;
			c.myBackground = (GoRectangle)env[myBackground];
			c.myLabel = (GoText)env[myLabel];
		}
	}
}
