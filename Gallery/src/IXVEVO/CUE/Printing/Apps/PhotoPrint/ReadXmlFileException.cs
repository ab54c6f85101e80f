/*
 * Defines the exception type that OnGenericException handles separately. Its constructors pass the
 * message and inner exception straight to ApplicationException.
 */
using System;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Summary description for ReadXmlFileException.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	class ReadXmlFileException : ApplicationException
	{
		public ReadXmlFileException()
		{
		}

		public ReadXmlFileException(string msg)
			: base(msg)
		{
		}

		public ReadXmlFileException(string msg, Exception innerEx)
			: base(msg, innerEx)
		{
		}
	}
}
