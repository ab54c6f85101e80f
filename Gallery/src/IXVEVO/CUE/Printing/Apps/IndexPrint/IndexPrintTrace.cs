using System;
using System.Diagnostics;
using System.Windows.Forms;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    /// <summary>
    /// Static-only helper: the private constructor prevents instances, and all state is the shared
    /// bBufferNotClosed flag.
    /// </summary>
    sealed class IndexPrintTrace
    {
        private IndexPrintTrace() { }

        /// <summary>
        /// Once false, every later TraceMsg and DebugMsg call is skipped, because the trace
        /// listeners have already been closed.
        /// </summary>
        public static bool bBufferNotClosed = true;

        public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
            // DebugMsg builds the formatted line but never writes it anywhere, so calls to it
            // produce no output.
            if (bSwitchOn && bBufferNotClosed)
            {
                string s = string.Empty;

                s = string.Format("{0} --- [{1}.{2}] {3}",
                    System.DateTime.Now.ToString(), strClass, strMethod, msg);
            }
        }

        ///
        /// Output a trace statement
        ///
        /// On/off flag
        /// Namepace.Class this trace statement is from
        /// Method this trace statement is from
        /// Trace message content
        public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
            // Both the caller's switch and the still-open buffer must hold, so tracing after
            // CloseAndFlushOutputBuffers is silently dropped.
            if (bSwitchOn && bBufferNotClosed)
            {
                string s = string.Empty;

                s = string.Format("{0} --- [{1}.{2}] {3}",
                    System.DateTime.Now.ToString(), strClass, strMethod, msg);
                // The same flag is passed again to WriteLineIf; it is already known to be true
                // here, so this writes unconditionally.
                Trace.WriteLineIf(bSwitchOn, s);
            }
        }

        ///
        /// Close and flush the output buffers, so trace statements can be written out
        ///
        /// This should be the last method called
        public static void CloseAndFlushOutputBuffers()
        {
            // The guard makes repeated calls harmless: Trace.Close runs at most once per process,
            // and the flag then turns off all further trace output.
            if (bBufferNotClosed)
            {
                Trace.Close();
                bBufferNotClosed = false;
            }
        }
    }
}
