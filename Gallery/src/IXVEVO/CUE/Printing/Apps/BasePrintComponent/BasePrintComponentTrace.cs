using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
	#region internal class BasePrintComponentTrace

	///<summary>internal class BasePrintComponentTrace wraps the C# Trace class to output
	/// time,class,method,message string
	///</summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	internal sealed class BasePrintComponentTrace
	{
		#region Buffer state - default to open

		/// <summary>
		/// Public and static: once cleared, every later trace call is dropped for the rest of the
		/// process.
		/// </summary>
		public static bool bBufferNotClosed = true;

		#endregion
		
		
		#region Constructors
		
		///<summary>Private constructor; the class has only static members.</summary>
		private BasePrintComponentTrace()
		{
		}
		#endregion

		#region Public Methods
		///<summary>Formats the message if debug switch is on; nothing is written.</summary>
		///<param name="bSwitchOn">Debug switch. If true, format the message. Else ignore.</param>
		///<param name="strClass">Class name containing the caller method.</param>
		///<param name="strMethod">Name of the caller method.</param>
		///<param name="msg">Miscellaneous message.</param>
		public static void
		DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			if (bSwitchOn && bBufferNotClosed)
			{
				string traceMsg = string.Empty;
				// The message is built and then discarded; this method never writes anything.
				traceMsg = string.Format("{0} --- [{1}.{2}] {3}", 
					DateTime.Now.ToString(), 
					strClass, 
					strMethod,
					msg
					);
			}
			return;

		}
		

		///<summary>Outputs message using C#'s Trace class.</summary>
		///<param name="bSwitchOn">True turns this trace on and vice versa</param>
		///<param name="strClass">Outputs class name containing the caller method.</param>
		///<param name="strMethod">Outputs name of the caller method.</param>
		///<param name="msg">Outputs miscellaneous message.</param>
		public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg) 
		{
			if (bSwitchOn && bBufferNotClosed)
			{
				string traceMsg = string.Empty;
				traceMsg = string.Format("{0} --- [{1}.{2}] {3}", 
					DateTime.Now.ToString(), 
					strClass, 
					strMethod,
					msg
					);
				// The switch was already tested above, so the condition here is always true.
				System.Diagnostics.Trace.WriteLineIf(bSwitchOn, traceMsg);
			}
		}

		///<summary>Flushes output buffers to the log file.</summary>
		public static void CloseAndFlushOutputBuffers()
		{
			if (bBufferNotClosed)
			{
				// Trace.Close flushes and closes every listener; it runs only once because the
				// flag is cleared afterwards.
				System.Diagnostics.Trace.Close();
				bBufferNotClosed = false;
			}
		}

		#endregion  // End Public Methods
	} //  end class BasePrintComponentTrace
	#endregion
} //  end namespace
