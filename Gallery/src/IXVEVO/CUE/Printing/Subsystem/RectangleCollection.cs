using System;
using System.Collections;
using System.Drawing;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Vanilla container for Rectangles
	/// </summary>
	public class RectangleCollection : CollectionBase
	{
		public RectangleCollection()
			: base()
		{
		}

		/// <summary>
		/// Add an element
		/// </summary>
		/// <param name="itemToAdd"></param>
		public void Add(Rectangle itemToAdd)
		{
			this.List.Add(itemToAdd);
		}

		/// <summary>
		/// Insert an element
		/// </summary>
		/// <param name="index"></param>
		/// <param name="itemToInsert"></param>
		public void Insert(int index, Rectangle itemToInsert)
		{
			if(index > Count || index < 0)
				throw new ArgumentException("Argument out of range", "index");
			List.Insert(index, itemToInsert);
		}

		/// <summary>
		/// Find out where a particular Rectangle lives in a collection of Rectangles
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(Rectangle item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Perform Deep copy
		/// </summary>
		/// <param name="target"></param>
		/// <param name="index"></param>
		public void CopyTo(ref RectangleCollection target, int index)
		{
			// Copies from index onward and appends to target. Rectangle is a value type, so each
			// element is copied.
			for (int i=index; i<this.Count; i++)
			{
				target.Add(this[i]);
			}
		}

		//
		// Accessor Methods
		//
		/// <summary>
		/// Indexer
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		public Rectangle this[int index]
		{
			get
			{
				return((Rectangle) this.List[index]);
			}
			set
			{
				this.List[index] = value;
			}
		}


		public override string ToString()
		{
			string text = "";
			for (int i=0; i<this.Count; i++)
			{
				text += "\r\n" + this[i].ToString();
			}
			return text;
		}
	}
}
