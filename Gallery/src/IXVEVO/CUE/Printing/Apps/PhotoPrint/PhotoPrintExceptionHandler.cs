/*
 * Turns exceptions raised through the unhandled-exception and thread-exception events into a trace
 * entry and a message dialog. Both event handlers log the inner exception's message when there is
 * one, then pass the exception to OnGenericException, which picks the dialog text by exception
 * type.
 */
using System;
using System.Diagnostics;
using System.Threading;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>Summary description for PhotoPrintExceptionHandler.</summary>
	internal class PhotoPrintExceptionHandler
	{
		public void OnUnhandledException(object sender, UnhandledExceptionEventArgs exArgs)
		{
			// ExceptionObject is typed object, so it is cast to Exception before use.
			Exception ex = (Exception)exArgs.ExceptionObject;
			if (ex.InnerException != null)
				Trace.WriteLine(ex.InnerException.Message, "InnerException Message");
			OnGenericException(ex);
		}


		public void OnThreadException(object sender, ThreadExceptionEventArgs exArgs)
		{
			Exception ex = exArgs.Exception;
			if (ex.InnerException != null)
				Trace.WriteLine(ex.InnerException.Message, "InnerException Message");
			OnGenericException(ex);
		}


		public void OnGenericException(Exception e)
		{
			Resources resources = ResourcesFactory.Resources;

			// A ReadXmlFileException gets its own dialog and returns early, so it is never traced
			// as an unknown exception.
			if (e is ReadXmlFileException)
			{
				Trace.WriteLine("\n   *** Reading Xml Exception: {0}\n", e.Message);

				String title =   resources.StringResourceManager.GetString("CustomPrint");
				String message = resources.StringResourceManager.GetString("NoImagesAnywhere");
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title);
				return;
			}

			// StackTrace can be null, so it becomes an empty string; a 500-character trace is then
			// cut to its first 200.
			String stackTrace = e.StackTrace ?? String.Empty;
			if (stackTrace.Length > 200)
				stackTrace = stackTrace.Substring(0, 200);
			Trace.WriteLine("\n   *** Unknown Exception: " + e.Message + stackTrace + "...");

			// Every other exception shows the generic failure string under the same title.
			String titleS =   resources.StringResourceManager.GetString("CustomPrint");
			String messageS = resources.StringResourceManager.GetString("SoftwareFailure");
			IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(messageS, titleS);
		}
	}
}
