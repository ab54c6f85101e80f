namespace IXVEVO.CUE.Utilities.Data {

  using System;
  using System.Diagnostics;
  using System.Globalization;

  /// <summary>
  /// Implements tracing methods for PlugInMgr Components.
  /// </summary>
  /// <remarks>
  /// Use the Microsoft TraceSwitch class to filter trace messages based on the Trace.config
  /// file that is associated with the CLR image.
  /// </remarks>
  public class PlugInMgrTrace {
    #region Constructor

    /// <summary>
    /// Default Constructor
    /// </summary>
    public PlugInMgrTrace() {}
    
    #endregion

    #region Public Methods
    /// <summary>
    /// Write Trace Message to Trace Log.
    /// </summary>
    /// <param name="strClass">String name of the class.</param>
    /// <param name="strMethod">String name of the method.</param>
    /// <param name="msg">Trace Message.</param>
    public void WriteTraceMsg(string strClass, string strMethod, string msg) {
      TraceMsg(strClass, strMethod, msg);
      return;
    }
    #endregion

    #region Public Static Methods
    /// <summary>
    /// Write Trace Message to Trace Log.
    /// </summary>
    /// <param name="strClass">String name of the class.</param>
    /// <param name="strMethod">String name of the method.</param>
    /// <param name="msg">Trace Message.</param>
    public static void TraceMsg(string strClass, string strMethod, string msg) {
      // The timestamp follows the current culture, although the rest of the format is invariant.
      // Example: class "PlugInMgr", method "Foo()" and message "X" give "<timestamp> ---
      // [PlugInMgr.Foo()] X". The string is built even when Tracing.GetTrace().Info is false and
      // nothing is written.
      string local_msg = null;
  
      // Generate Log Message
      local_msg = String.Format(CultureInfo.InvariantCulture, "{0} --- [{1}.{2}] {3}", 
          DateTime.Now.ToString(), strClass, strMethod, msg);

      // Write Trace Message.
      Trace.WriteLineIf(Tracing.GetTrace().Info, local_msg);
    }
    #endregion
  }
}
