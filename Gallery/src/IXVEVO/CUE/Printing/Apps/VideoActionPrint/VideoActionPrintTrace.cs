using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// Sealed with a private constructor so that only the static members are used.
    /// </summary>
    internal sealed class VideoActionPrintTrace
    {
        private VideoActionPrintTrace()
        {
        }

        /// <summary>
        /// Once cleared by CloseAndFlushOutputBuffers, every later trace call becomes a no-op.
        /// </summary>
        public static bool bBufferNotClosed = true;

        public static void DebugMsg(bool bSwitchOn, string strClass,
          string strMethod, string msg)
        {

            if ((bSwitchOn) && (bBufferNotClosed))
            {
                string strMsg = string.Empty;
                // The formatted text is built but never written; only TraceMsg sends output.
                strMsg = string.Format("{0} --- [{1}.{2}] {3}",
                  System.DateTime.Now.ToString(), strClass, strMethod, msg);
            }

        } // end DebugMsg()


        /// <summary>
        /// Writes a time-stamped trace message.
        /// </summary>
        /// <param name="strClass">Name of Class</param>
        /// <param name="strMethod">Name of Method</param>
        /// <param name="msg">Trace Message</param>
        public static void TraceMsg(bool bSwitchOn, string strClass,
          string strMethod, string msg)
        {

            if ((bSwitchOn) && (bBufferNotClosed))
            {
                string strMsg = string.Empty;
                strMsg = string.Format("{0} --- [{1}.{2}] {3}",
                  System.DateTime.Now.ToString(), strClass, strMethod, msg);
                Trace.WriteLineIf(bSwitchOn, strMsg);
            }

        } // end TraceMsg()

        /// <summary>Closes and Flushes all output buffers.
        /// <para>Call Once on Component's Termination.</para></summary>
        public static void CloseAndFlushOutputBuffers()
        {
            // Guarded so that Trace.Close runs at most once for the process.
            if (bBufferNotClosed)
            {                
                System.Diagnostics.Trace.Close();
                bBufferNotClosed = false;            }
        } // end CloseAndFlushOutputBuffers()

    }
}
