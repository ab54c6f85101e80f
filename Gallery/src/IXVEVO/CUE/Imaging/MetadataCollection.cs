/*
 * Keeps an ordered list of IMetadata items on top of CollectionBase, with typed add, insert,
 * lookup, range and clone operations. Add and Insert skip items the list already contains, and
 * Contains compares object references. IndexOf and ContainsSameID match on ID alone, so two
 * distinct objects with the same ID can both be stored.
 */
using System;
using System.Collections;

namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// Implements a collection of Metadata objects.
	/// </summary>
	public class MetadataCollection : CollectionBase, System.ICloneable
	{
		public MetadataCollection()
		{
		}

		#region index

		public void Add(IMetadata metadataToAdd)
		{
	  	// Null is dropped silently rather than raising an error.
	  	if(metadataToAdd == null) return;
			if(!List.Contains(metadataToAdd)) List.Add(metadataToAdd);
        
		}

		public void Insert(int index, IMetadata metadataToInsert)
		{
			if(! List.Contains(metadataToInsert)) List.Insert(index, metadataToInsert);
		}

		//returns index of first metadata in collection with same ID, otherwise -1
		public int IndexOf(IMetadata metadata)
		{
			IMetadata tmp_Metadata = null; 
			for(int i=0; i < List.Count; i++) 
			{ 
				tmp_Metadata = (IMetadata)List[i]; 
				if (tmp_Metadata.ID == metadata.ID)
					return i;
			} 
			//If reach here, none found, return -1
			return -1; 
		}

		public void CopyTo(IMetadata[] array, int index)
		{
			int i = index;
			// Copies nothing, with no error, if the array is null or too short. With Count 3 and
			// index 2 the array needs at least 5 slots. Items are cloned rather than shared.
			if(array == null || array.Length < Count + index) return;
			for (int x=0; x < Count; x++)
				array[i++] = (IMetadata)this[x].Clone();
		}


		public void Remove(int index)
		{ 
			// With Count 3, an index of 3 or -1 throws, and only 0 to 2 are removed.
			if (index > Count - 1 || index < 0) // check for out of bounds
			{ 
				throw new ArgumentOutOfRangeException("index"); 
			} 
			List.RemoveAt(index); 
		}

		public void RemoveRange(int index, int count)
		{
			InnerList.RemoveRange(index, count);
		}

		public bool Contains(IMetadata metadata)
		{
			foreach(IMetadata it in List)
				if(it == metadata) return true;
			return false;
		}

		//Returns index of first metadata object in collection
		//which has same ID, else returns -1.
		public int ContainsSameID(int ID)
		{
			IMetadata tmp_Metadata = null; 
			for(int i=0; i < List.Count; i++) 
			{ 
				tmp_Metadata = (IMetadata)List[i]; 
				if (tmp_Metadata.ID == ID)
					return i;
			} 
			return -1;
		}

		public IMetadata this[int index]
		{
			get { return (IMetadata)List[index]; }
			// The setter does not apply Add's duplicate check.
			set { List[index] = value; }
		}

		public IMetadata[] GetRange(int index, int count)
		{
			IMetadata[] outRange = new IMetadata[count];
			ArrayList innerRange = InnerList.GetRange(index, count);
			// The returned array holds the collection's own object references, unlike CopyTo and
			// Clone, which clone each item.
			innerRange.CopyTo(outRange, 0);
			return outRange;
		}

		#endregion

		#region Implements System.ICloneable
		object System.ICloneable.Clone()
		{
			return Clone();
		}

		public MetadataCollection Clone()
		{
			MetadataCollection myClone = new MetadataCollection();
			for(int i=0; i < Count; i++)
				myClone.Add((IMetadata)this[i].Clone());
			return myClone;
		}
		#endregion

	}
}
