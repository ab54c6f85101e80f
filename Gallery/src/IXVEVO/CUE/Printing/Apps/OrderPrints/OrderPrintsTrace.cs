using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Printing.Apps.OrderPrints
{
    /// <summary>
    /// Static-only helper; the private constructor stops instances from being created.
    /// </summary>
    internal sealed class OrderPrintsTrace
    {                
        private OrderPrintsTrace()
        {
        }

		/// <summary>
		/// The message is formatted but never written, so this call has no output.
		/// </summary>
		public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
			if (bSwitchOn && bBufferNotClosed)
            {
				string name = string.Empty;

                name = String.Format("{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);
            }
        }

        public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
			// Once CloseAndFlushOutputBuffers has run, all messages are dropped, even when the
			// switch is on.
			if (bSwitchOn && bBufferNotClosed)
            {
				string name = string.Empty;

                name = String.Format("{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);
                Trace.WriteLineIf(bSwitchOn, name);
            }
        }

		/// <summary>
		///		This method closes out all resources associated with the output buffers.
		/// </summary>
        public static void CloseAndFlushOutputBuffers()
        {
			// The flag makes a second call a no-op, so Trace.Close runs only once.
			if (bBufferNotClosed)
			{
				System.Diagnostics.Trace.Close();      // insure that contents of output buffer are flushed out to file before this process terminates
				bBufferNotClosed = false;
			}
        }

		/// <summary>
		/// Public and mutable, so outside code can stop or restart tracing by setting it.
		/// </summary>
		public static bool bBufferNotClosed = true;
    } // OrderPrintsTrace class
} // namespace IXVEVO.CUE.Printing.Apps.OrderPrints
