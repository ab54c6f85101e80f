namespace IXVEVO.CUE.Printing.Subsystem//IXVEVO CUE Print Services Namespace
{
  #region USING DIRECTIVES
  // +==========================================================================
  // | N A M E S P A C E   S Y S T E M   U S I N G   D I R E C T I V E S.
  // +==========================================================================
  using System;
  using System.Diagnostics;
  using System.Globalization;
  // +==========================================================================
  // | N A M E S P A C E   U S E R   C U S T O M   U S I N G   D I R E C T I V E
  // +==========================================================================
  #endregion
  // +==========================================================================
  public class FaxDocLayoutTrace
  {
    // ==========================================================================
    #region TRACE CONSTRUCTOR SECTION

    // --------------------------------------------------------------------------
    // FaxDocLayoutTrace() - Default Constructor
    // --------------------------------------------------------------------------
    public FaxDocLayoutTrace()
    {
      // DO NOTHING SPECIAL.
      return;
    }   // END Tracing Class Constructor Default (empty).
    #endregion	// END TRACE CONSTRUCTOR SECTION

    // ==========================================================================
    #region TRACE Method(s)

    // --------------------------------------------------------------------------
    // NON-STATIC Class Method - For Instantiated Class Versions or Objects as
    // You Might Want to Make From Time to Time.
    // --------------------------------------------------------------------------
    public void WriteTraceMsg(string strClass, string strMethod, string msg)
    {
      // This instance wrapper only forwards to the static method. Both write to the same trace
      // output.
      TraceMsg(strClass, strMethod, msg);
      return;
    }   // END Non-Static TraceMsg ( strClass, strMethod, msg) Method.

    // --------------------------------------------------------------------------
    // STATIC Class Method - TraceMsg ( strClass, strMethod, msg)
    // --------------------------------------------------------------------------
		public static void TraceMsg( string strClass, string strMethod, string msg)
    {
      // +====================
      // | LOCAL METHOD FIELDS.
      // +====================
      string strMsg   = null;   // Create Trace Output Message Format

      // +--------------------------------------------------------------------------
      // | A.) Timestamp the Message Stmt.
      // | B.) Show the Class.Method().
      // | C.) Tack On the Message Itself.
      // | D.) Trace the Message Now.
      // +--------------------------------------------------------------------------
      strMsg = String.Format("{0} --- [{1}.{2}] {3}",
				DateTime.Now.ToString(CultureInfo.InvariantCulture),
				strClass, strMethod, msg);
      // Output is written only while the shared trace switch's Info level is enabled. The message
      // text is still formatted on every call, even when tracing is off. For example, a line looks
      // like "01/02/2024 10:00:00 --- [FaxDocLayout.CreateDocument()] S T A R T
      // CreateDocument()." DateTime.Now is local time, but the invariant culture keeps the date
      // format the same on every machine.
      Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, strMsg);
      return;
    }   // END Static TraceMsg ( strClass, strMethod, msg) Method.
    #endregion	// END TRACE METHODS SECTION.
  }   // END PUBLIC CLASS FaxDocLayoutTrace.
}		// END NAMESPACE IXVEVO.CUE.Printing.Subsystem.
