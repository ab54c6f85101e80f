/*
 * Provides typed collections of Points and Rectangles built on CollectionBase. OnValidate rejects
 * any object of another type, whether it arrives through Add, the indexer or the untyped IList
 * interface. RectangleCollection also accepts RectangleF values and rounds their edges to the
 * nearest integer before storing, removing or searching. IsIdenticalTo compares two collections by
 * count and membership, ignoring order.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
	#region Class PointCollection
	public class PointCollection : CollectionBase
	{
		public PointCollection() : base()
		{
		}

		public int Add(System.Drawing.Point item)
		{
			return List.Add(item);
		}

		public void Remove(System.Drawing.Point item)
		{
			List.Remove(item);
		}

		public bool Contains(System.Drawing.Point item)
		{
			for (int i = 0; i < List.Count; i++)
			{
				// Linear scan using value equality, so equal coordinates match even when the
				// stored and searched Points are separate values.
				if (item == (System.Drawing.Point)List[i])
					return true;
			}
			return false;
		}
	
		/// <summary>
		/// Equal counts plus every element of the other collection being found here: {A, A, B}
		/// against {A, B, B} passes, since both hold three items and A and B each occur in this
		/// collection.
		/// </summary>
		public bool IsIdenticalTo(PointCollection otherCollection)
		{
			if (Count != otherCollection.Count)
				return false;

			for (int i = 0; i < otherCollection.Count; i++)
			{
				if (! Contains(otherCollection[i]))
					return false;
			}
			return true;
		}

		public System.Drawing.Point this[int index]
		{
			get
			{
				return (System.Drawing.Point)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// CollectionBase calls this before inserts, sets and removals, so a wrong type fails with
		/// ArgumentException before the list changes.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if (!(value is System.Drawing.Point)) 
				throw new ArgumentException("Object is not a System.Drawing.Point");
		}

	} // end PointCollection
	#endregion

	#region Class RectangleCollection
	public class RectangleCollection : CollectionBase
	{
		public RectangleCollection() : base()
		{
		}

		public int Add(System.Drawing.Rectangle item)
		{
			return List.Add(item);
		}

		public int Add(System.Drawing.RectangleF item)
		{
			// Each edge is rounded by adding 0.5 and truncating: a left edge of 1.5 becomes 2,
			// while -1.7 becomes -1 because the cast truncates toward zero.
			return Add(System.Drawing.Rectangle.FromLTRB
				(           (int)(item.Left + 0.5), 
				            (int)(item.Top + 0.5), 
				            (int)(item.Right + 0.5), 
				            (int)(item.Bottom + 0.5)));
		}

		/// <summary>
		/// CollectionBase removes the first equal item and throws ArgumentException if none is
		/// present.
		/// </summary>
		public void Remove(System.Drawing.Rectangle item)
		{
			List.Remove(item);
		}

		/// <summary>
		/// Uses the same edge rounding as Add, so a RectangleF added earlier maps to the same
		/// stored Rectangle here.
		/// </summary>
		public void Remove(System.Drawing.RectangleF item)
		{
			Remove
				(System.Drawing.Rectangle.FromLTRB
				(           (int)(item.Left + 0.5), 
				            (int)(item.Top + 0.5), 
				            (int)(item.Right + 0.5), 
				            (int)(item.Bottom + 0.5)));
		}

        public bool Contains(System.Drawing.Rectangle item)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (item == (System.Drawing.Rectangle)List[i])
					return true;
			}
			return false;
		}

		/// <summary>
		/// Rounds as Add does, then searches for the resulting integer rectangle.
		/// </summary>
		public bool Contains(System.Drawing.RectangleF item)
		{
			return Contains(System.Drawing.Rectangle.FromLTRB
                (   (int)(item.Left + 0.5), 
				    (int)(item.Top + 0.5), 
				    (int)(item.Right + 0.5), 
				    (int)(item.Bottom + 0.5)));
		}

		/// <summary>
		/// Same count-and-membership test as PointCollection.IsIdenticalTo, with order ignored.
		/// </summary>
		public bool IsIdenticalTo(RectangleCollection otherCollection)
		{
			if (Count != otherCollection.Count)
				return false;

			for (int i = 0; i < otherCollection.Count; i++)
			{
				if (! Contains(otherCollection[i]))
					return false;
			}
			return true;
		}

		public System.Drawing.Rectangle this[int index]
		{
			get
			{
				return (System.Drawing.Rectangle)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		protected override void OnValidate(Object value)
		{
			if (!(value is System.Drawing.Rectangle))
				throw new ArgumentException("Object is not a System.Drawing.Rectangle");
		}

	} // end RectangleCollection
	#endregion
} // end IXVEVO.CUE.ImageLibrary.Drawing
