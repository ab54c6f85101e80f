/*
 * Holds the fixed tab names, such as View or Backup, that IsTabAvailable takes as its argument.
 */
namespace IXVEVO.CUE.Gallery.Interfaces
{
	public struct WellKnownTabNames
	{
		public const string View	= "View";
		public const string Edit	= "Edit";
		public const string Print	= "Print";
		public const string Create	= "Create";
		public const string HPInstantShare = "HPInstantShare";
		public const string Backup	= "Backup";
	}

}
