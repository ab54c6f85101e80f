using System;

namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// Collections and ProprietaryCompare identify and order items by ID.
	/// </summary>
	public interface IMetadata : System.ICloneable
	{
		string FriendlyName{get;} //-TagName
		int ID{get; set;} //-TagIndex
		object Data{ get; set;}
		bool IsSmartTag{ get; set;} //-not all Metadata values are SmartTags
	}
}
