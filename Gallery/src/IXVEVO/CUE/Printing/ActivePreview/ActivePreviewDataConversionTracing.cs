using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    /// <summary>
    ///  Static class to output debug messages related to this
    ///  ActivePreviewDataConversion class that does not require instance-related
    ///  information and does not have a static ctor that will be
    ///  created on first use.
    ///  Note: This class does not leave per-call state anywhere.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public sealed class ActivePreviewDataConversionTracing
    {
        /// <summary>
        /// Reference point for every trace stamp. It is set once when the class is first used and
        /// can be replaced through SetPerfTimingReference.
        /// </summary>
        static DateTime _RefTime = DateTime.Now;

        // static strings
        private const string _StrAssemblyName = "hpqapdcc";

        /// <summary>
        /// The private constructor keeps this class from being created. All of its members are
        /// static.
        /// </summary>
        private ActivePreviewDataConversionTracing()
        {
        }

        /// <summary>
        /// This method is provided in the class ActivePreviewDataConversionTracing to obtain the
        /// timing reference.
        /// </summary>
        /// <returns>
        /// DateTime: The time as per reference
        /// </returns>
        public static DateTime GetPerfTimingReference()
        {
            return _RefTime;
        }

        /// <summary>
        /// This method is provided in the class ActivePreviewDataConversionTracing to set the
        /// time as per the reference time.
        /// </summary>
        /// <param name="refTime">DateTime: Value for the reference time</param>
        public static void SetPerfTimingReference(DateTime refTime)
        {
            // Moving the reference changes the stamps of all later messages from every caller,
            // since the field is shared across the process.
            _RefTime = refTime;
        }

        /// <summary>
        /// This method is used to format debug messages or errors.
        /// </summary>
        /// <param name="bSwitchOn">bool: To indicate if switch is ON or OFF</param>
        /// <param name="strClass">string: Name of the class from which the method is called</param>
        /// <param name="strMethod">string: Name of the method from which error / debug message is logged.</param>
        /// <param name="msg">string: Error / debug message to be logged to file</param>
        public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
            if (bSwitchOn)
            {
                // Get time elapsed since 1st timing reference.
                TimeSpan t = DateTime.Now - _RefTime;
                // Hours and days are dropped, so the stamp runs from 0 to 3599.999 and then starts
                // again. For example, 1h 2m 3.456s since the reference is stamped "123.456".
                double seconds = Convert.ToDouble((t.Minutes * 60) + t.Seconds, System.Globalization.CultureInfo.InvariantCulture);
                seconds += Convert.ToDouble(t.Milliseconds, System.Globalization.CultureInfo.InvariantCulture) / 1000.0;

                // Create formatted message.
                string formatPattern = @"({0}) [{1}.{2}.{3}] {4}";
                // An example result is "(12.345) [hpqapdcc.MyClass.MyMethod] text". The invariant
                // culture keeps '.' as the decimal mark on every locale.
                string strFormatted = string.Format(formatPattern, seconds.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), _StrAssemblyName, strClass, strMethod, msg);
            }
        }

        /// <summary>
        /// This method is used to log debug messages or errors to the trace stream.
        /// </summary>
        /// <param name="bSwitchOn">bool: To indicate if switch is ON or OFF</param>
        /// <param name="strClass">string: Name of the class from which the method is called</param>
        /// <param name="strMethod">string: Name of the method from which error / debug message is logged.</param>
        /// <param name="msg">string: Error / debug message to be logged to file</param>
        public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
        {
            if (bSwitchOn)
            {
                // Get time elapsed since 1st timing reference.
                TimeSpan t = DateTime.Now - _RefTime;
                // This uses the same arithmetic as DebugMsg, so an elapsed time of one hour or
                // more wraps to a small value.
                double seconds = Convert.ToDouble((t.Minutes * 60) + t.Seconds, System.Globalization.CultureInfo.InvariantCulture);
                seconds += Convert.ToDouble(t.Milliseconds, System.Globalization.CultureInfo.InvariantCulture) / 1000.0;

                // Create formatted message to be written to trace stream.
                string formatPattern = @"({0}) [{1}.{2}.{3}] {4}";
                // The stamp is written with three decimals in the invariant culture, so log lines
                // sort and parse the same on every machine.
                string strFormatted = string.Format(formatPattern, seconds.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), _StrAssemblyName, strClass, strMethod, msg);

                // Write message to the trace stream.
                Trace.WriteLineIf(bSwitchOn, strFormatted);
            }
        }

        /// <summary>
        /// This method is used to ensure writing all pending log messages to trace stream and
        /// close the resource (file) used for logging.
        /// </summary>
        public static void CloseAndFlushOutputBuffers()
        {
            // This closes every listener in the shared Trace collection, not just one owned here.
            // Call it only at shutdown.
            Trace.Close();
        }
    }
}
