using System;
using System.Diagnostics;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
	/// <summary>
	/// This class is designed to handle DocumentPrint component's tracing.
	/// </summary>
	internal sealed class DocumentPrintTrace
	{
		/// <summary>
		/// Shared gate for all output in this class; once cleared by CloseAndFlushOutputBuffers, no
		/// further writes reach the closed trace listeners.
		/// </summary>
		static public bool bBufferNotClosed = true;

		/// <summary>
		/// These methods provide a centralized way of controlling output for tracing/debugging.
		/// </summary>
		private DocumentPrintTrace()
		{
		} // This is a utility class and does not instantiate.

		/*******************************************************
		 * 1) string  msg   -- Reference to display string.	   
		 *                      
		 * Description: This method takes the output switch, the class and the method being executed and
		 * the debug message associated with that output switch and then prepends the CLASS & METHOD
		 * for output info.
		 *******************************************************/
		public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			String outStr = String.Empty;
			if ((bSwitchOn == true) && (bBufferNotClosed == true))
			{
				// The line is built in the same "time --- [Class.Method] message" layout as
				// TraceMsg.
				outStr = String.Format("{0} --- [{1}.{2}] {3}", System.DateTime.Now.ToString(), strClass, strMethod, msg);
			} // outputSwitch...
		} // DebugMsg

		/*******************************************************
		 * 1) string  msg   -- Reference to display string.	  
		 *		
		 *
		 * Description: This method takes the output switch, the class and the method being executed and
		 * the trace message associated with that output switch and then prepends the CLASS & METHOD
		 * for output info.
		 *******************************************************/
		public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			String outStr = String.Empty;
			// Both the caller's switch and the open-buffer flag must be true; each call also reads
			// the current time, so a disabled switch skips that cost.
			if ((bSwitchOn == true) && (bBufferNotClosed == true))
			{
				outStr = String.Format("{0} --- [{1}.{2}] {3}", System.DateTime.Now.ToString(), strClass, strMethod, msg);

				System.Diagnostics.Trace.WriteLineIf(bSwitchOn, outStr);
			} // outputSwitch...
		} // TraceMsg

		/*******************************************************
		 * 1) no parameters.
		 *                      
		 * Description: This method takes no parameters and returns nothing and is specifically called when the
		 * application tears down and wants to close the output files.
		 *******************************************************/
		public static void CloseAndFlushOutputBuffers()
		{

			// Runs its close only once; later calls find the flag cleared and do nothing.
			if (bBufferNotClosed == true)
			{
				// We are closing our trace at this point...
				Trace.Close();

				// We should not hit either debugMsg or Tracemsg any more because we have torn things down
				// but in case we do, make sure they don't try and output.
				bBufferNotClosed = false;
			}
		} // CloseAndFlushOutputBuffers


	} // DocumentPrintTrace

    /// <summary>
	/// This class is designed to keep track of tracing options according to the CLSID.
    /// </summary>
    internal sealed class Tracing
    {
		/// <summary>
		/// This class is designed to keep track of tracing options according to the CLSID.
		/// </summary>
		private Tracing()
		{
		} // This is a utility class and does not instantiate.  

		/// <summary>
		/// Name of the trace configuration file passed to TraceOptionSwitch; the display name and
		/// description go with it.
		/// </summary>
		private static string _filename = "fennerex.trcf";
		private static string _displayName = "Document Print";
		private static string _description = "Document Print";

		private static TraceOptionSwitch _traceOptionSwitch = null;

		/// <summary>
		/// This method returns the trace switches configuration...
		/// </summary>
		/// <returns></returns>
		public static TraceOptionSwitch GetTrace()
		{
			// Created on first use, and listeners are loaded only then, so configuration is read
			// once per process and not reloaded by later calls.
			if (_traceOptionSwitch == null)
			{
				//  Create new instance and configure trace switches...
				_traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);

				// registry file configuration overrify default values...
				_traceOptionSwitch.LoadTraceListeners();

				return _traceOptionSwitch;
			} // null...

			return _traceOptionSwitch;
		} // GetTrace

    } // Tracing
}
