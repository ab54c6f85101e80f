/*
 * Builds timestamped trace lines for the print subsystem and writes them only when the Info flag
 * of PrintServiceTracing.GetTrace() is set. WriteTraceMsg is an instance wrapper around the static
 * TraceMsg.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class PrintExePlugInMgrTrace
	{
		public PrintExePlugInMgrTrace()
		{

		}

		public void WriteTraceMsg(string strClass, string strMethod, string msg)
		{
			TraceMsg(strClass, strMethod, msg);
		}

		/// <summary>
		/// For class A, method B() and message C, the line reads "&lt;time&gt; --- [A.B()] C", and
		/// it is built even when the flag suppresses it.
		/// </summary>
		public static void TraceMsg(string strClass, string strMethod, string msg)
		{
			string traceString = null;

			// Construct Trace Message with Date/Time Stamp
			traceString = String.Format(CultureInfo.InvariantCulture, "{0} --- [{1}.{2}] {3}", (DateTime.Now).ToString(CultureInfo.InvariantCulture), strClass, strMethod, msg);

			// Send Trace Message to Output Device (Debug or ETW)
			Trace.WriteLineIf(PrintServiceTracing.GetTrace().Info, traceString);
		}
	}
}
