/*
 * Exposes one reusable PrintDialog through the IPrintUI and IPrintUI2 interfaces. Every Show
 * method goes through the private ShowDialog, which sets the dialog type and preview flag, can
 * preselect a printer, and runs the form modally, returning false only on Cancel. IPrintUI2
 * properties read and write the dialog directly, so settings made before a show appear in it and
 * persist across shows. Preview clicks travel from the dialog's PreviewClicked event through this
 * class to PreviewRequested subscribers. A separate static holder creates the print dialog's trace
 * switch on demand.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.Dialogs;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.EventHelper;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Wrapper interface over the PrintDialog class to provide a COM interface.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PrintUI : IPrintUI, IPrintUI2
	{
		/// <summary>
		/// Replaced by the dialog's document only after a show that is not cancelled; until then
		/// IPrintUI.PrintDocument returns this fresh instance.
		/// </summary>
		PrintDocument _PrintDocument = new PrintDocument();
		/// <summary>
		/// Created once with this object and reused, so printer, paper and option choices carry
		/// over between shows.
		/// </summary>
		IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialog _PrintDialog = new IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialog();

		/// <summary>
		/// Holds PreviewRequested subscribers; whether it is null decides if this object is
		/// attached to the dialog's PreviewClicked.
		/// </summary>
		private EventHandler _PreviewRequestedDelegate = null;

		public PrintUI()
		{
		}

		/// <summary>
		/// Common utility function called by all public methods declared below to show the Print dialog
		/// </summary>
		/// <param name="selectedPrinter">Name of the printer that should be shown selected</param>
		/// <param name="dialogType">Print or Print Preview</param>
		/// <param name="showPreview">True to show the preview button on print dialog</param>
		/// <returns>True of the user clicked on Print / Print Preview; False if canceled</returns>
		private bool ShowDialog(String selectedPrinter, PrintDialogType dialogType, bool showPreview)
		{
			// DialogType must be set before PreviewVisible, which throws when asked to show the
			// button in Preview mode; every preview caller in this class passes false.
			_PrintDialog.DialogType = dialogType;
			_PrintDialog.PreviewVisible = showPreview;

			_PrintDialog.StartPosition = FormStartPosition.CenterParent;
			if(selectedPrinter != null)
			{
				_PrintDialog.SetSelectedPrinter(selectedPrinter);
			}

            // Sets the floating-point control word through the runtime wrapper, with every bit
            // set, just before the modal form starts.
            IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.SetFPUExceptionControlWord(~0x0u);

			DialogResult dlgResult = _PrintDialog.ShowDialog();
			// Only Cancel counts as a refusal; any other result, including OK from the Print
			// button, is reported as success.
			if(dlgResult == DialogResult.Cancel)
			{
				return false;
			}
			// User selected Print. Copy the document to make it publicly accessible via IPrintUI.PrintDocument
			this._PrintDocument = _PrintDialog.PrintDocument;

			return true;
		}

		/// <summary>
		/// Fire an event chain for the Preview Requested event
		/// </summary>
		/// <param name="e">Event arguments for this event instance</param>
		protected virtual void OnPreviewRequested(EventArgs e)
		{
			EventsHelper.RaiseEvent(this._PreviewRequestedDelegate, this, e);
		}

	#region IPrintUI Members
		/// <summary>
		/// Returns the document from the last accepted show, unlike IPrintUI2.PrintDocument, which
		/// reads the dialog's current document even after a cancel.
		/// </summary>
		PrintDocument IPrintUI.PrintDocument
		{
			get
			{
				return this._PrintDocument;
			}
		}

		bool IPrintUI.ShowPrintDialog()
		{
			return ShowDialog(null, PrintDialogType.Print, false);
		}

		bool IPrintUI.ShowPrintDialog(string selectedPrinter)
		{
			return ShowDialog(selectedPrinter, PrintDialogType.Print, false);
		}

		bool IPrintUI.ShowPrintPreviewDialog()
		{
			return ShowDialog(null, PrintDialogType.Preview, false);
		}

		bool IPrintUI.ShowPrintPreviewDialog(string selectedPrinter)
		{
			return ShowDialog(selectedPrinter, PrintDialogType.Preview, false);
		}
	#endregion

	#region IPrintUI2 Members
		void IPrintUI2.Initialize(PrintSettingData psData, bool usePhotoDefaults)
		{
			_PrintDialog.Initialize(psData, usePhotoDefaults);
		}

		PrintDocument IPrintUI2.PrintDocument
		{
			get
			{
				return this._PrintDialog.PrintDocument;
			}
		}
		
		PaperSize IPrintUI2.SelectedPaperSize
		{
			get
			{
				return this._PrintDialog.SelectedPaperSize;
			}
			set
			{
				this._PrintDialog.SelectedPaperSize = value;
			}
		}
		
		PaperSizeWrapperCollection IPrintUI2.PaperSizes
		{
			get
			{
				return this._PrintDialog.PaperSizes;
			}
		}
		
		string IPrintUI2.SelectedPrinterName
		{
			get
			{
				return this._PrintDialog.SelectedPrinterName;
			}
		}

		IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMRES IPrintUI2.PrintQuality
		{
			get
			{
				return _PrintDialog.PrintQuality;
			}
			set
			{
				_PrintDialog.PrintQuality = value;
			}
		}
		
		IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA IPrintUI2.MediaType
		{
			get
			{
				return _PrintDialog.MediaType;
			}
			set
			{
				_PrintDialog.MediaType = value;
			}
		}
		
		bool IPrintUI2.AutoDuplex
		{
			get
			{
				return _PrintDialog.AutoDuplex;
			}
			set
			{
				_PrintDialog.AutoDuplex = value;
			}
		}

		IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.dmOrient IPrintUI2.Orientation
		{
			get
			{
				return _PrintDialog.Orientation;
			}
			set
			{
				_PrintDialog.Orientation = value;
			}
		}
		
		System.Drawing.Printing.Duplex IPrintUI2.Duplex
		{
			get
			{
				return _PrintDialog.Duplex;
			}
			set
			{
				_PrintDialog.Duplex = value;
			}
		}
		
		bool IPrintUI2.CopyOptionsVisible
		{
			get
			{
				return this._PrintDialog.CopyOptionsVisible;
			}
			set
			{
				this._PrintDialog.CopyOptionsVisible = value;
			}
		}
		
		bool IPrintUI2.OrientationOptionsVisible
		{
			get
			{
				return this._PrintDialog.OrientationOptionsVisible;
			}
			set
			{
				this._PrintDialog.OrientationOptionsVisible = value;
			}
		}
		
		bool IPrintUI2.PrintQualityOptionsVisible
		{
			get
			{
				return this._PrintDialog.PrintQualityOptionsVisible;
			}
			set
			{
				this._PrintDialog.PrintQualityOptionsVisible = value;
			}
		}
		
		event EventHandler IPrintUI2.PreviewRequested
		{
			add
			{
				// The dialog event is hooked only when the first subscriber arrives, so the dialog
				// holds at most one handler from this object however many subscribers join.
				if (_PreviewRequestedDelegate == null)
				{
					_PrintDialog.PreviewClicked += new EventHandler(_PrintDialog_PreviewClicked);
				}
				_PreviewRequestedDelegate += value;
			}
			
			remove
			{
				// After the last subscriber leaves, the dialog handler is detached; a new delegate
				// instance removes it because delegates compare equal by target and method.
				_PreviewRequestedDelegate -= value;

				if(this._PreviewRequestedDelegate == null)
				{
					_PrintDialog.PreviewClicked -= new EventHandler(_PrintDialog_PreviewClicked);
				}
			}
		}

		bool IPrintUI2.ShowPrintDialog(string selectedPrinter, bool showPreview)
		{
			return ShowDialog(selectedPrinter, PrintDialogType.Print, showPreview);
		}

		bool IPrintUI2.ShowPrintDialog(bool showPreview)
		{
			return ShowDialog(null, PrintDialogType.Print, showPreview);
		}
	#endregion

	#region Events
		private void _PrintDialog_PreviewClicked(object sender, EventArgs e)
		{
			OnPreviewRequested(e);
		}
	#endregion
	}

    /// <summary>
    /// Static-only holder: the private constructor prevents instances, and the switch is built on
    /// the first read of TraceSwitch and reused after that.
    /// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PrintDialogTracing
    {
        private PrintDialogTracing()
        {
        }

        private static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch _TraceSwitch = null;
        public static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch TraceSwitch
        {
            get
            {
                if (_TraceSwitch == null)
                {
                    _TraceSwitch = new IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch("belbevik.trcf", "PrintDialog", "Print Dialog");
                }
                return _TraceSwitch;
            }
        }
    }
}
