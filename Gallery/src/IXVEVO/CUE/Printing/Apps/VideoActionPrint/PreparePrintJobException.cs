/*
 * Exception type for a video print job that cannot be prepared, built on ApplicationException with
 * the three standard constructors. PrepareActivePreviewControl catches it apart from other
 * exceptions, logs it and throws it again.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.PrintTab;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.ActivePreview;


namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// PreparePrintJobException
	/// 
	/// Exception Raised when a Video Print Job cannot be Prepared.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(false)]
	public class PreparePrintJobException : ApplicationException 
	{
		#region Constructors

		/// <summary>
		/// Constructors
		/// </summary>
		public PreparePrintJobException():base() 
		{
		}
		
		/// <summary>
		/// The message is passed unchanged to the base class.
		/// </summary>
		public PreparePrintJobException(string message):base(message) 
		{
		}
		
		/// <summary>
		/// The underlying failure is kept as InnerException, so its cause and stack trace stay
		/// available.
		/// </summary>
		public PreparePrintJobException(string message, Exception innerException):
			base(message, innerException) 
		{
		}

		#endregion
	} 
}
