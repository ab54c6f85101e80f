using System;
using System.Windows.Forms;
using System.Diagnostics;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    /// <summary>
    /// This is the preferred method of tracing framework behavior.
    /// </summary>
    sealed class FrameworkTrace
    {
        /// <summary>
        /// A private constructor, since the class is used only through its static members.
        /// </summary>
        private FrameworkTrace()
        {
        }

        #region DumpToBuffers

        /* Refer to PrintTab/ElementalDoc/VideoOutput.doc */

        /// <summary>
        /// True until the trace output buffers have been closed.
        /// </summary>
        public static bool bBufferNotClosed = true;
        /// <summary>
        /// This is the preferred method of tracing framework behavior.
        /// Called multiple times in Video Output only.
        /// </summary>
        /// <param name="bSwitchOn"></param>
        /// <param name="strClass"></param>
        /// <param name="strMethod"></param>
        /// <param name="msg"></param>
        public static void DebugMsg(bool bSwitchOn, string strClass,
                string strMethod, string msg)
        {
            // Once the buffers are closed, messages are dropped.
            if (bSwitchOn && FrameworkTrace.bBufferNotClosed)
            {
                string outputMessage = string.Empty;

                // The text is formatted and then thrown away; this method never writes any output.
                outputMessage = String.Format("{0} --- [{1}.{2}] {3}",
                        DateTime.Now.ToString(), strClass, strMethod, msg);

                // We don't want to change behavior, but we don't want to fill up
                // memory so the message is not written.
            }

        }
        #endregion

        #region Trace

        /// <summary>
        /// This is the primary method traces in Print Tab code.
        /// Called a lot in Print Tab framework code.
        /// This one is called irrespective of PrintTabApp or VTClient got executed.
        /// </summary>
        /// <param name="bSwitchOn"></param>
        /// <param name="strClass"></param>
        /// <param name="strMethod"></param>
        /// <param name="msg"></param>
        public static void TraceMsg(bool bSwitchOn, string strClass,
                string strMethod, string msg)
        {
            // Checks the switch and the closed flag before formatting, so disabled tracing costs
            // nothing.
            if (bSwitchOn && FrameworkTrace.bBufferNotClosed)
            {
                string outputMessage = string.Empty;

                outputMessage = String.Format("{0} --- [{1}.{2}] {3}",
                        DateTime.Now.ToString(), strClass, strMethod, msg);

                // The switch is always true here; WriteLineIf just repeats the outer check.
                Trace.WriteLineIf(bSwitchOn, outputMessage);
            }

        }
        #endregion

        #region Flush Debug Log on close
        /// <summary>
        /// This needs to be called whenever framework.exe terminates
        /// to flush any DebugMsg() traces in the memory buffer. This is required
        /// to support VT layout tests which do not directly call exe terminate code.
        /// The Terminate method in the framework Run.cs is called at the end of any framework run.
        /// This is how the trial printer log gets its final writes when all programs have quit.
        /// </summary>
        public static void CloseAndFlushOutputBuffers()
        {
            // Only the first call closes the trace listeners; later calls, and any later TraceMsg,
            // do nothing.
            if (FrameworkTrace.bBufferNotClosed)
            {
                Trace.Close();
                FrameworkTrace.bBufferNotClosed = false;
            }
        }
        #endregion
    }
}
