namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// args we support for 
	/// </summary>
	public struct ViewTabArguments
	{
		/// <summary>
		/// args we support for 
		/// </summary>
		public const string Dir = "/dir";

		/// <summary>
		/// args we support for 
		/// </summary>
		public const string Scan = "/scan";

		/// <summary>
		/// let the picture desktop run, but drop our references to the document,
		/// so hpqtray can be uninstalled
		/// </summary>
		public const string Unload = "/unload";

		/// <summary>
		/// scan and reload with correct imagestore.xml file
		/// </summary>
		public const string Reset = "/reset";

	}

}
