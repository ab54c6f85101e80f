/*
 * Keeps the graphic objects of a design surface in a list that is painted in z-order and
 * hit-tested from the top down. Adding or replacing an object raises GraphicObjectAdded and marks
 * the list unsorted. The next DrawObjects call then sorts it ascending by ZOrder before painting,
 * so higher ZOrder values paint later and end up on top. FindObjectAtPoint walks the same list
 * from its end, so after a sort it returns the topmost object under the point. Removal raises
 * GraphicObjectRemoved without marking the list unsorted, because taking an item out leaves the
 * others in order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	public class GraphicObjectCollection : CollectionBase
	{
		public event GraphicObjectCollectionEventHandler GraphicObjectAdded;
		public event GraphicObjectCollectionEventHandler GraphicObjectRemoved;

        protected void OnGraphicObjectAdded(GraphicObjectCollectionEventArgs e)
        {
            if ( GraphicObjectAdded != null )
            {
                GraphicObjectAdded(this, e);
            }
            // The flag is set after the handlers run, so sorting waits for the next DrawObjects
            // call instead of running on every add.
            doSort = true;
        }

        protected void OnGraphicObjectRemoved(GraphicObjectCollectionEventArgs e)
        {
            if (GraphicObjectRemoved != null)
            {
                GraphicObjectRemoved(this, e);
            }
        }

		/// <summary>
		/// True when an add or replacement may have broken the ZOrder ordering; DrawObjects sorts
		/// the list and clears it.
		/// </summary>
		private bool doSort = false;
		public GraphicObjectCollection() {}

		public void GraphicObjectSort()
		{
			Sort( new GraphicObjectSort() );
		}

		public void Sort (IComparer comparer)
		{
			// Sorts the underlying ArrayList directly, so the reordering raises no Added or
			// Removed events.
			InnerList.Sort (comparer);
		}

		public int IndexOf(GraphicObject obj)
		{
			return List.IndexOf(obj);
		}

		public bool Contains ( GraphicObject obj )
		{
			return List.Contains( obj );
		}

		public void Remove ( GraphicObject obj )
		{
			List.Remove( obj );
			OnGraphicObjectRemoved( new GraphicObjectCollectionEventArgs( obj ) );
		}

		public void DrawObjects (Graphics g, RectangleF clipRectangle, float scale, bool doExportDrawing )
		{
			int i = 0;
			// The transform is restored after EndContainer as well, so the scale applied below
			// never carries over to the caller.
			Matrix oldTransform = g.Transform;
			GraphicsContainer gc = g.BeginContainer();
			g.PageUnit = GraphicsUnit.Display;
            g.ScaleTransform(scale, scale);
            if (doSort)
            {
                GraphicObjectSort();
                doSort = false;
            }
            
			if (InnerList != null && InnerList.Count > 0 )
			{
				for ( i = 0; i < InnerList.Count; i++ )
				{
					GraphicObject gObj = (GraphicObject)InnerList[i];
					// The bounds are zoomed by the same scale as the graphics so they can be
					// compared with clipRectangle; objects outside it or hidden are skipped.
					RectangleF sz = DesignSurface.ZoomRectangle( gObj.BoundsInDeviceCoordinates, scale);

					if ( sz.IntersectsWith( clipRectangle ) && gObj.Visible == true ) 
					{
						gObj.Draw( g, doExportDrawing );
					}
				}

				// This second pass draws overlays and selection only after every object's content,
				// so no later object can paint over them.
				for ( i = 0; i < InnerList.Count; i++ )
				{
					GraphicObject gObj = (GraphicObject)InnerList[i];
					if (DesignSurface.ZoomRectangle( gObj.BoundsInDeviceCoordinates, scale).IntersectsWith( clipRectangle ) && gObj.Visible == true ) 
					{
						gObj.DrawOverlaysAndSelection( g, doExportDrawing );
					}
				}

			}
			g.EndContainer( gc );
			g.Transform = oldTransform;
		}

		public GraphicObject this[int index]
		{
			get { return ( GraphicObject )List[index]; }
			set 
			{ 
				// Replacing an element reports the old object as removed before the new one as
				// added; the add marks the list for resorting.
				OnGraphicObjectRemoved( new GraphicObjectCollectionEventArgs( ( GraphicObject )List[index] ) );
				List[index] = value;
				OnGraphicObjectAdded( new GraphicObjectCollectionEventArgs( value ) );
			}
		}

		public int Add( GraphicObject gObj ) 
		{
			int retval = List.Add( gObj );
			OnGraphicObjectAdded( new GraphicObjectCollectionEventArgs( gObj ) );
			return retval;
		}

		public void Insert( int index, GraphicObject gObj ) 
		{
			List.Insert( index, gObj );
			OnGraphicObjectAdded( new GraphicObjectCollectionEventArgs( gObj ) );
		}

		public int GetIndexOf( GraphicObject gObj ) 
		{
			return List.IndexOf( gObj );
		}

		public void CopyTo( GraphicObject[] array, int index ) 
		{
			List.CopyTo( ( GraphicObject[] )array, index );
		}

		public GraphicObject FindObjectAtPoint(PointF pt)
		{
			if (InnerList != null && InnerList.Count > 0 )
			{

				// Walks from the last element to the first: i counts down to 1 and indexes i-1.
				// With 3 objects it tests indices 2, 1, 0 and returns the first hit, or null if
				// none is hit.
				for ( int i = InnerList.Count; i > 0; i-- )
				{
					GraphicObject gObj = (GraphicObject)InnerList[i-1];
					if (gObj.HitTest( pt ) )
						return gObj;
				}
			}
			return null;
		}
	}

	// Sorts graphic objects by their z-order. Implements IComparer.
	public class GraphicObjectSort : IComparer
	{
		private string _SortOrder = "ASC";

		public GraphicObjectSort() 
		{
		}

		public string SortOrder
		{
			get { return _SortOrder; }
			set { _SortOrder = value; }
		}

		public int Compare( Object x, Object y ) 
		{
			GraphicObject gX = x as GraphicObject;
			GraphicObject gY = y as GraphicObject;

			// The check ignores case, so "ASC" or "asc" sorts ascending and any other value sorts
			// descending. For ZOrder 1 against 3 it returns a negative number under ASC and a
			// positive one otherwise.
			if ( string.Compare( _SortOrder, "ASC", true, System.Globalization.CultureInfo.InvariantCulture  ) == 0) 
			{
				return gX.ZOrder.CompareTo( gY.ZOrder );
			}
			else
			{
				return gY.ZOrder.CompareTo( gX.ZOrder );
			}

		}

	}

}
