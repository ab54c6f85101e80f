using System;
using System.Collections;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Vanilla container for Bins
	/// </summary>
	public class BinCollection : CollectionBase
	{
		public BinCollection()
			: base()
		{
		}

		/// <summary>
		/// Add an element
		/// </summary>
		/// <param name="itemToAdd"></param>
		public void Add(Bin itemToAdd)
		{
			this.List.Add(itemToAdd);
		}

		/// <summary>
		/// Indexer
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		public Bin this[int index]
		{
			get
			{
				return((Bin) this.List[index]);
			}
			set
			{
				this.List[index] = value;
			}
		}
	}
}
