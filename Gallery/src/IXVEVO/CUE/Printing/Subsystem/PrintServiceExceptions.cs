/*
 * Declares six exception types for print subsystem failures, each deriving from
 * ApplicationException with the same three constructors. Each is hidden from COM and given no
 * generated class interface. Since they differ only by type, callers tell the failures apart by
 * catching the specific class; a handler for ApplicationException catches all six.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The parameterless constructor leaves the message to the base default.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidXmlPageLayoutException : System.ApplicationException
	{
		public InvalidXmlPageLayoutException() 
		{

		}

		public InvalidXmlPageLayoutException(string message)
			: base(message)
		{
		}

		public InvalidXmlPageLayoutException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The two-argument constructor keeps the underlying cause in InnerException.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidPrintDocumentException : System.ApplicationException
	{
		public InvalidPrintDocumentException()
		{

		}

		public InvalidPrintDocumentException(string message)
			: base(message)
		{
		}

		public InvalidPrintDocumentException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}

	/// <summary>
	/// Same shape as its neighbours; only the type carries the meaning.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidPrinterNameException : System.ApplicationException
	{
		public InvalidPrinterNameException()
		{

		}

		public InvalidPrinterNameException(string message)
			: base(message)
		{
		}

		public InvalidPrinterNameException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}

	/// <summary>
	/// Separate from the layout plug-in type below, so the two failures can be caught apart.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidPrintExePlugInException : System.ApplicationException
	{
		public InvalidPrintExePlugInException()
		{

		}

		public InvalidPrintExePlugInException(string message)
			: base(message)
		{
		}

		public InvalidPrintExePlugInException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}

	/// <summary>
	/// Same three constructors, all forwarding straight to ApplicationException.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidLayoutPlugInException : System.ApplicationException
	{
		public InvalidLayoutPlugInException()
		{

		}

		public InvalidLayoutPlugInException(string message)
			: base(message)
		{
		}

		public InvalidLayoutPlugInException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}

	/// <summary>
	/// Catch this before any ApplicationException handler if a cancel must be treated differently
	/// from an error.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class UserCancelledPrintDialogException : System.ApplicationException
	{
		public UserCancelledPrintDialogException()
		{

		}

		public UserCancelledPrintDialogException(string message)
			: base(message)
		{
		}

		public UserCancelledPrintDialogException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}
}
