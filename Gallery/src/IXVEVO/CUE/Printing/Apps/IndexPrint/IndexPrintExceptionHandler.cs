using System;
using System.Text;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.Subsystem.PrintResources;

// sdk
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	/// <summary>
	/// Handles application and thread exceptions for Index Print.
	/// </summary>
	internal class IndexPrintExceptionHandler
	{
		#region Events
		// Application Level Exceptions
		public void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			Exception err = (Exception)args.ExceptionObject;
			// StackTrace can be null for an exception that was never thrown, so it falls back to
			// empty; the substring below then takes Math.Min(200, 0) = 0 characters instead of
			// failing.
			string stack = err.StackTrace ?? string.Empty;

			// Write the information to the trace system.
			// Print the message in the Output window.
			System.Diagnostics.Trace.WriteLine("_______________________ERROR________________________________");
			// Only the first 200 characters of the stack trace are logged; a 1,000-character trace
			// keeps characters 0 to 199 and gets "..." appended.
			System.Diagnostics.Trace.WriteLine("Unhandled Exception:" + err.Message + stack.Substring(0, Math.Min(200, stack.Length)) + "...");

			if (err.InnerException != null)
			{
				System.Diagnostics.Trace.WriteLine(err.InnerException.Message, "InnerException Message");
			}

			System.Diagnostics.Trace.WriteLine("____________________________________________________________");

			// The dialog and cleanup run only when the runtime is terminating; a non-terminating
			// exception is traced and nothing more.
			if (args.IsTerminating)
			{
				try
				{
					// If the resource lookup or the dialog throws, the plain message box shows the
					// raw exception message instead.
					MessageDialog.Show(_MyResources.GetString("SoftwareFailure"));
				}
				catch
				{
					// one voice not found so eat it and show a messagebox
					MessageBox.Show(err.Message);
				}
				finally
				{
					// Runs whether or not either dialog succeeds, so temporary files are removed
					// before the process ends.
					IdxUtil.CleanFilesOnExit();
				}
			}	
		}

		/// <summary>
		/// Unlike the unhandled case, every thread exception shows a dialog and cleans up files,
		/// since there is no terminating flag to check.
		/// </summary>
		public void OnThreadException(object sender, ThreadExceptionEventArgs t)
		{
			Exception err = t.Exception;
			string stack = err.StackTrace ?? string.Empty;

			// Write the information to the trace system.
			// Print the message in the Output window.
			System.Diagnostics.Trace.WriteLine("_______________________ERROR________________________________");
			System.Diagnostics.Trace.WriteLine("Thread Exception:" + err.Message + stack.Substring(0, Math.Min(200, stack.Length)) + "...");

			if (err.InnerException != null)
			{
				System.Diagnostics.Trace.WriteLine(err.InnerException.Message, "InnerException Message");
			}

			System.Diagnostics.Trace.WriteLine("____________________________________________________________");

			try
			{
				MessageDialog.Show(_MyResources.GetString("SoftwareFailure"));
			}
			catch
			{
				// one voice not found so eat it and show a messagebox
				MessageBox.Show(t.Exception.Message);
			}
			finally
			{
				IdxUtil.CleanFilesOnExit();
			}
		}
		#endregion

		/// <summary>
		/// Resolved once per handler instance when it is constructed.
		/// </summary>
		ResourceManager _MyResources = ResourcesFactory.Resources.StringResourceManager;
	}
}
