/*
 * Builds trace messages with a local timestamp and a [class.method] prefix, and writes them
 * through System.Diagnostics.Trace when the shared switch's Info flag is set. The switch is
 * created on first use and reused by later calls.
 */
using System;
using System.Diagnostics;
using IXVEVO.CUE.Utilities.Diagnostics;


namespace IXVEVO.CUE.Util
{
    #region Class Tracing and helper interfaces
    /// <summary>
    /// Support for trace messages.
    /// </summary>
    public class MpvAssetDataTrace
    {
        public MpvAssetDataTrace ()
        {
        }

        public void WriteTraceMsg(string strClass, string strMethod, string msg)
        {
            // Forwards to the static method, so instance and static callers use the same switch.
            TraceMsg(strClass, strMethod, msg);
        }

        public static void TraceMsg(string strClass, string strMethod, string msg)
        {
  
            string sMessage;
            // For example, ("Loader", "Open", "done") yields "<current time> --- [Loader.Open]
            // done".
            sMessage = string.Format("{0} --- [{1}.{2}] {3}",
                DateTime.Now.ToString(), strClass, strMethod, msg);

            // The string is formatted even when Info is off; WriteLineIf only decides whether it
            // is written.
            Trace.WriteLineIf(Tracing.GetTrace().Info, sMessage);
        }
    }
    #endregion

    internal class Tracing
    {
        // Prevent the .ctor from being used accidentally
        private Tracing (){}

        public static TraceOptionSwitch GetTrace()
        {
            // Built from the three static settings below on the first call; later calls return
            // that same instance.
            if ( _traceOptionSwitch == null )
            {
                _traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);
                return _traceOptionSwitch;
            }
            return _traceOptionSwitch;
        }

        private static string _filename = "hpqmpvad.trcf";
        private static string _displayName = "MpvAssetData";
        private static string _description = "MPV Asset Data Component.";
        private static TraceOptionSwitch _traceOptionSwitch = null;
    }
}
