// Stand-in for the diagram library Northwoods.Go (GoDiagram): the document model (GoDocument, GoLayer, collections), its Changed events, transactions and undo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
	/// <summary>A collection of diagram objects.</summary>
	public interface IGoCollection : IEnumerable<GoObject>
	{
		int Count { get; }
		bool IsEmpty { get; }
		void Add(GoObject obj);
		bool Remove(GoObject obj);
		bool Contains(GoObject obj);
		void Clear();
		IEnumerable<GoObject> Backwards { get; }
	}

	/// <summary>A plain list of objects that belong elsewhere (a document, a group).</summary>
	[Serializable]
	public class GoCollection : IGoCollection
	{
		private readonly List<GoObject> myObjects = new List<GoObject>();

		public int Count
		{
			get { return myObjects.Count; }
		}

		public bool IsEmpty
		{
			get { return myObjects.Count == 0; }
		}

		public GoObject First
		{
			get { return myObjects.Count > 0 ? myObjects[0] : null; }
		}

		public virtual void Add(GoObject obj)
		{
			if (obj != null && !myObjects.Contains(obj))
			{
				myObjects.Add(obj);
			}
		}

		public void AddRange(IEnumerable<GoObject> objs)
		{
			foreach (GoObject obj in objs)
			{
				Add(obj);
			}
		}

		public virtual bool Remove(GoObject obj)
		{
			return myObjects.Remove(obj);
		}

		public bool Contains(GoObject obj)
		{
			return myObjects.Contains(obj);
		}

		public virtual void Clear()
		{
			myObjects.Clear();
		}

		public GoObject[] CopyArray()
		{
			return myObjects.ToArray();
		}

		public IEnumerable<GoObject> Backwards
		{
			get
			{
				GoObject[] arr = myObjects.ToArray();
				for (int i = arr.Length - 1; i >= 0; i--)
				{
					yield return arr[i];
				}
			}
		}

		public IEnumerator<GoObject> GetEnumerator()
		{
			return ((IEnumerable<GoObject>)myObjects.ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>A layer of a document: its top-level objects in painting order, with permissions for all of them.</summary>
	[Serializable]
	public class GoLayer : IGoCollection
	{
		private readonly List<GoObject> myObjects = new List<GoObject>();
		private readonly GoDocument myDocument;
		private bool myAllowView = true;

		internal GoLayer(GoDocument doc)
		{
			myDocument = doc;
			AllowSelect = true;
			AllowMove = true;
			AllowCopy = true;
			AllowDelete = true;
			AllowInsert = true;
			AllowLink = true;
			AllowEdit = true;
			AllowResize = true;
		}

		public GoDocument Document
		{
			get { return myDocument; }
		}

		public GoLayerCollection LayerCollection
		{
			get { return myDocument.Layers; }
		}

		public object Identifier { get; set; }

		public bool AllowView
		{
			get { return myAllowView; }
			set
			{
				if (myAllowView != value)
				{
					myAllowView = value;
					myDocument.InvalidateViews();
				}
			}
		}

		public bool AllowSelect { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowCopy { get; set; }
		public bool AllowDelete { get; set; }
		public bool AllowInsert { get; set; }
		public bool AllowLink { get; set; }
		public bool AllowEdit { get; set; }
		public bool AllowResize { get; set; }

		public bool CanViewObjects() { return myAllowView; }
		public bool CanSelectObjects() { return AllowSelect && myAllowView && myDocument.AllowSelect; }
		public bool CanMoveObjects() { return AllowMove && myDocument.AllowMove; }
		public bool CanCopyObjects() { return AllowCopy && myDocument.AllowCopy; }
		public bool CanDeleteObjects() { return AllowDelete && myDocument.AllowDelete; }
		public bool CanInsertObjects() { return AllowInsert && myDocument.AllowInsert; }
		public bool CanLinkObjects() { return AllowLink && myDocument.AllowLink; }
		public bool CanEditObjects() { return AllowEdit && myDocument.AllowEdit; }

		public int Count
		{
			get { return myObjects.Count; }
		}

		public bool IsEmpty
		{
			get { return myObjects.Count == 0; }
		}

		internal List<GoObject> Objects
		{
			get { return myObjects; }
		}

		/// <summary>Adds a top-level object (taking it out of its group or other layer); reported as inserted.</summary>
		public void Add(GoObject obj)
		{
			if (obj == null)
			{
				return;
			}
			GoLayer old = obj.IsTopLevel ? obj.Layer : null;
			if (old == this)
			{
				return;
			}
			if (old != null && old.Document == myDocument)
			{
				// Moving between layers of one document is no removal.
				old.Objects.Remove(obj);
				myObjects.Add(obj);
				obj.SetLayer(this);
				myDocument.InvalidateViews();
				return;
			}
			obj.Remove();
			myObjects.Add(obj);
			obj.SetLayer(this);
			myDocument.ObjectInserted(obj, this);
		}

		/// <summary>Removes a top-level object; the links at its ports leave the document first.</summary>
		public bool Remove(GoObject obj)
		{
			if (obj == null || !obj.IsTopLevel || !myObjects.Contains(obj))
			{
				return false;
			}
			myDocument.ObjectRemoving(obj);
			int index = myObjects.IndexOf(obj);
			if (index < 0)
			{
				return false;
			}
			myObjects.RemoveAt(index);
			obj.SetLayer(null);
			myDocument.ObjectRemoved(obj, this, index);
			return true;
		}

		/// <summary>Puts an object back at its old place (undo of a removal).</summary>
		internal void InsertAt(int index, GoObject obj)
		{
			obj.Remove();
			myObjects.Insert(Math.Max(0, Math.Min(index, myObjects.Count)), obj);
			obj.SetLayer(this);
			myDocument.ObjectInserted(obj, this);
		}

		public bool Contains(GoObject obj)
		{
			return obj != null && obj.IsTopLevel && myObjects.Contains(obj);
		}

		public void Clear()
		{
			for (int i = myObjects.Count - 1; i >= 0; i--)
			{
				if (i < myObjects.Count)
				{
					Remove(myObjects[i]);
				}
			}
		}

		public IEnumerable<GoObject> Backwards
		{
			get
			{
				GoObject[] arr = myObjects.ToArray();
				for (int i = arr.Length - 1; i >= 0; i--)
				{
					yield return arr[i];
				}
			}
		}

		public IEnumerator<GoObject> GetEnumerator()
		{
			return ((IEnumerable<GoObject>)myObjects.ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>The layers of a document, back to front.</summary>
	[Serializable]
	public class GoLayerCollection : IEnumerable<GoLayer>
	{
		private readonly List<GoLayer> myLayers = new List<GoLayer>();
		private readonly GoDocument myDocument;

		internal GoLayerCollection(GoDocument doc)
		{
			myDocument = doc;
		}

		public GoLayer Default
		{
			get { return myDocument.DefaultLayer; }
		}

		public int Count
		{
			get { return myLayers.Count; }
		}

		internal GoLayer CreateFirst()
		{
			GoLayer layer = new GoLayer(myDocument);
			myLayers.Add(layer);
			return layer;
		}

		/// <summary>A new empty layer in front of <paramref name="dest"/> (null: in front of all).</summary>
		public GoLayer CreateNewLayerAfter(GoLayer dest)
		{
			GoLayer layer = new GoLayer(myDocument);
			int index = dest == null ? myLayers.Count : myLayers.IndexOf(dest) + 1;
			myLayers.Insert(index <= 0 ? myLayers.Count : index, layer);
			return layer;
		}

		/// <summary>A new empty layer behind <paramref name="dest"/> (null: behind all).</summary>
		public GoLayer CreateNewLayerBefore(GoLayer dest)
		{
			GoLayer layer = new GoLayer(myDocument);
			int index = dest == null ? 0 : Math.Max(0, myLayers.IndexOf(dest));
			myLayers.Insert(index, layer);
			return layer;
		}

		/// <summary>Removes an empty layer other than the default one.</summary>
		public void Remove(GoLayer layer)
		{
			if (layer != null && layer != Default && layer.IsEmpty)
			{
				myLayers.Remove(layer);
			}
		}

		public GoLayer Find(object identifier)
		{
			foreach (GoLayer layer in myLayers)
			{
				if (Equals(layer.Identifier, identifier))
				{
					return layer;
				}
			}
			return null;
		}

		public bool Contains(GoLayer layer)
		{
			return myLayers.Contains(layer);
		}

		public IEnumerable<GoLayer> Backwards
		{
			get
			{
				GoLayer[] arr = myLayers.ToArray();
				for (int i = arr.Length - 1; i >= 0; i--)
				{
					yield return arr[i];
				}
			}
		}

		public IEnumerator<GoLayer> GetEnumerator()
		{
			return ((IEnumerable<GoLayer>)myLayers.ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>Enumerates all objects of all layers (a snapshot), back to front.</summary>
	public struct GoLayerCollectionObjectEnumerator : IEnumerator<GoObject>, IEnumerable<GoObject>
	{
		private readonly GoObject[] myArray;
		private int myIndex;

		internal GoLayerCollectionObjectEnumerator(GoObject[] array)
		{
			myArray = array;
			myIndex = -1;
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
			return ++myIndex < myArray.Length;
		}

		public void Reset()
		{
			myIndex = -1;
		}

		public void Dispose()
		{
		}

		public GoLayerCollectionObjectEnumerator GetEnumerator()
		{
			GoLayerCollectionObjectEnumerator e = this;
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

	public delegate void GoChangedEventHandler(object sender, GoChangedEventArgs e);

	/// <summary>One change of a document or of an object in it, with old and new values.</summary>
	public class GoChangedEventArgs : EventArgs
	{
		public GoDocument Document { get; set; }
		public int Hint { get; set; }
		public int SubHint { get; set; }
		public object Object { get; set; }
		public int OldInt { get; set; }
		public object OldValue { get; set; }
		public RectangleF OldRect { get; set; }
		public int NewInt { get; set; }
		public object NewValue { get; set; }
		public RectangleF NewRect { get; set; }

		public GoObject GoObject
		{
			get { return Object as GoObject; }
		}

		public int GetInt(bool undo)
		{
			return undo ? OldInt : NewInt;
		}

		public object GetValue(bool undo)
		{
			return undo ? OldValue : NewValue;
		}

		public RectangleF GetRect(bool undo)
		{
			return undo ? OldRect : NewRect;
		}

		internal GoChangedEventArgs Copy()
		{
			return (GoChangedEventArgs)MemberwiseClone();
		}

		/// <summary>Applies the old (undo) or new (redo) state: object changes through the object, the rest through the document.</summary>
		internal void Apply(bool undo)
		{
			if (Hint == GoDocument.ChangedObject && GoObject != null)
			{
				GoObject.ChangeValue(this, undo);
			}
			else if (Document != null)
			{
				Document.ChangeValue(this, undo);
			}
		}
	}

	/// <summary>Records the changes of each transaction of a document so that they can be undone and redone.</summary>
	public class GoUndoManager
	{
		private class Edit
		{
			public string Name;
			public readonly List<GoChangedEventArgs> Changes = new List<GoChangedEventArgs>();
		}

		private readonly List<Edit> myEdits = new List<Edit>();
		private int myCurrent = -1;
		private Edit myOpen;
		private int myLevel;
		private bool myApplying;

		public int TransactionLevel
		{
			get { return myLevel; }
		}

		public bool IsUndoing
		{
			get { return myApplying; }
		}

		/// <summary>The name of the transaction that <see cref="Undo"/> would undo; empty if none.</summary>
		public string UndoPresentationName
		{
			get { return CanUndo() ? myEdits[myCurrent].Name : ""; }
		}

		public string RedoPresentationName
		{
			get { return CanRedo() ? myEdits[myCurrent + 1].Name : ""; }
		}

		public void StartTransaction()
		{
			if (myLevel++ == 0)
			{
				myOpen = new Edit();
			}
		}

		/// <summary>Closes the transaction; at the outermost level its changes become one undoable edit. True if so.</summary>
		public bool FinishTransaction(string name)
		{
			if (myLevel == 0)
			{
				return false;
			}
			if (--myLevel > 0)
			{
				return false;
			}
			Edit edit = myOpen;
			myOpen = null;
			if (edit.Changes.Count == 0)
			{
				return false;
			}
			edit.Name = name ?? "";
			myEdits.RemoveRange(myCurrent + 1, myEdits.Count - myCurrent - 1);
			myEdits.Add(edit);
			myCurrent = myEdits.Count - 1;
			return true;
		}

		/// <summary>Closes the transaction and takes back what it changed.</summary>
		public void AbortTransaction()
		{
			if (myLevel == 0)
			{
				return;
			}
			Edit edit = myOpen;
			myLevel = 0;
			myOpen = null;
			Apply(edit, true);
		}

		internal void DocumentChanged(GoDocument doc, GoChangedEventArgs e)
		{
			if (myOpen == null || myApplying || doc.SkipsUndoManager)
			{
				return;
			}
			if (e.Hint == GoDocument.ChangedObject || e.Hint == GoDocument.InsertedObject || e.Hint == GoDocument.RemovedObject || e.Hint >= GoDocument.LastHint)
			{
				myOpen.Changes.Add(e.Copy());
			}
		}

		public bool CanUndo()
		{
			return myLevel == 0 && myCurrent >= 0;
		}

		public bool CanRedo()
		{
			return myLevel == 0 && myCurrent + 1 < myEdits.Count;
		}

		public void Undo()
		{
			if (CanUndo())
			{
				Apply(myEdits[myCurrent--], true);
			}
		}

		public void Redo()
		{
			if (CanRedo())
			{
				Apply(myEdits[++myCurrent], false);
			}
		}

		public void Clear()
		{
			myEdits.Clear();
			myCurrent = -1;
		}

		private void Apply(Edit edit, bool undo)
		{
			myApplying = true;
			try
			{
				if (undo)
				{
					for (int i = edit.Changes.Count - 1; i >= 0; i--)
					{
						edit.Changes[i].Apply(true);
					}
				}
				else
				{
					foreach (GoChangedEventArgs e in edit.Changes)
					{
						e.Apply(false);
					}
				}
			}
			finally
			{
				myApplying = false;
			}
		}
	}

	/// <summary>
	/// A diagram: layers of objects, the views showing it, and the Changed event that reports every change (also to
	/// the undo manager). Links go into <see cref="LinksLayer"/>, everything else into <see cref="DefaultLayer"/>.
	/// </summary>
	[Serializable]
	public class GoDocument : IGoCollection
	{
		// Hints of the changes a document reports.
		public const int RepaintAll = 100;
		public const int ChangedModified = 201;
		public const int ChangedObject = 901;
		public const int InsertedObject = 902;
		public const int RemovedObject = 903;
		/// <summary>Hints from this value up are the application's own; they are recorded for undo.</summary>
		public const int LastHint = 10000;

		private readonly GoLayerCollection myLayers;
		private GoLayer myDefaultLayer;
		private GoLayer myLinksLayer;
		private RectangleF myBounds;
		private bool myBoundsSet;
		private bool myIsModified;
		private bool mySuspendsUpdates;
		private int myTransactionLevel;
		private GoUndoManager myUndoManager;
		[NonSerialized]
		private List<GoView> myViews = new List<GoView>();

		public event GoChangedEventHandler Changed;

		public GoDocument()
		{
			myLayers = new GoLayerCollection(this);
			myDefaultLayer = myLayers.CreateFirst();
			myDefaultLayer.Identifier = "Default";
			myLinksLayer = myDefaultLayer;
			AllowSelect = true;
			AllowMove = true;
			AllowCopy = true;
			AllowDelete = true;
			AllowInsert = true;
			AllowLink = true;
			AllowEdit = true;
			AllowResize = true;
			Name = "";
		}

		#region Layers and objects

		public GoLayerCollection Layers
		{
			get { return myLayers; }
		}

		public GoLayer DefaultLayer
		{
			get { return myDefaultLayer; }
			set
			{
				if (value != null && myLayers.Contains(value))
				{
					myDefaultLayer = value;
				}
			}
		}

		public GoLayer LinksLayer
		{
			get { return myLinksLayer; }
			set
			{
				if (value != null && myLayers.Contains(value))
				{
					myLinksLayer = value;
				}
			}
		}

		public int Count
		{
			get
			{
				int n = 0;
				foreach (GoLayer layer in myLayers)
				{
					n += layer.Count;
				}
				return n;
			}
		}

		public bool IsEmpty
		{
			get { return Count == 0; }
		}

		/// <summary>Adds a top-level object: a link to the links layer, anything else to the default layer.</summary>
		public virtual void Add(GoObject obj)
		{
			if (obj == null)
			{
				return;
			}
			(obj is IGoLink ? myLinksLayer : myDefaultLayer).Add(obj);
		}

		public void Remove(GoObject obj)
		{
			if (obj == null)
			{
				return;
			}
			if (!obj.IsTopLevel)
			{
				obj.Remove();
				return;
			}
			GoLayer layer = obj.Layer;
			if (layer != null && layer.Document == this)
			{
				layer.Remove(obj);
			}
		}

		bool IGoCollection.Remove(GoObject obj)
		{
			bool had = Contains(obj);
			Remove(obj);
			return had;
		}

		public bool Contains(GoObject obj)
		{
			return obj != null && obj.IsTopLevel && obj.Layer != null && obj.Layer.Document == this;
		}

		/// <summary>Removes every object, each reported as removed.</summary>
		public virtual void Clear()
		{
			foreach (GoLayer layer in myLayers)
			{
				layer.Clear();
			}
		}

		/// <summary>Adds a copy of the object at the location; returns the copy.</summary>
		public GoObject AddCopy(GoObject obj, PointF loc)
		{
			if (obj == null)
			{
				return null;
			}
			GoObject copy = obj.CopyObject(new GoCopyDictionary());
			copy.Location = loc;
			Add(copy);
			return copy;
		}

		/// <summary>Adds copies of the objects (those that may be copied); links whose ends were not copied are left out.</summary>
		public List<GoObject> CopyFromCollection(IEnumerable<GoObject> coll, SizeF offset)
		{
			GoCopyDictionary env = new GoCopyDictionary();
			List<GoObject> sources = new List<GoObject>();
			foreach (GoObject obj in coll)
			{
				if (obj.CanCopy() && !(obj is IGoLink))
				{
					sources.Add(obj);
				}
			}
			foreach (GoObject obj in coll)
			{
				if (obj.CanCopy() && obj is IGoLink)
				{
					sources.Add(obj);
				}
			}
			List<GoObject> copies = new List<GoObject>();
			foreach (GoObject obj in sources)
			{
				GoObject copy = env.Copy(obj);
				IGoLink link = copy as IGoLink;
				if (link != null && (link.FromPort == null || link.ToPort == null))
				{
					continue;
				}
				if (!(copy is IGoLink) && (offset.Width != 0 || offset.Height != 0))
				{
					copy.Position = new PointF(copy.Position.X + offset.Width, copy.Position.Y + offset.Height);
				}
				Add(copy);
				copies.Add(copy);
			}
			return copies;
		}

		public GoLayerCollectionObjectEnumerator GetEnumerator()
		{
			List<GoObject> all = new List<GoObject>();
			foreach (GoLayer layer in myLayers)
			{
				all.AddRange(layer.Objects);
			}
			return new GoLayerCollectionObjectEnumerator(all.ToArray());
		}

		IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerable<GoObject> Backwards
		{
			get
			{
				foreach (GoLayer layer in myLayers.Backwards)
				{
					foreach (GoObject obj in layer.Backwards)
					{
						yield return obj;
					}
				}
			}
		}

		void IGoCollection.Add(GoObject obj)
		{
			Add(obj);
		}

		internal void ObjectInserted(GoObject obj, GoLayer layer)
		{
			foreach (GoLink link in LinksIn(obj))
			{
				link.AttachToPorts();
			}
			ObjectBoundsChanged(obj);
			InvalidateViews();
			RaiseChanged(InsertedObject, 0, obj, 0, null, GoObject.NullRect, 0, layer, GoObject.NullRect);
		}

		internal void ObjectRemoving(GoObject obj)
		{
			if (obj is IGoLink)
			{
				return;
			}
			foreach (GoPort port in PortsIn(obj))
			{
				foreach (IGoLink link in port.Links)
				{
					Remove(link.GoObject);
				}
			}
		}

		internal void ObjectRemoved(GoObject obj, GoLayer layer, int index)
		{
			foreach (GoLink link in LinksIn(obj))
			{
				link.DetachFromPorts();
			}
			InvalidateViews();
			RaiseChanged(RemovedObject, 0, obj, index, layer, obj.Bounds, 0, null, GoObject.NullRect);
		}

		private static IEnumerable<GoLink> LinksIn(GoObject obj)
		{
			GoLink link = obj as GoLink;
			if (link != null)
			{
				yield return link;
			}
			GoLabeledLink labeled = obj as GoLabeledLink;
			if (labeled != null && labeled.RealLink != null)
			{
				yield return labeled.RealLink;
			}
		}

		private static IEnumerable<GoPort> PortsIn(GoObject obj)
		{
			GoPort port = obj as GoPort;
			if (port != null)
			{
				yield return port;
			}
			GoGroup group = obj as GoGroup;
			if (group != null)
			{
				foreach (GoObject child in group)
				{
					foreach (GoPort p in PortsIn(child))
					{
						yield return p;
					}
				}
			}
		}

		#endregion

		#region Size

		/// <summary>The document's extent; it grows to enclose every object added or moved.</summary>
		public RectangleF Bounds
		{
			get { return myBounds; }
			set
			{
				myBounds = value;
				myBoundsSet = true;
				InvalidateViews();
			}
		}

		public SizeF Size
		{
			get { return myBounds.Size; }
			set { Bounds = new RectangleF(myBounds.Location, value); }
		}

		public PointF TopLeft
		{
			get { return myBounds.Location; }
			set { Bounds = new RectangleF(value, myBounds.Size); }
		}

		internal void ObjectBoundsChanged(GoObject obj)
		{
			RectangleF b = obj.Bounds;
			RectangleF now = myBoundsSet ? GoObject.Union(myBounds, b) : b;
			myBoundsSet = true;
			if (now != myBounds)
			{
				myBounds = now;
				if (!mySuspendsUpdates)
				{
					foreach (GoView view in Views)
					{
						view.DocumentSizeChanged();
					}
				}
			}
		}

		/// <summary>The union of the bounds of all objects.</summary>
		public RectangleF ComputeBounds()
		{
			return ComputeBounds(this, null);
		}

		/// <summary>The union of the bounds of the objects of the collection; empty for none.</summary>
		public static RectangleF ComputeBounds(IGoCollection coll, GoView view)
		{
			bool first = true;
			RectangleF r = RectangleF.Empty;
			foreach (GoObject obj in coll)
			{
				if (first)
				{
					r = obj.Bounds;
					first = false;
				}
				else
				{
					r = GoObject.Union(r, obj.Bounds);
				}
			}
			return r;
		}

		#endregion

		#region Permissions and properties

		public string Name { get; set; }

		public bool AllowSelect { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowCopy { get; set; }
		public bool AllowDelete { get; set; }
		public bool AllowInsert { get; set; }
		public bool AllowLink { get; set; }
		public bool AllowEdit { get; set; }
		public bool AllowResize { get; set; }

		/// <summary>Allows or forbids all changes: moving, resizing, inserting, deleting, linking and editing.</summary>
		public void SetModifiable(bool b)
		{
			AllowMove = b;
			AllowResize = b;
			AllowInsert = b;
			AllowDelete = b;
			AllowLink = b;
			AllowEdit = b;
		}

		public bool CanSelectObjects() { return AllowSelect; }
		public bool CanMoveObjects() { return AllowMove; }
		public bool CanCopyObjects() { return AllowCopy; }
		public bool CanDeleteObjects() { return AllowDelete; }
		public bool CanInsertObjects() { return AllowInsert; }
		public bool CanLinkObjects() { return AllowLink; }
		public bool CanEditObjects() { return AllowEdit; }

		public bool IsModified
		{
			get { return myIsModified; }
			set
			{
				bool old = myIsModified;
				if (old != value)
				{
					myIsModified = value;
					RaiseChanged(ChangedModified, 0, null, old ? 1 : 0, null, GoObject.NullRect, value ? 1 : 0, null, GoObject.NullRect);
				}
			}
		}

		/// <summary>While true, changes are not reported and views do not repaint; resetting it repaints all views.</summary>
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
						UpdateViews();
					}
				}
			}
		}

		public bool SkipsUndoManager { get; set; }

		public GoUndoManager UndoManager
		{
			get { return myUndoManager; }
			set { myUndoManager = value; }
		}

		#endregion

		#region Changes, transactions, undo

		/// <summary>Reports a change to the undo manager and the Changed event (not while updates are suspended).</summary>
		public virtual void RaiseChanged(int hint, int subhint, object obj, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
			if (mySuspendsUpdates)
			{
				return;
			}
			GoChangedEventArgs e = new GoChangedEventArgs
			{
				Document = this,
				Hint = hint,
				SubHint = subhint,
				Object = obj,
				OldInt = oldI,
				OldValue = oldVal,
				OldRect = oldRect,
				NewInt = newI,
				NewValue = newVal,
				NewRect = newRect,
			};
			OnChanged(e);
			if (!myIsModified && (hint == ChangedObject || hint == InsertedObject || hint == RemovedObject))
			{
				IsModified = true;
			}
		}

		protected virtual void OnChanged(GoChangedEventArgs evt)
		{
			if (myUndoManager != null)
			{
				myUndoManager.DocumentChanged(this, evt);
			}
			Changed?.Invoke(this, evt);
		}

		/// <summary>Applies the old (undo) or new value of a recorded document change (insertions and removals).</summary>
		public virtual void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			GoObject obj = e.GoObject;
			if (obj == null)
			{
				return;
			}
			bool insert = e.Hint == InsertedObject ? !undo : e.Hint == RemovedObject ? undo : false;
			bool remove = e.Hint == InsertedObject ? undo : e.Hint == RemovedObject ? !undo : false;
			if (remove)
			{
				Remove(obj);
			}
			else if (insert)
			{
				GoLayer layer = (e.Hint == InsertedObject ? e.NewValue : e.OldValue) as GoLayer ?? DefaultLayer;
				if (e.Hint == RemovedObject)
				{
					layer.InsertAt(e.OldInt, obj);
				}
				else
				{
					layer.Add(obj);
				}
			}
		}

		public bool StartTransaction()
		{
			myTransactionLevel++;
			if (myUndoManager != null)
			{
				myUndoManager.StartTransaction();
			}
			return true;
		}

		/// <summary>Ends a transaction; true when it was the outermost one.</summary>
		public virtual bool FinishTransaction(string tname)
		{
			if (myTransactionLevel == 0)
			{
				return false;
			}
			myTransactionLevel--;
			if (myUndoManager != null)
			{
				myUndoManager.FinishTransaction(tname);
			}
			return myTransactionLevel == 0;
		}

		public void AbortTransaction()
		{
			myTransactionLevel = 0;
			if (myUndoManager != null)
			{
				myUndoManager.AbortTransaction();
			}
		}

		public bool CanUndo()
		{
			return myUndoManager != null && myUndoManager.CanUndo();
		}

		public bool CanRedo()
		{
			return myUndoManager != null && myUndoManager.CanRedo();
		}

		public virtual void Undo()
		{
			if (myUndoManager != null)
			{
				myUndoManager.Undo();
			}
		}

		public virtual void Redo()
		{
			if (myUndoManager != null)
			{
				myUndoManager.Redo();
			}
		}

		#endregion

		#region Views

		internal List<GoView> Views
		{
			get
			{
				if (myViews == null)
				{
					myViews = new List<GoView>();
				}
				return myViews;
			}
		}

		internal void InvalidateViews()
		{
			if (mySuspendsUpdates)
			{
				return;
			}
			foreach (GoView view in Views)
			{
				view.InvalidateDocument();
			}
		}

		/// <summary>Repaints all views (reported as <see cref="RepaintAll"/>).</summary>
		public void UpdateViews()
		{
			foreach (GoView view in Views)
			{
				view.DocumentSizeChanged();
			}
			RaiseChanged(RepaintAll, 0, null, 0, null, GoObject.NullRect, 0, null, GoObject.NullRect);
		}

		#endregion
	}
}
