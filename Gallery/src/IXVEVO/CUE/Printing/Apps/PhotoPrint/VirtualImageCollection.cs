using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Virtual Image Collection Class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)] 
	public class VirtualImageCollection : CollectionBase
	{
		//**********************************************************************
		/// <summary>
		/// VirtualImageCollection Constructor
		/// </summary>
		public VirtualImageCollection()
		{
		}
		
		
		//**********************************************************************
		/// <summary>
		/// Add virtual image to the collection.
		/// </summary>
		/// <param name="objectToAdd"></param>
		/// <returns>
		/// <i>void</i>
		///</returns>
		public void Add(VirtualImage objectToAdd)
		{
			// Duplicates and null are stored as given; PhotoPrint does its own duplicate check
			// before adding.
			base.List.Add(objectToAdd);
		}
		
		
		//**********************************************************************
		/// <summary>
		/// Remove virtual image from the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <returns>
		/// <i>void</i>
		///</returns>
		public void Remove(int index)
		{
			// Rejects indexes outside 0..Count-1 with ArgumentException instead of the list's own
			// out-of-range exception.
			if(index > Count - 1 || index < 0)
			{
				throw new ArgumentException
				      ("Argument out of range", "index");
			}
			else
			{
				List.RemoveAt(index);
			}
		}
		
		
		//**********************************************************************
		/// <summary>
		/// Gets or sets the virtual image by index.
		/// </summary>
		/// <value>
		/// VirtualImage
		/// </value>
		public VirtualImage this[int index]
		{
			get
			{
				// Throws for a bad index, since no range check is done here.
				return((VirtualImage)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

	}
}
