using System.Resources;


namespace IXVEVO.CUE.ConfigSettings
{
    using IXVEVO.CUE.Utilities.Diagnostics;

    /// <summary>
    /// Tracing class enables trace logging.
    /// </summary>
    ///
    /// <remarks>
    /// Uses a shared method call to get trace switch object.
    /// Uses corresponding methods provided by .NET for trace logging
    /// with the appropriate trace switch object.
    /// This trace switch object will get referenced from all the methods
    /// in the classes.
    /// </remarks>
    internal class Tracing
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Has been marked private since all methods are shared methods.
        /// Hence a user should never really create an instance of this 
        /// class.
        /// </para>
        /// </remarks>
        private Tracing()
        {
        }
        #endregion /////////////////////////////////////////////////



        #region Public Methods


        /// <summary>
        /// The Trace Option Switch Get method.
        /// </summary>
        /// <remarks>
        /// This method returns the switch object.
        /// </remarks>
        /// <returns>
        /// The Trace Option Switch object.
        /// </returns>
        public static TraceOptionSwitch GetTrace()
        {
            // The switch is created on first use and shared afterwards. The check is not locked,
            // so two threads racing on first use can each create a switch.
            if (_traceOptionSwitch == null)
            {
                _traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);
                return _traceOptionSwitch;
            }
            else
            {
                return _traceOptionSwitch;
            }
        }
        #endregion /////////////////////////////////////////////////


        #region Private constants
        private static string _filename = "hpqcsc.trcf";
        private static string _displayName = "ConfigSettings";
        private static string _description = "ConfigSettings Base Class.";
        #endregion ////////////////////////////////////////////


        #region Private Members
        private static TraceOptionSwitch _traceOptionSwitch = null;
        #endregion ////////////////////////////////////////////

    }
}
