using System;
using System.Collections;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Provides an implementation of a collection of DesignSurface objects.
	/// </summary>
	/// <remarks>
	/// The DesignSurfaceCollection contains all of the DesignSurfaces.
	/// The DesignSurfaceCollection inherits from CollectionBase and wraps
	/// its methods and properties to implement the .NET framework
	/// guidelines for defining a collection.
	/// </remarks>
	[Serializable]
	public class DesignSurfaceCollection : System.Collections.CollectionBase
	{
		//events class variables
		private DesignSurfaceAddRemoveEventHandler DesignSurfaceAddedEvent;
		private DesignSurfaceAddRemoveEventHandler DesignSurfaceRemovedEvent;

		/// <summary>
		/// Fires when a DesignSurface is added or removed to the DesignSurfaceCollection
		/// </summary>
		public event DesignSurfaceAddRemoveEventHandler DesignSurfaceAdded {
			// Handlers are combined on a private delegate field. Added fires for both Add and
			// Insert.
			add { DesignSurfaceAddedEvent = (DesignSurfaceAddRemoveEventHandler)Delegate.Combine(DesignSurfaceAddedEvent, value); }
			remove { DesignSurfaceAddedEvent = (DesignSurfaceAddRemoveEventHandler)Delegate.Remove(DesignSurfaceAddedEvent, value); }
		}
		public event DesignSurfaceAddRemoveEventHandler DesignSurfaceRemoved {
			add { DesignSurfaceRemovedEvent = (DesignSurfaceAddRemoveEventHandler)Delegate.Combine(DesignSurfaceRemovedEvent, value); }
			remove { DesignSurfaceRemovedEvent = (DesignSurfaceAddRemoveEventHandler)Delegate.Remove(DesignSurfaceRemovedEvent, value); }
		}

		public DesignSurfaceCollection() : base() {}

		public void Add(DesignSurface designSurfaceToAdd)
		{
			List.Add(designSurfaceToAdd);			
			// The event is raised after the list change, so handlers already find the surface in
			// the collection.
			OnDesignSurfaceAdded(new DesignSurfaceAddRemoveEventArgs(designSurfaceToAdd));
		}
		public void Remove(int index)
		{
			// With an empty collection Count - 1 is -1, so every index throws here.
			if (index > Count - 1 || index < 0)
				throw new System.ArgumentException("Argument out of range", "index");
			// The item is read before RemoveAt so the Removed event can still carry it.
			DesignSurface designSurface = (DesignSurface) List[index];
			List.RemoveAt(index);
			OnDesignSurfaceRemoved(new DesignSurfaceAddRemoveEventArgs(designSurface));			
		}
		public void CopyTo(DesignSurface[] array, int index)
		{
			((ICollection)this.List).CopyTo(array, index);
		}
		public int IndexOf(DesignSurface designSurface)
		{
			// Returns -1 when the surface is not in the collection.
			return List.IndexOf(designSurface);
		}
		public bool Contains(DesignSurface surface)
		{
			return List.Contains(surface);
		}
		public DesignSurface this[int index]
		{
			get { return ((DesignSurface) (List[index])); }
			// Replacing an item through the indexer raises neither Added nor Removed.
			set { List[index] = value; }
		}
		public void Insert(int index, DesignSurface surface)
		{
			List.Insert(index, surface);			
			OnDesignSurfaceAdded(new DesignSurfaceAddRemoveEventArgs(surface));
		}
		protected void OnDesignSurfaceAdded(DesignSurfaceAddRemoveEventArgs args)
		{
			if (DesignSurfaceAddedEvent != null)
				DesignSurfaceAddedEvent(this, args);
		}
		protected void OnDesignSurfaceRemoved(DesignSurfaceAddRemoveEventArgs args)
		{
			if (DesignSurfaceRemovedEvent != null)
				DesignSurfaceRemovedEvent(this, args);
		}
	}
}
