using System;
using System.Globalization; //CultureInfo class

using System.Drawing.Printing;

using IXVEVO.CUE.Utilities.Diagnostics; //TraceOptionSwitch
//-----------------------------------------------------------------------------
namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Generic Tracing Component for IXVEVO Service Agent objects.
	/// </summary>
	public class FaxDocDataTrace
	{
	  /// <summary>
	  /// Default Constructor.
	  /// </summary>
    public FaxDocDataTrace()
    {
    } // End of Default Constructor.

    // Method: WriteTraceMsg.
    public void WriteTraceMsg(string strClass, string strMethod, string msg)
    {
      // Call static version.
      TraceMsg(strClass, strMethod, msg);
    }

    // Method: TraceMsg.
    public static void TraceMsg(string strClass, string strMethod, string msg)
    {
      // Each line has the form "timestamp --- [Class.Method] message", with the timestamp in the
      // invariant culture.
      string s = null;
	    // The message is formatted even when tracing is off, because the switch is checked only
	    // when writing.
	    s = String.Format(CultureInfo.InvariantCulture,
	                      "{0} --- [{1}.{2}] {3}",
	                      DateTime.Now.ToString(CultureInfo.InvariantCulture),
	                      strClass,
	                      strMethod,
	                      msg);
	    
	    // Emit the string.
			System.Diagnostics.Trace.WriteLineIf(FaxDocDataTracing.GetTrace().Info, s);
		} // End of TraceMsg.
	} // End of Class.


//=============================================================================
  internal class FaxDocDataTracing
  {
    /// <summary>
    /// A private constructor means only the static members are used.
    /// </summary>
    private FaxDocDataTracing()
    {
    }

    /// <summary>
    /// Settings file that the trace switch is built from.
    /// </summary>
    private static string _filename = "hpqfddc.trcf";
    private static string _displayName = "FaxDocData";
    private static string _description = "Fax Doc Data Component.";
    /// <summary>
    /// Created lazily and cached for the life of the process.
    /// </summary>
    private static TraceOptionSwitch _traceOptionSwitch = null;

    /// <SUMMARY>
    /// Returns a TraceOptionSwitch. 
    /// 
    /// If the trace switch has already been created and cached, that instance is
    /// returned. 
    /// 
    /// The Fax Doc Data component has its own trace switch so that tracing can be
    /// turned on for it while leaving other software components untouched.
    /// </SUMMARY>
    public static TraceOptionSwitch GetTrace()
    {
      // No lock is taken, so two threads may each create a switch, and the last one assigned is
      // kept.
      if(_traceOptionSwitch == null)
      {
        // Built once. After that, every call returns the same instance.
        _traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);

        return _traceOptionSwitch;
      }
      else
      {
        return _traceOptionSwitch;
      }
    }
  }
} // End of IXVEVO.CUE.Printing.Subsystem Namespace.
