/*
 * Exception type for rejected XML input. It derives from ApplicationException with the three usual
 * constructors, and is hidden from COM with no generated class interface.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class InvalidInputXmlDocException : System.ApplicationException
	{
		public InvalidInputXmlDocException()
		{

		}

		public InvalidInputXmlDocException(string message)
			: base(message)
		{
		}

		public InvalidInputXmlDocException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

	}
}
