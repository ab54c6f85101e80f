using System;

/**
	Description: This is the class designed to handle the DocumentPrint.
**/

namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
	/// <summary>
	/// This class launches the DocumentPrint form.
	/// </summary>
	public class DocumentPrintMgr
	{
		#region Constructor

		/// <summary>
		/// A new form is created for each launch, so nothing is held here between calls.
		/// </summary>
		public DocumentPrintMgr()
		{
			// Init
			_DocumentPrintForm = null;
		} // Constructor

		#endregion

		#region Private Data Members

		private const string CLASSNAME = "DocumentPrintMgr";

		private DocumentPrintForm _DocumentPrintForm = null;

		#endregion

		#region Public Methods

		/// <summary>
		/// This method invokes the DocumentPrint program.
		/// </summary>
		// bug 6161273 - Need IWin32Window interface as a parameter for object owner functionality...
		public void LaunchDocumentPrint(IXVEVO.CUE.Gallery.Asset.AssetList assetList, System.Windows.Forms.IWin32Window parent)
		{
			string traceMsg = String.Empty;

			try
			{
				// Init
				traceMsg = String.Format("{0} entered", "LaunchDocumentPrint");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintMgr.CLASSNAME, "LaunchDocumentPrint", traceMsg);

				// Launch the DocumentPrint program...

				_DocumentPrintForm = new DocumentPrintForm();
				// Blocks until the dialog closes, because ShowDialog ends in a modal display, so
				// Dispose runs only after the user is done.
				_DocumentPrintForm.ShowDialog(assetList, parent);
				// Not reached if ShowDialog throws, but ShowDialog already catches and traces its
				// own exceptions.
				_DocumentPrintForm.Dispose();
			}
			catch (Exception ex)
			{
				traceMsg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintMgr.CLASSNAME, "LaunchDocumentPrint", traceMsg);
			}
			finally
			{
				traceMsg = String.Format("{0} exited", "LaunchDocumentPrint");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintMgr.CLASSNAME, "LaunchDocumentPrint", traceMsg);
			}
		} // LaunchDocumentPrint

		#endregion
	} // class DocumentPrintMgr
} // namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
