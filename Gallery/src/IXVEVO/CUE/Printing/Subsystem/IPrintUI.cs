using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The print dialog as the print services show it: Print or Print Preview, with an optional
	/// printer to select, and the document the user accepted.
	/// </summary>
	[ComVisible(false)]
	public interface IPrintUI
	{
		PrintDocument PrintDocument { get; }

		bool ShowPrintDialog();
		bool ShowPrintDialog(string selectedPrinter);
		bool ShowPrintPreviewDialog();
		bool ShowPrintPreviewDialog(string selectedPrinter);
	}

	/// <summary>
	/// The print dialog with its settings exposed: initial settings, paper size, printer, quality,
	/// media, orientation, duplex, which option groups are shown, and a Preview button.
	/// </summary>
	[ComVisible(false)]
	public interface IPrintUI2
	{
		void Initialize(PrintSettingData psData, bool usePhotoDefaults);

		PrintDocument PrintDocument { get; }
		PaperSize SelectedPaperSize { get; set; }
		PaperSizeWrapperCollection PaperSizes { get; }
		string SelectedPrinterName { get; }
		Win32GDI.DMRES PrintQuality { get; set; }
		Win32GDI.DMMEDIA MediaType { get; set; }
		bool AutoDuplex { get; set; }
		Win32GDI.dmOrient Orientation { get; set; }
		Duplex Duplex { get; set; }
		bool CopyOptionsVisible { get; set; }
		bool OrientationOptionsVisible { get; set; }
		bool PrintQualityOptionsVisible { get; set; }

		event EventHandler PreviewRequested;

		bool ShowPrintDialog(string selectedPrinter, bool showPreview);
		bool ShowPrintDialog(bool showPreview);
	}
}
