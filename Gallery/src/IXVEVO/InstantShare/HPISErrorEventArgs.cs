using System;

namespace IXVEVO.InstantShare
{
	/// <summary>
	/// Summary description for HPISErrorEventArgs.
	/// </summary>
	public class HPISErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Lets handlers tell network setup failures apart from errors from the service and from
		/// job errors.
		/// </summary>
		public enum ErrorType
		{
			NetConnect, 		// Exception on connection setup (e.g. DNS, client failure)
			NetAutoproxy,		// Exception on autoproxy wpad retrieval failure 
			ISUnavailable, 		// Error connecting to IS site (http 503)
			ISDiscontinued,     // error request sent to IS site no longer supported (http 404)
			JobProcessing,
			Other
		}

		/// <summary>
		/// May carry the exception that caused the error; this class does not check it for null.
		/// </summary>
		public Exception except;
		public ErrorType error;

		public HPISErrorEventArgs(Exception ex, ErrorType error)
		{
			this.except = ex;
			this.error = error;
		}
	}
}
