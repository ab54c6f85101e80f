using System;
using System.Resources;
using System.Diagnostics;

namespace IXVEVO.CUE.ConfigSettings
{
/// <summary>
/// class ConfigSettingsTrace provides a set of methods that write
/// timed trace messages through the .Net diagnostics trace listeners.
/// A trace switch value is passed in to turn each message on or off.
/// </summary>
public sealed class ConfigSettingsTrace
{
        #region Private Member Declarations

        private const string _StrAssemblyName = "drasabex";

        #endregion ////////////////////////////////////////////

    /// <summary>
    /// The class constructor.
    /// </summary>
    ///
    /// <remarks>
    /// ConfigSettingsTrace() made private to ensure no other
    /// instance of this class is available.
    /// </remarks>
    private ConfigSettingsTrace()
    {
    }

    /// <summary>
    /// The GetPerfTimingReference() method.
    /// </summary>
    ///
    /// <returns>
    /// The performance timing(DateTime) reference.
    /// </returns>
    ///
    /// <remarks>
    /// This method is the corresponding Get method for _RefTime private
    /// class member. 
    /// </remarks>
    ///
    /// <seealso>
    /// SetPerfTimingReference() method.
    /// </seealso>
    public static DateTime GetPerfTimingReference()
    {
        return _RefTime;
    }

    /// <summary>
    /// The SetPerfTimingReference() method.
    /// </summary>
    ///
    ///<param name="refTime">the DateTime for the perf counter.</param>
    ///
    /// <remarks>
    /// this method is the corresponding Set method for _RefTime private
    /// class member. 
    /// </remarks>
    ///
    /// <seealso>
    /// GetPerfTimingReference() method.
    /// </seealso>
    public static void SetPerfTimingReference(DateTime refTime)
    {
        _RefTime = refTime;
    }

    /// <summary>
    /// The DebugMsg() method.
    /// </summary>
    ///
    ///<param name="bSwitchOn">bool value indicates whether the switch is ON.</param>
    ///<param name="strClass">the name of the class (which owns the method).</param>
    ///<param name="strMethod">the name of the method.</param>
    ///<param name="msg">the message string.</param>
    ///
    /// <remarks>
    /// this method formats the passed-in string msg (and other identifying
    /// information) but does not write it anywhere.
    /// </remarks>
    ///
    /// <seealso>
    /// TraceMsg() method.
    /// </seealso>
    public static void DebugMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
    {
        if (bSwitchOn)
        {
            TimeSpan ts = DateTime.Now - _RefTime;
            // Hours and days in the span are dropped, so the elapsed time wraps every hour. For
            // example, 1 h 2 min 3.456 s prints as 123.456.
            double interval = Convert.ToDouble(ts.Minutes * 60 + ts.Seconds) + Convert.ToDouble(ts.Milliseconds) / 1000;

            // The message is built and then discarded, so DebugMsg has no visible output.
            string strMessage;
            strMessage = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                       "({0}) [{1}.{2}.{3}] {4}",
                                       interval.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture),
                                       _StrAssemblyName,
                                       strClass,
                                       strMethod,
                                       msg);
        }
    }

    /// <summary>
    /// The TraceMsg() method.
    /// </summary>
    ///
    ///<param name="bSwitchOn">bool value indicates whether the switch is ON.</param>
    ///<param name="strClass">the name of the class (which owns the method).</param>
    ///<param name="strMethod">the name of the method.</param>
    ///<param name="msg">the message string.</param>
    ///
    /// <remarks>
    /// this method writes the passed-in string msg (and other identifying information)
    /// to the trace stream.
    /// </remarks>
    ///
    /// <seealso>
    /// DebugMsg() method.
    /// </seealso>
    public static void TraceMsg(bool bSwitchOn, string strClass, string strMethod, string msg)
    {
        if (bSwitchOn)
        {
            TimeSpan ts = DateTime.Now - _RefTime;
            double interval = Convert.ToDouble(ts.Minutes * 60 + ts.Seconds) + Convert.ToDouble(ts.Milliseconds) / 1000;

            string strMessage;
            strMessage = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                       "({0}) [{1}.{2}.{3}] {4}",
                                       interval.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture),
                                       _StrAssemblyName,
                                       strClass,
                                       strMethod,
                                       msg);
            // The outer if already tests the switch, so this condition always holds. The text goes
            // to every listener registered with System.Diagnostics.Trace.
            System.Diagnostics.Trace.WriteLineIf(bSwitchOn, strMessage);
        }
    }

    /// <summary>
    /// The CloseAndFlushOutputBuffers() method.
    /// </summary>
    ///
    /// <remarks>
    /// this method flushes and closes the trace listeners.
    /// </remarks>
    public static void CloseAndFlushOutputBuffers()
    {
        // Trace.Close flushes and closes every listener. Later trace writes may go to closed
        // listeners.
        System.Diagnostics.Trace.Close();
    }

    /// <summary>
    /// Performance timing reference
    /// from when application started.
    /// </summary>
    ///
    /// <remarks>
    /// this static member variable is set when apps or services
    /// initially startup, so that an overall
    /// timing reference can be maintained.
    /// Used for perf purposes only.
    /// </remarks>
    static private DateTime _RefTime = DateTime.Now;
}
}
