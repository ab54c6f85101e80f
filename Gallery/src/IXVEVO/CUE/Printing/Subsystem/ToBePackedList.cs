/*
 * Holds packing records, each pairing a PhotoSize and its quantity with a size in pixels, in a
 * typed collection. Equality ignores quantity, so a lookup finds an existing record for the same
 * size and its count can be added to. Ordering is by area, so sorting puts the smallest size first
 * and the largest last. Copies clone every record, so quantities can change on a copy without
 * touching the source.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Subsystem
{
	public class ToBePackedList : CollectionBase
	{
		public ToBePackedList() : base()
		{
		}

		/// <summary>
		/// Add an element
		/// </summary>
		/// <param name="sizeToAdd"></param>
		public void Add(SizeInfo sizeToAdd)
		{
			this.List.Add(sizeToAdd);
		}

		/// <summary>
		/// Insert an element
		/// </summary>
		/// <param name="index"></param>
		/// <param name="sizeToInsert"></param>
		public void Insert(int index, SizeInfo sizeToInsert)
		{
			// Index may equal Count, which appends at the end.
			if(index > Count || index < 0)
				throw new ArgumentException("Argument out of range", "index");
			List.Insert(index, sizeToInsert);
		}

		/// <summary>
		/// Find out where and whether a particular SizeInfo resides in
		/// the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(SizeInfo item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Perform deep copy
		/// </summary>
		/// <param name="target"></param>
		/// <param name="index"></param>
		public void CopyTo(ref ToBePackedList target, int index)
		{
			// Appends to target without clearing it, starting at index; each added element is a
			// clone.
			for (int i=index; i<this.Count; i++)
			{
				target.Add((SizeInfo) this[i].Clone());
			}
		}

		/// <summary>
		/// Front Door
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		public SizeInfo this[int index]
		{
			get
			{
				return((SizeInfo) this.List[index]);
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

		public int IndexOf(SizeInfo sz)
		{
			// Matching goes through SizeInfo.Equals, so a record with a different quantity still
			// matches.
			return(List.IndexOf(sz));
		}

		public bool IsEmpty()
		{
			// An empty list counts as empty, and so does one whose quantities are all zero.
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].SizeInfoPhotoSize.Quantity != 0)
				{
					return false;
				}
			}
			return true;
		}

		public void Sort()
		{
			// Uses SizeInfo.CompareTo, giving ascending area.
			this.InnerList.Sort();
		}	
	}
	/// <summary>
	/// Here is the core intelligence to be abstracted to a sorted list class
	/// </summary>
	public class SizeInfo : IComparable, ICloneable
	{
		private PhotoSize		_SizeInfoPhotoSize;
		private Size			_DimPlusWhite;
			
		public SizeInfo() : base()
		{	}

		public PhotoSize SizeInfoPhotoSize
		{
			get
			{
				return this._SizeInfoPhotoSize;
			}
			set
			{
				this._SizeInfoPhotoSize = value;
			}
		}

		public Size DimPlusWhite
		{
			get
			{
				return this._DimPlusWhite;
			}
			set
			{
				this._DimPlusWhite = value;
			}
		}

		public override string ToString()
		{
			return string.Format("[{0}] {1} {2}",
				this._SizeInfoPhotoSize.Quantity.ToString(CultureInfo.InvariantCulture),
				this._SizeInfoPhotoSize.StandardSize.ToString(),
				this._DimPlusWhite.ToString());
		}

		public override bool Equals(object obj) 
		{
			// If parameter is null, or they are not of the same type
			if (obj == null || GetType() != obj.GetType()) 
			{ 
				return false;
			}
			SizeInfo other = (SizeInfo) obj;
			// Size kind, custom size (for Custom only) and padded dimensions decide equality;
			// Quantity is never compared.
			if (this.SizeInfoPhotoSize.StandardSize != other._SizeInfoPhotoSize.StandardSize)
			{
				return false;
			}
			if (this.SizeInfoPhotoSize.StandardSize == PhotoSizeEnum.Custom)
			{
				if (this.SizeInfoPhotoSize.CustomSize != other._SizeInfoPhotoSize.CustomSize)
				{
					return false;
				}
			}
			if (this.DimPlusWhite != other.DimPlusWhite)
			{
				return false;
			}
			return true;
		}

		public static bool operator ==(SizeInfo x, SizeInfo y)
		{
			// Object.Equals returns true for two nulls and false for one null before it calls
			// Equals.
			return Object.Equals(x,y);
		}

		public static bool operator !=(SizeInfo x, SizeInfo y)
		{
			return !(x == y);
		}

		public override int GetHashCode() 
		{
			return this._SizeInfoPhotoSize.GetHashCode() ^ this._DimPlusWhite.GetHashCode();
		}

		public int		CompareTo(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) 
			{ 
				// Comparing with null or another type throws rather than ordering it.
				throw new ArgumentException();
			}

			SizeInfo other = (SizeInfo) obj;
			// Area decides order, so 400x600 (240000) sorts before 500x500 (250000), and equal
			// areas compare as 0 whatever the shape.
			int otherArea = other.DimPlusWhite.Height * other.DimPlusWhite.Width;
			int area      = this.DimPlusWhite.Height * this.DimPlusWhite.Width;
			return area.CompareTo(otherArea);
		}

		public static bool operator <(SizeInfo item1, SizeInfo item2)
		{
			return (item1.CompareTo(item2) < 0);
		}
		public static bool operator >(SizeInfo item1, SizeInfo item2)
		{
			return (item1.CompareTo(item2) > 0);
		}

		public object Clone()
		{
			SizeInfo clone = new SizeInfo();
			clone.DimPlusWhite = this.DimPlusWhite;
			// The PhotoSize comes from its Clone instead of the shared reference, so quantity
			// edits on the copy go to that cloned PhotoSize.
			clone.SizeInfoPhotoSize = (PhotoSize)this.SizeInfoPhotoSize.Clone();
			return clone;
		}
	}
}
