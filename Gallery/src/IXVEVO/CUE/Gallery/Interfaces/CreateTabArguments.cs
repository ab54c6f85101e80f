namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// args we support for 
	/// </summary>
	public struct CreateTabArguments
	{
		/// <summary>
		/// args we support for 
		/// </summary>
		public const string Project = "/project";
		/// <summary>
		/// args we support for 
		/// </summary>
		public const string Title = "/title";
	}

}
