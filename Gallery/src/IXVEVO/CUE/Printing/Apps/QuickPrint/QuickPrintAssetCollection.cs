/*
 * Typed list of QuickPrintAsset over CollectionBase. Add appends, the indexer casts stored items
 * back, and Remove rejects any index outside 0 to Count-1 with ArgumentException.
 */
using System;
using System.Collections;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	public class QuickPrintAssetCollection : System.Collections.CollectionBase
	{

		public void Add(QuickPrintAsset objectToAdd)
		{
			List.Add(objectToAdd);
		}

		public void Remove(int index)
		{
			if ( index > Count - 1 || index < 0 )
				throw new ArgumentException("Argument out of range", "index");

			List.RemoveAt(index);
		}

		public QuickPrintAsset this[int index] 
		{
			get
			{
				return (QuickPrintAsset)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
}
