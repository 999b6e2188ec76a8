// Stand-in for the diagram library Northwoods.Go (GoDiagram): GoObject, the base of every diagram object, with its spots, bounds and change notifications.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
	/// <summary>
	/// A diagram object: a rectangle in document coordinates that can be painted, picked, selected, moved and copied.
	/// Every change goes through <see cref="Changed"/>, which reports it to the document (and so to the views and the
	/// undo manager).
	/// </summary>
	[Serializable]
	public abstract class GoObject
	{
		// Spots: the points of a rectangle that objects are aligned by.
		public const int NoSpot = 0;
		public const int Middle = 1;
		public const int MiddleCenter = 1;
		public const int TopLeft = 2;
		public const int TopRight = 4;
		public const int BottomRight = 8;
		public const int BottomLeft = 16;
		public const int TopCenter = 32;
		public const int MiddleTop = 32;
		public const int MiddleRight = 64;
		public const int RightCenter = 64;
		public const int BottomCenter = 128;
		public const int MiddleBottom = 128;
		public const int MiddleLeft = 256;
		public const int LeftCenter = 256;

		// Sub-hints of the changes an object reports.
		public const int ChangedBounds = 1001;
		public const int ChangedVisible = 1003;
		public const int ChangedPen = 1101;
		public const int ChangedBrush = 1102;

		public static readonly RectangleF NullRect = new RectangleF();

		private RectangleF myBounds;
		private GoGroup myParent;
		private GoLayer myLayer;
		private bool myVisible = true;
		private bool mySelectable = true;
		private bool myMovable = true;
		private bool myResizable = true;
		private bool myDeletable = true;
		private bool myCopyable = true;
		private bool myEditable;
		private bool myAutoRescales = true;
		private bool mySuspendsUpdates;
		private int myUserFlags;
		private object myUserObject;

		#region Bounds and spots

		public RectangleF Bounds
		{
			get { return myBounds; }
			set
			{
				RectangleF old = myBounds;
				if (old == value)
				{
					return;
				}
				myBounds = value;
				OnBoundsChanged(old);
				RaiseChanged(ChangedBounds, 0, null, old, 0, null, myBounds);
			}
		}

		/// <summary>Sets the bounds without any notification; for objects whose bounds follow their parts.</summary>
		internal void SetBoundsQuietly(RectangleF r)
		{
			myBounds = r;
		}

		/// <summary>Called after the bounds were set from outside, before the change is reported.</summary>
		protected virtual void OnBoundsChanged(RectangleF old)
		{
		}

		public PointF Position
		{
			get { return myBounds.Location; }
			set { Bounds = new RectangleF(value, myBounds.Size); }
		}

		public virtual PointF Location
		{
			get { return Position; }
			set { Position = value; }
		}

		public PointF Center
		{
			get { return GetSpotLocation(MiddleCenter); }
			set { SetSpotLocation(MiddleCenter, value); }
		}

		public SizeF Size
		{
			get { return myBounds.Size; }
			set { Bounds = new RectangleF(myBounds.Location, value); }
		}

		public float Width
		{
			get { return myBounds.Width; }
			set { Bounds = new RectangleF(myBounds.X, myBounds.Y, value, myBounds.Height); }
		}

		public float Height
		{
			get { return myBounds.Height; }
			set { Bounds = new RectangleF(myBounds.X, myBounds.Y, myBounds.Width, value); }
		}

		public float Left
		{
			get { return myBounds.X; }
			set { Bounds = new RectangleF(value, myBounds.Y, myBounds.Width, myBounds.Height); }
		}

		public float Top
		{
			get { return myBounds.Y; }
			set { Bounds = new RectangleF(myBounds.X, value, myBounds.Width, myBounds.Height); }
		}

		public float Right
		{
			get { return myBounds.Right; }
			set { Bounds = new RectangleF(value - myBounds.Width, myBounds.Y, myBounds.Width, myBounds.Height); }
		}

		public float Bottom
		{
			get { return myBounds.Bottom; }
			set { Bounds = new RectangleF(myBounds.X, value - myBounds.Height, myBounds.Width, myBounds.Height); }
		}

		public virtual PointF GetSpotLocation(int spot)
		{
			return SpotOf(myBounds, spot);
		}

		/// <summary>Moves the object, keeping its size, so that its spot lies on the point.</summary>
		public virtual void SetSpotLocation(int spot, PointF pt)
		{
			PointF now = GetSpotLocation(spot);
			Position = new PointF(myBounds.X + pt.X - now.X, myBounds.Y + pt.Y - now.Y);
		}

		/// <summary>Moves the object so that its spot lies on the other object's spot.</summary>
		public void SetSpotLocation(int spot, GoObject obj, int otherSpot)
		{
			SetSpotLocation(spot, obj.GetSpotLocation(otherSpot));
		}

		/// <summary>Changes the size and keeps the location.</summary>
		public virtual void SetSizeKeepingLocation(SizeF s)
		{
			PointF loc = Location;
			Size = s;
			Location = loc;
		}

		public static PointF SpotOf(RectangleF r, int spot)
		{
			switch (spot)
			{
				case TopLeft: return new PointF(r.X, r.Y);
				case TopRight: return new PointF(r.Right, r.Y);
				case BottomRight: return new PointF(r.Right, r.Bottom);
				case BottomLeft: return new PointF(r.X, r.Bottom);
				case TopCenter: return new PointF(r.X + r.Width / 2, r.Y);
				case MiddleRight: return new PointF(r.Right, r.Y + r.Height / 2);
				case BottomCenter: return new PointF(r.X + r.Width / 2, r.Bottom);
				case MiddleLeft: return new PointF(r.X, r.Y + r.Height / 2);
				default: return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
			}
		}

		#endregion

		#region Flags and user data

		public bool Visible
		{
			get { return myVisible; }
			set
			{
				bool old = myVisible;
				if (old != value)
				{
					myVisible = value;
					RaiseChanged(ChangedVisible, 0, old, NullRect, 0, value, NullRect);
				}
			}
		}

		public bool Selectable { get { return mySelectable; } set { mySelectable = value; } }
		public bool Movable { get { return myMovable; } set { myMovable = value; } }
		public bool Resizable { get { return myResizable; } set { myResizable = value; } }
		public bool Deletable { get { return myDeletable; } set { myDeletable = value; } }
		public bool Copyable { get { return myCopyable; } set { myCopyable = value; } }
		public bool Editable { get { return myEditable; } set { myEditable = value; } }

		/// <summary>Whether the object is rescaled when its group is resized (otherwise it keeps its size).</summary>
		public bool AutoRescales { get { return myAutoRescales; } set { myAutoRescales = value; } }

		public int UserFlags { get { return myUserFlags; } set { myUserFlags = value; } }
		public object UserObject { get { return myUserObject; } set { myUserObject = value; } }

		/// <summary>While true, changes of this object are neither reported nor repainted; the views repaint when it is reset.</summary>
		public bool SuspendsUpdates
		{
			get { return mySuspendsUpdates; }
			set
			{
				if (mySuspendsUpdates != value)
				{
					mySuspendsUpdates = value;
					if (!value)
					{
						InvalidateViews();
					}
				}
			}
		}

		public bool CanView()
		{
			if (!myVisible)
			{
				return false;
			}
			if (myParent != null)
			{
				return myParent.CanView();
			}
			return myLayer == null || myLayer.AllowView;
		}

		public virtual bool CanSelect()
		{
			if (!mySelectable || !CanView())
			{
				return false;
			}
			GoLayer layer = Layer;
			return layer == null || layer.CanSelectObjects();
		}

		public virtual bool CanMove()
		{
			GoLayer layer = Layer;
			return myMovable && (layer == null || layer.CanMoveObjects());
		}

		public virtual bool CanDelete()
		{
			GoLayer layer = Layer;
			return myDeletable && (layer == null || layer.CanDeleteObjects());
		}

		public virtual bool CanCopy()
		{
			GoLayer layer = Layer;
			return myCopyable && (layer == null || layer.CanCopyObjects());
		}

		public virtual bool CanEdit()
		{
			GoLayer layer = Layer;
			return myEditable && (layer == null || layer.CanEditObjects());
		}

		#endregion

		#region Place in the document

		public GoGroup Parent
		{
			get { return myParent; }
		}

		internal void SetParent(GoGroup g)
		{
			myParent = g;
		}

		internal void SetLayer(GoLayer layer)
		{
			myLayer = layer;
		}

		/// <summary>The layer of the top-level object this object belongs to.</summary>
		public GoLayer Layer
		{
			get { return TopLevelObject.myLayer; }
		}

		public GoDocument Document
		{
			get
			{
				GoLayer layer = Layer;
				return layer == null ? null : layer.Document;
			}
		}

		public bool IsTopLevel
		{
			get { return myParent == null; }
		}

		public GoObject TopLevelObject
		{
			get
			{
				GoObject obj = this;
				while (obj.myParent != null)
				{
					obj = obj.myParent;
				}
				return obj;
			}
		}

		public bool IsChildOf(GoObject obj)
		{
			for (GoGroup g = myParent; g != null; g = g.Parent)
			{
				if (g == obj)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The object whose outline shows the selection of this object.</summary>
		public virtual GoObject SelectionObject
		{
			get { return this; }
		}

		/// <summary>Removes the object from its group or from its layer.</summary>
		public void Remove()
		{
			if (myParent != null)
			{
				myParent.Remove(this);
			}
			else if (myLayer != null)
			{
				myLayer.Remove(this);
			}
		}

		#endregion

		#region Change notification

		/// <summary>
		/// Reports a change: structural follow-ups (the group's bounds, the links at a port, the document's size)
		/// always happen; the repaint and <see cref="Changed"/> only while updates are not suspended.
		/// </summary>
		internal void RaiseChanged(int subhint, int oldI, object oldV, RectangleF oldR, int newI, object newV, RectangleF newR)
		{
			if (subhint == ChangedBounds)
			{
				AfterBoundsChanged(oldR);
			}
			if (mySuspendsUpdates)
			{
				return;
			}
			InvalidateViews();
			Changed(subhint, oldI, oldV, oldR, newI, newV, newR);
		}

		internal virtual void AfterBoundsChanged(RectangleF old)
		{
			if (myParent != null)
			{
				myParent.ChildBoundsChanged(this);
			}
			else if (myLayer != null && myLayer.Document != null)
			{
				myLayer.Document.ObjectBoundsChanged(this);
			}
		}

		/// <summary>Reports a change of this object to its document as hint <see cref="GoDocument.ChangedObject"/>.</summary>
		public virtual void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
			GoDocument doc = Document;
			if (doc != null)
			{
				doc.RaiseChanged(GoDocument.ChangedObject, subhint, this, oldI, oldVal, oldRect, newI, newVal, newRect);
			}
		}

		/// <summary>Applies the old (undo) or new value of a recorded change.</summary>
		public virtual void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			switch (e.SubHint)
			{
				case ChangedBounds:
					Bounds = e.GetRect(undo);
					break;
				case ChangedVisible:
					Visible = (bool)e.GetValue(undo);
					break;
			}
		}

		public void InvalidateViews()
		{
			GoDocument doc = Document;
			if (doc != null)
			{
				doc.InvalidateViews();
			}
		}

		#endregion

		#region Painting, picking, interaction

		public virtual void Paint(Graphics g, GoView view)
		{
		}

		public virtual bool ContainsPoint(PointF p)
		{
			return p.X >= myBounds.X && p.X <= myBounds.Right && p.Y >= myBounds.Y && p.Y <= myBounds.Bottom;
		}

		/// <summary>The deepest visible object at the point, or null.</summary>
		public virtual GoObject PickObject(PointF p, bool selectableOnly)
		{
			if (!CanView() || !ContainsPoint(p))
			{
				return null;
			}
			if (selectableOnly && !CanSelect())
			{
				return null;
			}
			return this;
		}

		public virtual IGoHandle CreateBoundingHandle()
		{
			GoHandle handle = new GoHandle();
			handle.Bounds = SelectionObject.Bounds;
			return handle;
		}

		public virtual GoContextMenu GetContextMenu(GoView view)
		{
			return null;
		}

		/// <summary>Shows the object's context menu; true when one was shown.</summary>
		public virtual bool OnContextClick(GoInputEventArgs evt, GoView view)
		{
			GoContextMenu menu = GetContextMenu(view);
			if (menu != null && menu.MenuItems.Count > 0)
			{
				menu.Show(view, evt.ViewPoint);
				return true;
			}
			return false;
		}

		public virtual bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			return false;
		}

		public virtual bool OnDoubleClick(GoInputEventArgs evt, GoView view)
		{
			return false;
		}

		public virtual string GetToolTip(GoView view)
		{
			return null;
		}

		public virtual void OnGotSelection(GoSelection sel)
		{
		}

		public virtual void OnLostSelection(GoSelection sel)
		{
		}

		/// <summary>Moves the object while the selection is dragged.</summary>
		public virtual void DoMove(GoView view, PointF origLoc, PointF newLoc)
		{
			Location = newLoc;
		}

		#endregion

		#region Copying

		/// <summary>A copy of this object, not in any document; copies already made in env are reused.</summary>
		public virtual GoObject CopyObject(GoCopyDictionary env)
		{
			GoObject existing = env[this];
			if (existing != null)
			{
				return existing;
			}
			GoObject copy = (GoObject)MemberwiseClone();
			copy.myParent = null;
			copy.myLayer = null;
			env[this] = copy;
			return copy;
		}

		public GoObject Copy()
		{
			return CopyObject(new GoCopyDictionary());
		}

		#endregion

		#region Geometry helpers

		internal static RectangleF Union(RectangleF a, RectangleF b)
		{
			float x = Math.Min(a.X, b.X);
			float y = Math.Min(a.Y, b.Y);
			return new RectangleF(x, y, Math.Max(a.Right, b.Right) - x, Math.Max(a.Bottom, b.Bottom) - y);
		}

		/// <summary>Maps a point of the old rectangle onto the same relative place of the new one.</summary>
		internal static PointF MapPoint(PointF p, RectangleF from, RectangleF to)
		{
			float x = from.Width != 0 ? to.X + (p.X - from.X) * to.Width / from.Width : to.X + (p.X - from.X);
			float y = from.Height != 0 ? to.Y + (p.Y - from.Y) * to.Height / from.Height : to.Y + (p.Y - from.Y);
			return new PointF(x, y);
		}

		internal static RectangleF BoundsOf(IEnumerable<PointF> points)
		{
			bool first = true;
			float minX = 0, minY = 0, maxX = 0, maxY = 0;
			foreach (PointF p in points)
			{
				if (first)
				{
					minX = maxX = p.X;
					minY = maxY = p.Y;
					first = false;
				}
				else
				{
					minX = Math.Min(minX, p.X);
					minY = Math.Min(minY, p.Y);
					maxX = Math.Max(maxX, p.X);
					maxY = Math.Max(maxY, p.Y);
				}
			}
			return new RectangleF(minX, minY, maxX - minX, maxY - minY);
		}

		#endregion
	}

	/// <summary>The copies made during one copy operation, by original.</summary>
	public class GoCopyDictionary
	{
		private readonly Dictionary<GoObject, GoObject> myCopies = new Dictionary<GoObject, GoObject>();

		public GoObject this[GoObject original]
		{
			get
			{
				GoObject copy;
				return original != null && myCopies.TryGetValue(original, out copy) ? copy : null;
			}
			set { myCopies[original] = value; }
		}

		public bool Contains(GoObject original)
		{
			return myCopies.ContainsKey(original);
		}

		/// <summary>The copy of the object, made now if it was not copied yet.</summary>
		public GoObject Copy(GoObject original)
		{
			if (original == null)
			{
				return null;
			}
			return this[original] ?? original.CopyObject(this);
		}
	}
}
