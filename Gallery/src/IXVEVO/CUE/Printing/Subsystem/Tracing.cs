/*
 * Lazily creates and caches one TraceOptionSwitch for the print core, using the file, display name
 * and description fields on the first GetTrace call; later calls return the same instance. The
 * private constructor prevents instances of the class.
 */
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Summary description for Tracing.
    /// </summary>
    internal class PrintCoreTracing
    {
        private PrintCoreTracing()
        {

        }

        static string   _filename      = "velranor.trcf"; 
        static string   _displayName   = "PrintCorePlugIn";
        static string   _description   = "Print Core PlugIn Components.";
        static TraceOptionSwitch _traceOptionSwitch = null;

        public static TraceOptionSwitch GetTrace()
        {
            if(_traceOptionSwitch == null)
            {
                _traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);
                return  _traceOptionSwitch;
            }
            return _traceOptionSwitch;
        }
    }
}
