/*
 * Static trace helpers for the photo print code. TraceMsg writes a line of the form "time ---
 * [class.method] message" to System.Diagnostics.Trace when its switch argument is true.
 * CloseAndFlushOutputBuffers closes the trace listeners once, after which TraceMsg writes nothing.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

using BCLTrace = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
  sealed class PhotoPrintTrace
  {
    /// <summary>
    /// Shared by every caller. It is cleared on close, so later messages are dropped instead of
    /// going to closed listeners.
    /// </summary>
    public static bool bBufferNotClosed = true;

    #region Constructors

    /// <summary>
    /// Private so the class is used only through its static members.
    /// </summary>
    private PhotoPrintTrace()
    {
    }

    #endregion //Constructors

    public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
    {
      if (bSwitchOn && bBufferNotClosed)
      {
        string traceMsg = String.Format("{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);
      }
    }

    public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
    {
      if (bSwitchOn && bBufferNotClosed)
      {
        string traceMsg = String.Format("{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);
        Trace.WriteLineIf(bSwitchOn, traceMsg);
      }
    }

    public static void CloseAndFlushOutputBuffers()
    {
      // The flag makes repeated calls close the trace only once.
      if (bBufferNotClosed == true)
      {
        Trace.Close();
        bBufferNotClosed = false;
      }
    }
  }
}
