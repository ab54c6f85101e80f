/*
 * An ApplicationException subtype for when no usable printer is present, with the three usual
 * constructors: empty, with a message, and with a message plus the exception that caused it.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// No usable printer is installed on this computer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class NoPrinterInstalledException : System.ApplicationException
	{
		public NoPrinterInstalledException()
		{
		}

		public NoPrinterInstalledException(string message)
			: base(message)
		{
		}

		public NoPrinterInstalledException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
