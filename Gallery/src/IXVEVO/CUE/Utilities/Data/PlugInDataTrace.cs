using System;
using System.Globalization;
using System.Diagnostics;

using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Utilities.Data {
	/// <summary>
	/// Plug-In Data Trace Interface Class.
	/// </summary>
	/// <remarks>
	/// >> For component default developer tracing.
	/// </remarks>
	public class PlugInDataTrace {

		#region Constructors

		/// <summary>
		/// Plug-In Data Trace Default Constructor.
		/// </summary>
		public PlugInDataTrace() {
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Write Out Trace Message to Trace Listener.
		/// </summary>
		/// <param name="strClass">Class that Outputs Trace Message.</param>
		/// <param name="strMethod">Method that Outputs Trace Message.</param>
		/// <param name="msg">Trace Message.</param>
		public void WriteTraceMsg(string strClass, string strMethod, string msg) {
			// Instance wrapper over the static TraceMsg, so callers holding an object can trace
			// without naming the class.
			TraceMsg(strClass, strMethod, msg);
		}

		/// <summary>
		/// Write Out Trace Message.
		/// </summary>
		/// <param name="strClass">Class that Outputs Trace Message.</param>
		/// <param name="strMethod">Method that Outputs Trace Message.</param>
		/// <param name="msg">Trace Message.</param>
		public static void TraceMsg(string strClass, string strMethod, string msg) {
			// Same format as PlugInData.TraceMsg, but written in every build, not only when DEBUG
			// is defined. Output still depends on the switch's Info flag.
			string strFullMsg = null;

			// Build Message to Trace.
			strFullMsg = string.Format(CultureInfo.InvariantCulture, 
				"{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);

			// Write Trace to the Component Trace Listener.
			Trace.WriteLineIf(Tracing.GetTrace().Info, strFullMsg);
		}
		#endregion
	}

	// Class Tracing.
	internal class Tracing {

		#region Private Members

		/// <summary>
		/// Settings file, display name and description handed to the component's TraceOptionSwitch.
		/// </summary>
		private static string _filename = "hpqpidc.trcf";
		private static string _displayName = "PlugInData";
		private static string _description = "Plug-In Data Component.";
		private static TraceOptionSwitch _traceOptionSwitch = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Tracing Component Trace Constructor.
		/// </summary>
		private Tracing() {
		}

		#endregion

		#region Trace Handling Static Methods

		/// <summary>
		/// Get Component Trace Option Switch.
		/// </summary>
		public static TraceOptionSwitch GetTrace() {
			if (_traceOptionSwitch == null) {
				// Created on first use and then reused, so every trace check in the component
				// reads the same switch. The check and assignment are not locked, so two threads
				// arriving together may each build one.
				_traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);
				return _traceOptionSwitch;
			}
			return _traceOptionSwitch;
		}
		#endregion
	}
}
