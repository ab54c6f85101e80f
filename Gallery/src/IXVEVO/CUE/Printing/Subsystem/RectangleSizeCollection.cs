using System;
using System.Collections;
using System.Drawing;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Vanilla container for RectangleSizes
	/// </summary>
	public class RectangleSizeCollection : CollectionBase
	{
		public RectangleSizeCollection()
			: base()
		{
		}

		/// <summary>
		/// Add an element
		/// </summary>
		/// <param name="itemToAdd"></param>
		public void Add(RectangleSize itemToAdd)
		{
			this.List.Add(itemToAdd);
		}

		/// <summary>
		/// Insert an element
		/// </summary>
		/// <param name="index"></param>
		/// <param name="itemToInsert"></param>
		public void Insert(int index, RectangleSize itemToInsert)
		{
			if(index > Count || index < 0)
				throw new ArgumentException("Argument out of range", "index");
			List.Insert(index, itemToInsert);
		}

		/// <summary>
		/// Find the index of a RectangleSize
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(RectangleSize item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Deep Copy the contents to the provided target.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="index"></param>
		public void CopyTo(ref RectangleSizeCollection target, int index)
		{
			for (int i=index; i<this.Count; i++)
			{
				// Each element is cloned, so the two collections share no RectangleSize or
				// PhotoSize objects.
				target.Add((RectangleSize) this[i].Clone());
			}
		}

		/// <summary>
		/// Front door
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		public RectangleSize this[int index]
		{
			get
			{
				return((RectangleSize) this.List[index]);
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

	/// <summary>
	/// Vanilla collection record that lines up a description (PhotoSize)
	/// with a position rectangle (Rectangle)
	/// </summary>
	public class RectangleSize : ICloneable
	{
		private Rectangle _RectWhere;
		private PhotoSize _SizeWhat;

		public PhotoSize SizeWhat
		{
			set
			{
				this._SizeWhat = value;
			}
			get
			{
				return this._SizeWhat;
			}
		}

		public Rectangle RectWhere
		{
			set
			{
				this._RectWhere = value;
			}
			get
			{
				return this._RectWhere;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", this._SizeWhat.ToString(), this.RectWhere.ToString());
		}

		public object Clone()
		{
			RectangleSize clone = new RectangleSize();
			clone.RectWhere   = this.RectWhere;
			clone.SizeWhat    = (PhotoSize)this.SizeWhat.Clone();
			return clone;
		}
	}
}
