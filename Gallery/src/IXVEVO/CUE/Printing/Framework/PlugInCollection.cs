using System.Collections;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Framework
{
	/// <summary>
	/// Collection class for PlugIn objects
	/// </summary>
	[ComVisible(false)]
	public class PlugInCollection : CollectionBase
	{
		public PlugInCollection()
		{
		}

		/// <summary>Indexer Property</summary>
		public PlugIn this[int index]
		{
			get { return (PlugIn)(this.List[index]); }
		}

		/// <summary>Adds a PlugIn to the collection</summary>
		public void Add(PlugIn plugIn)
		{
			this.List.Add(plugIn);
		}
	}
}
