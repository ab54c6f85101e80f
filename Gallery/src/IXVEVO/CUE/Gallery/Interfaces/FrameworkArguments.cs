namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// constants that can be used when you are calling TaskLaunchers
	/// </summary>
	public struct FrameworkArguments
	{
		/// <summary>
		/// constant
		/// </summary>
		public const string Activate = "/activate";

		/// <summary>
		/// constant
		/// </summary>
		public const string Param = "/param";

		/// <summary>
		/// constant
		/// </summary>
		public const string ParamAlternate = "-param";

		/// <summary>
		/// constant
		/// </summary>
		public const string ActivateAlternate = "-activate";
	}
}
