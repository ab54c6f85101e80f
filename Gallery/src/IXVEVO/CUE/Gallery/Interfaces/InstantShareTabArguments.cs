namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// args we support for 
	/// </summary>
	public struct InstantShareTabArguments
	{

		/// flag indicating that InstantShare should be focused as part of the activation of the tab.  If this is not specified,
		/// the focus will not be taken

        /// <summary>
        /// args we support for 
        /// </summary>
        public const string InstantShare = "instantshare";
		/// <summary>
		/// args we support requesting us to be focused
		/// </summary>
		public const string Email = "/email";

		/// param that indicates that the InstantShare plugin is being launched from the Fordsenders Context menu or hyperlink
		public const string EmailLink = "emailLink";

        #region phase II service related parameters
        /// indicates that the IS plugin is being launched from clicking on the
        /// Instant Post Office or a friend service.
        /// when this exists, the string for the serviceClassType will be a parameter
        /// after it.
        public const string ServiceClassType = "serviceClassType";

        /// indicates that the IS plugin is being launched from a
        /// context directed action.
        /// when this exists, the string for the serviceType will be a parameter
        /// after it.
        public const string ServiceType = "serviceType";
		#endregion
	}
}
