/*
 * Writes method entry and exit lines to System.Diagnostics.Trace around a scope. TraceEnterExit
 * writes "Entering Method: name" from its constructor when the switch's Enter flag is on, and
 * "Exiting Method: name" from Dispose when Exit is on, so a using block brackets a method body.
 * DebugEnterExit takes the same arguments but its Dispose writes nothing. Both keep the switch and
 * method name in the shared base, whose public Dispose and finalizer both route to the abstract
 * Dispose(bool).
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
    public abstract class LogEnterExit : IDisposable
    {
        #region Member Variables

        protected TraceOptionSwitch _TraceSwitch = null;

        protected string _MethodName = String.Empty;

        #endregion Member Variables

        #region Constructor/Destructor

        protected LogEnterExit(TraceOptionSwitch traceSwitch, string methodName)
        {
            _TraceSwitch = traceSwitch;
            _MethodName = methodName;
        }

        ~LogEnterExit()
        {
            Dispose(false);
        }

        #endregion Constructor/Destructor

        #region Methods

        /// <summary>
        /// Finalization is suppressed before Dispose(true) runs. An object that is never disposed
        /// reaches Dispose(false) from the finalizer instead, at a time chosen by the garbage
        /// collector.
        /// </summary>
        public void Dispose()
        {
            // Take self out of gargbage collector's 
            // finalization queue
            GC.SuppressFinalize(this);

            // "true" because of "public void Dispose()" is a user release
            Dispose(true);
        }

        protected abstract void Dispose(bool disposing);

        #endregion Methods
    }

    /// <summary>
    /// Desc : writes the trace switch without the envelope
    /// </summary>
    public class DebugEnterExit : LogEnterExit
    {
        #region Constructor

        public DebugEnterExit(TraceOptionSwitch traceSwitch, string methodName)
            : base(traceSwitch, methodName)
        {
        }
        
        #endregion Constructor

        #region Methods

        protected override void Dispose(bool disposing)
        {    // This lock a block of objects
            lock (this)
            {
            }
        }

        #endregion Methods
    }

    public class TraceEnterExit : LogEnterExit
    {
        #region Constructor

        public TraceEnterExit(TraceOptionSwitch traceSwitch, string methodName)
            : base(traceSwitch, methodName)
        {
            // traceSwitch must not be null, because its Enter flag is read here.
            Trace.WriteLineIf(traceSwitch.Enter, "Entering Method: " + methodName);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The disposing argument is ignored, so the exit line is written whether Dispose or the
        /// finalizer calls this. Each call to Dispose writes another line.
        /// </summary>
        protected override void Dispose(bool disposing)
        {    // This lock a block of objects
            lock (this)
            {
                // The Exit flag is read at dispose time, so a change to the switch made after
                // construction takes effect here.
                Trace.WriteLineIf(_TraceSwitch.Exit, "Exiting Method: " + _MethodName);
            }
        }

        #endregion Methods
    }
}
