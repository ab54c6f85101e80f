using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Keeps the tracing options of the print tab and of the print apps it hosts.
	/// </summary>
	internal sealed class Tracing
	{
		private Tracing()
		{
		} // This is a utility class and does not instantiate.

		private static string _filename = "printtab.trcf";
		private static string _displayName = "Print Tab";
		private static string _description = "Print tab and print apps";

		private static TraceOptionSwitch _traceOptionSwitch = null;

		/// <summary>
		/// This method returns the trace switches configuration...
		/// </summary>
		public static TraceOptionSwitch GetTrace()
		{
			if (_traceOptionSwitch == null)
			{
				//  Create new instance and configure trace switches...
				_traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);

				// registry file configuration overrides default values...
				_traceOptionSwitch.LoadTraceListeners();
			}

			return _traceOptionSwitch;
		} // GetTrace
	} // Tracing
}
