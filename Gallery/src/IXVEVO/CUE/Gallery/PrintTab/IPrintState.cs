/*
 * Abstract, serializable base for saved print state. Clone returns a shallow member-wise copy, and
 * each subclass decides in SaveData how and where its state is persisted.
 */
using System;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	[System.Serializable]
	public abstract class IPrintState : ICloneable
	{
		//----------------------------------------------------------------
		//		PRIVATE & PROTECTED VARIABLES
		//----------------------------------------------------------------

		protected IPrintState()
		{
		}

		//----------------------------------------------------------------
		//		PUBLIC INTERFACE
		//----------------------------------------------------------------

		//----------------------------------------------------------------
		//		Public Methods
		//----------------------------------------------------------------
		public object Clone()
		{
			// MemberwiseClone copies fields shallowly, so reference-type fields stay shared
			// between the original and the copy.
			return MemberwiseClone();
		}

		public abstract void SaveData();

	} // End of IPrintState Class



} // End IXVEVO.CUE.Gallery.PrintTab
