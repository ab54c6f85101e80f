using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Subsystem;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
	/// <summary>
	/// Base of the full panels of the print apps: the panel filling an app's work area. It keeps
	/// the sticky printer settings (the file the app's last printer settings are kept in, and the
	/// handler of the program that hosts the app) until the panel hands them to its printer
	/// settings control.
	/// </summary>
	[ComVisible(false)]
	public class FullPanelBaseUserControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		/// <summary>
		/// The printer settings xml file of the app.
		/// </summary>
		protected string _StickyPrinterSettingsXmlFileName = null;

		/// <summary>
		/// The sticky printer settings handler of the host, null for the gallery's own.
		/// </summary>
		protected IStickyPrinterSettingsHandler _StickyPrinterSettingsHandler = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FullPanelBaseUserControl()
		{
		}

		/// <summary>
		/// Sets the sticky printer settings; derived panels pass them on to their printer
		/// settings control.
		/// </summary>
		/// <param name="stickyPrinterSettingsXmlFileName">The printer settings xml file of the app.</param>
		/// <param name="stickyPrinterSettingsHandler">The printer settings handler of the host.</param>
		public virtual void SetStickySettings(string stickyPrinterSettingsXmlFileName,
			IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
		{
			_StickyPrinterSettingsXmlFileName = stickyPrinterSettingsXmlFileName;
			_StickyPrinterSettingsHandler = stickyPrinterSettingsHandler;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
