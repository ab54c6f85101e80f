using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Description of QuickPrintTrace.
	/// </summary>
	internal sealed class QuickPrintTrace
	{
		//Ctor below is needed to hide the Default Constructor for the utility class
		private QuickPrintTrace(){}
		
		//**********************************************************************
		/// <summary>
		/// Create Trace Statements for DEBUGGING target 
		/// </summary>
		/// <param name="bSwitchOn">
		/// Flag to Turn-Off or On Trace Statements
		/// </param>
		/// <param name="strClass">
		/// Class Name
		/// </param>
		/// <param name="strMethod">
		/// Method Name
		/// </param>
		/// <param name="msg">
		/// The Data to be processed to the TRACE Output Window
		/// </param>
		public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
		{
			// Both the caller's switch and the static buffer flag must be set; once
			// CloseAndFlushOutputBuffers has run, every later message is dropped for the rest of
			// the process.
			if ( bSwitchOn && bBufferNotClosed )
			{
				// The formatted line is built but not written anywhere, so this method produces no
				// output even when enabled.
				string strLog = "";
				strLog = String.Format("{0} --- [{1}.{2}] {3}",DateTime.Now.ToString(),strClass,strMethod,msg);
			}
		}	// END DebugMsg	
		
		
		//**********************************************************************
		/// <summary>
		/// Create Trace Statements for RELEASE target 
		/// </summary>
		/// <param name="bSwitchOn">
		/// Flag to Turn-Off or On Trace Statements
		/// </param>
		/// <param name="strClass">
		/// Class Name
		/// </param>
		/// <param name="strMethod">
		/// Method Name
		/// </param>
		/// <param name="msg">
		/// The Data to be processed to the TRACE Output Window
		/// </param>
		/// <returns>
		/// <i>None</i>
		/// </returns>
		public static void TraceMsg(bool bSwitchOn,string strClass,string strMethod, string msg)
		{
			if ( bSwitchOn && bBufferNotClosed )
			{
				string strLog = "";
				strLog = String.Format("{0} --- [{1}.{2}] {3}",DateTime.Now.ToString(),strClass,strMethod,msg);
				
				// The condition was already checked above, so this only writes when bSwitchOn is
				// true.
				Trace.WriteLineIf(bSwitchOn, strLog );	
			}
		}	// END of TraceMsg
		
		
		public static void CloseAndFlushOutputBuffers()
		{
			// Trace.Close runs only once; the flag is cleared right after so a second call does
			// nothing.
			if (bBufferNotClosed)
			{
				Trace.Close();
				bBufferNotClosed = false;
			}
		}
		
		/// <summary>
		/// Static and shared by every caller; DebugMsg and TraceMsg both stop writing once this is
		/// false.
		/// </summary>
		public static bool bBufferNotClosed = true;
		
		
	}
}
