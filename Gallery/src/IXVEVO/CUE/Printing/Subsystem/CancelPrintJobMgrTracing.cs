using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Tracing switch for the Cancel Print Job Manager.
    /// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class CancelPrintJobMgrTracing
    {
        #region Constants

        /// <summary>
        /// The name of the class.
        /// </summary>
        const string _StrClassName = "CancelPrintJobMgr";

        #endregion

        #region Constructors and Finalizers
        /// <summary>
        /// The initializes a new instance of 
        /// <see cref="CancelPrintJobMgrTracing"/> class.
        /// </summary>
        private CancelPrintJobMgrTracing()
        {

        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether the trace
        /// sink should be enabled. 
        /// </summary>
        public static Utilities.Diagnostics.TraceOptionSwitch TraceSwitch
        {
            // Creates the switch on first use only and never loads its listeners, unlike GetTrace.
            // Whichever of the two runs first decides whether listeners get loaded, because both
            // keep the same cached instance.
            get
            {
                if (_TraceSwitch != null)
                {
                    return _TraceSwitch;
                }
                _TraceSwitch = new Utilities.Diagnostics.TraceOptionSwitch(_filename, _displayName, _description);
                return _TraceSwitch;
            }
        }

        /// <summary>
        /// Returns the shared switch, loading its trace listeners only when this call is the one
        /// that creates it. If TraceSwitch ran first, the cached switch comes back without
        /// listeners ever being loaded.
        /// </summary>
        public static Utilities.Diagnostics.TraceOptionSwitch GetTrace()
        {
            if (_TraceSwitch == null)
            {
                _TraceSwitch = new Utilities.Diagnostics.TraceOptionSwitch(_filename, _displayName, _description);
                _TraceSwitch.LoadTraceListeners();
                return _TraceSwitch;
            }
            else
            {
                return _TraceSwitch;
            }
        }

        #endregion

        #region Diagnostics Output
        /// <summary>
        /// Formats a debug message without writing it.
        /// </summary>
        /// <param name="bSwitchOn">Not used.</param>
        /// <param name="strMethod">Class method name of message.</param>
        /// <param name="msg">The message to format.</param>
        public static void DebugMsg(bool bSwitchOn, string strMethod, string msg)
        {
            // The message is built but never written, and bSwitchOn is ignored, so calling this
            // has no visible output.
            string strMsg;
            const string strFormat = "{0} --- [{1}.{2}] {3}";
            strMsg = string.Format(strFormat, DateTime.Now.ToString(CultureInfo.InvariantCulture), _StrClassName, strMethod, msg);
        }

        /// <summary>
        /// Sends a debug message using the <see cref="CancelPrintJobMgrTracing"/> object.
        /// </summary>
        /// <param name="bSwitchOn">If <see langword="true"/> then the message is printed.</param>
        /// <param name="strMethod">Class method name of message.</param>
        /// <param name="msg">The message to print.</param>
        public static void TraceMsg(bool bSwitchOn, string strMethod, string msg)
        {
            string strMsg;
            const string strFormat = "{0} --- [{1}.{2}] {3}";
            strMsg = string.Format(strFormat, DateTime.Now.ToString(CultureInfo.InvariantCulture), _StrClassName, strMethod, msg);
            // Output depends only on bSwitchOn and not on TraceSwitch. Callers that want the
            // switch honoured must pass its state themselves.
            Trace.WriteLineIf(bSwitchOn, strMsg);
        }

        #endregion

        /// <summary>
        /// Not locked, so two threads seeing null at the same time can each build a switch, and the
        /// last write wins.
        /// </summary>
        static Utilities.Diagnostics.TraceOptionSwitch _TraceSwitch = null;

        /// <summary>
        /// Trace settings file name handed to the switch constructor.
        /// </summary>
        static string _filename = "hpqcpjm.trcf";
        static string _displayName = "CancelPrintJobMgr";
        static string _description = "Cancel Print Job Mgr.";
    }
}
