using System.Diagnostics;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Logging and error reporting helps that have to do with this assembly.
	/// </summary>
	public sealed class ActivePreviewTracing
	{
		private ActivePreviewTracing()
		{}

		private static TraceOptionSwitch _TraceSwitch = null;
		/// <summary>
		/// Tracing and debugging configuration switch.
		/// </summary>
		public static TraceOptionSwitch TraceSwitch
		{
			get
			{
				if(_TraceSwitch != null)
					return _TraceSwitch;

				// Created lazily on first access and cached; the first read is not locked.
				_TraceSwitch = new TraceOptionSwitch(
					"torlatix.trcf",
					"ActivePreview",
					"ActivePreview Control"
					);

				return _TraceSwitch;
			}
		}
	}
}
