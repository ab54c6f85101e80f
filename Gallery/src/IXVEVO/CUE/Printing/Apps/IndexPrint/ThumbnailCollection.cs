using System;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	/// <summary>
	/// Summary description for ThumbnailCollection.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ThumbnailCollection: System.Collections.CollectionBase
	{
		
		/// <summary>
		/// Adds a new object of type Thumbnail to the collection 
		/// </summary>
		public void Add( Thumbnail objectToAdd )
		{
			// Only Thumbnail objects can be added through this method.
			List.Add( objectToAdd );
		}


		/// <summary>
		/// Removes an object from the collection specified by index
		/// </summary>
		public void Remove( int index )
		{
			// Out-of-range indexes throw ArgumentException with "index" as the parameter name.
			if ( index > Count - 1 || index < 0 )
			{
				throw new ArgumentException("Argument out of range", "index");
			}
			List.RemoveAt( index );
		}

		/// <summary>
		/// Access element within the collection referenced by the index.
		/// </summary>
		public Thumbnail this[ int index ]
		{
			get 
			{ 
				// This cast throws InvalidCastException if a non-Thumbnail entry got into the list
				// by another route.
				return (Thumbnail)List[index]; 
			}
			set 
			{ 
				List[index] = value; 
			}
		}
	} // End of Class
} // End of Namespace
