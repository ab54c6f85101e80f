#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Windows.Controls.OneVoice;

using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

#endregion

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// The Quick Print full panel user control: the photo size, copies and more options of Quick
	/// Print, the printer settings, and the preview of the pages the photos are laid out on. It
	/// is the host of the QuickPrintDriver, which lays out the pages and prints them. In the print
	/// framework it works on the photos of the framework's tray; in the modal print dialog on the
	/// photos it is given.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class FullPanelUserControl : FullPanelBaseUserControl, IQuickPrintUIHost
	{
		#region Private Constants

		private const string CLASSNAME = "QP FullPanelUserControl";

		/// <summary>
		/// Papers within this many hundredths of an inch of a photo size count as that size.
		/// </summary>
		private const float PAPER_SIZE_TOLERANCE = 5f;

		#endregion

		#region Designer Controls

		private QuickPrintUserControl _QuickPrintUserCtrl;
		private PrinterSettingsBaseControl _PrinterSettingsUserCtrl;
		private IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl _ActivePreviewUserCtrl;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LowImageQualityLabel;
		private CommandButton _CancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Private Data Members

		private QuickPrintDriver _QuickPrintDriver = null;
		/// <summary>
		/// Every photo given to Quick Print.
		/// </summary>
		private QuickPrintData _QuickPrintData = null;
		/// <summary>
		/// The photos laid out in the preview: all of them, or the selected one.
		/// </summary>
		private QuickPrintData _PreviewData = null;
		private IPrintFxTray _IPrintFxTray = null;
		private AssetBase _CurrentlySelectedAsset = null;
		private Resources _Resources = null;
		private PhotoSizes _PhotoSizes = null;
		private int _NextUniqueID = 0;

		private bool _ShowDialogsFlag = true;
		private bool _TrayDatesChanged = false;
		private bool _UI_ReadyFlag = false;
		private bool _PhotoSizesLoaded = false;
		private bool _InitializedEvents = false;
		/// <summary>
		/// Set while the panel itself changes its settings, so the changes do not lay out the
		/// pages again each time.
		/// </summary>
		private bool _UpdatingSettings = false;

		private bool _ModalPrintMode = false;
		private bool _UseSmallPhotoSize = true;
		private bool _UseSmallPaperSize = false;
		private bool _ClosedByPrinting = false;

		#endregion

		#region Events

		public event PrintButtonClickedEventHandler PrintButtonClicked;
		public event EventHandler PrintMediaChanged;

		/// <summary>
		/// Raised when the preview shows a photo other than the tray's current one, so the tray can
		/// select it.
		/// </summary>
		public event TrayItemSelectEventHandler NewItemSelected;

		/// <summary>
		/// Raised by the modal print dialog's Close button and after the dialog printed.
		/// </summary>
		public event EventHandler CancelButtonClicked;

		#endregion

		public FullPanelUserControl()
		{
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "QP FullPanelUserControl Ctor");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "QP FullPanelUserControl Ctor", msg);

				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				_Resources = ResourcesFactory.Resources;
				_QuickPrintData = new QuickPrintData();
				_PreviewData = _QuickPrintData;

				_LowImageQualityLabel.Text = _Resources.StringResourceManager.GetString(Resources.QuickPrintLowImageQuality);

				// The driver lays out the pages in the preview and prints them.
				_QuickPrintDriver = new QuickPrintDriver();
				_QuickPrintDriver.Initialize(this);

				// The printer settings load in the background; the pages are laid out once they
				// are there.
				_PrinterSettingsUserCtrl.UIReady += new EventHandler(_PS_UC_UIReady);
			}
			finally
			{
				msg = string.Format("{0} exited", "QP FullPanelUserControl Ctor");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "QP FullPanelUserControl Ctor", msg);
			}
		}

		#region Public Properties

		public QuickPrintUserControl QuickPrintUserCtrl
		{
			get { return _QuickPrintUserCtrl; }
		}

		public IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl ActivePreviewUserCtrl
		{
			get { return _ActivePreviewUserCtrl; }
		}

		public PrinterSettingsBaseControl PrinterSettingsUserCtrl
		{
			get { return _PrinterSettingsUserCtrl; }
		}

		/// <summary>
		/// Whether the panel shows its message dialogs.
		/// </summary>
		public bool ShowDialogsFlag
		{
			get { return _ShowDialogsFlag; }
			set { _ShowDialogsFlag = value; }
		}

		public Resources ResourceAssembly
		{
			get { return _Resources; }
			set { _Resources = value; }
		}

		/// <summary>
		/// Set when the dates of the tray's photos changed; cleared once the preview shows the new
		/// dates.
		/// </summary>
		public bool TrayDatesChanged
		{
			get { return _TrayDatesChanged; }
			set { _TrayDatesChanged = value; }
		}

		/// <summary>
		/// The photo selected in the tray; the preview shows its page.
		/// </summary>
		public AssetBase CurrentlySelectedAsset
		{
			get { return _CurrentlySelectedAsset; }
			set
			{
				_CurrentlySelectedAsset = value;

				if (!_UI_ReadyFlag || value == null)
				{
					return;
				}

				if (_QuickPrintUserCtrl.ImagesToPrint == ImagesToPrintOption.Single_Selection)
				{
					// Only the selected photo is printed, so the pages are laid out for it.
					UpdateActivePreview();
				}
				else
				{
					int index = _PreviewData.GetIndexOf(value.PathName);
					if (index != -1 && _ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0)
					{
						_QuickPrintDriver.SelectPageWithAsset(_PreviewData.Assets[index]);
					}
				}
			}
		}

		/// <summary>
		/// True when the modal print dialog was closed because it printed.
		/// </summary>
		public bool ClosedByPrinting
		{
			get { return _ClosedByPrinting; }
		}

		#endregion

		#region IQuickPrintUIHost Members

		public void ForceTrayToSelectItem(string imageURL)
		{
			// Nothing is sent when the tray already shows the photo.
			if (_IPrintFxTray != null)
			{
				AssetBase current = _IPrintFxTray.GetCurrentItem();
				if (current != null && QPUtils.AreEqual(current.PathName, imageURL))
				{
					return;
				}
			}

			if (NewItemSelected != null)
			{
				NewItemSelected(this, new TrayItemSelectEventArgs(imageURL));
			}
		}

		public void SetLowImageQualityWarning(bool turnOn)
		{
			_LowImageQualityLabel.Visible = turnOn;
		}

		public ActivePreviewControl ActivePreview
		{
			get { return _ActivePreviewUserCtrl.PreviewCntrl; }
		}

		/// <summary>
		/// The more options settings; changing them here changes no layout.
		/// </summary>
		public MoreOptionsData MoreOptions
		{
			get { return _QuickPrintUserCtrl.MoreOptionsSettings; }
			set
			{
				_QuickPrintUserCtrl.SetMoreOptions(value);
				_PreviewData.MoreOptionsData = value;
			}
		}

		public ImagesToPrintOption ImagesToPrint
		{
			get { return _QuickPrintUserCtrl.ImagesToPrint; }
		}

		/// <summary>
		/// The size of the selected paper in hundredths of an inch, turned for landscape.
		/// </summary>
		public SizeF PaperSize
		{
			get
			{
				System.Drawing.Printing.PaperSize paper = _PrinterSettingsUserCtrl.SelectedPaperSize;
				if (_PrinterSettingsUserCtrl.PrintDocument.DefaultPageSettings.Landscape)
				{
					return new SizeF(paper.Height, paper.Width);
				}
				return new SizeF(paper.Width, paper.Height);
			}
		}

		/// <summary>
		/// The printable area of the selected paper in hundredths of an inch.
		/// </summary>
		public RectangleF PaperBounds
		{
			get { return _PrinterSettingsUserCtrl.SelectedPageBounds; }
		}

		public AssetBase SelectedTrayAsset
		{
			get { return _CurrentlySelectedAsset; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Sets the sticky printer settings and passes them to the printer settings control.
		/// </summary>
		public override void SetStickySettings(string stickyPrinterSettingsXmlFileName,
			IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
		{
			base.SetStickySettings(stickyPrinterSettingsXmlFileName, stickyPrinterSettingsHandler);

			_PrinterSettingsUserCtrl.SetStickySettings(_StickyPrinterSettingsXmlFileName, _StickyPrinterSettingsHandler);
		}

		/// <summary>
		/// Readies the panel for use outside the print framework, where no activation registers
		/// its events.
		/// </summary>
		public void Initialize()
		{
			RegisterEvents();
		}

		/// <summary>
		/// The tray whose selection the preview follows.
		/// </summary>
		public void SetTray(IPrintFxTray tray)
		{
			bool registered = _InitializedEvents;

			if (registered && _IPrintFxTray != null)
			{
				_IPrintFxTray.AssetSelected -= new AssetSelectedEventHandler(Tray_AssetSelected);
			}

			_IPrintFxTray = tray;

			if (registered && _IPrintFxTray != null)
			{
				_IPrintFxTray.AssetSelected += new AssetSelectedEventHandler(Tray_AssetSelected);
			}
		}

		/// <summary>
		/// Takes the photos of the tray (other assets are left out) and lays out their pages.
		/// </summary>
		public void InitializeAssets(AssetList assets)
		{
			QuickPrintData qpData = new QuickPrintData();

			qpData.MoreOptionsData = _QuickPrintUserCtrl.MoreOptionsSettings;
			if (assets != null)
			{
				for (int i = 0; i < assets.Count; i++)
				{
					StillImageAsset stillImage = assets[i] as StillImageAsset;
					if (stillImage != null)
					{
						QuickPrintAsset qpAsset = new QuickPrintAsset(stillImage);
						qpAsset.UniqueIDNumber = ++_NextUniqueID;
						qpData.AddAsset(qpAsset);
					}
				}
			}

			_QuickPrintData = qpData;
			UpdateActivePreview();
		}

		/// <summary>
		/// Takes the photos of the modal print dialog. The photo size is the region's small photo
		/// size (or the full page), on paper of that size when asked for, otherwise on the
		/// printer's paper.
		/// </summary>
		public void InitializeAssets(QuickPrintData qpData, bool useSmallPhotoSize, bool useSmallPaperSize)
		{
			_UseSmallPhotoSize = useSmallPhotoSize;
			_UseSmallPaperSize = useSmallPaperSize;

			_QuickPrintData = qpData;
			_UpdatingSettings = true;
			try
			{
				_QuickPrintUserCtrl.SetMoreOptions(qpData.MoreOptionsData);
			}
			finally
			{
				_UpdatingSettings = false;
			}

			UpdateActivePreview();
		}

		/// <summary>
		/// Takes the photos of the tray again after photos were added or removed.
		/// </summary>
		public void UpdateAssets(AssetList assets)
		{
			UpdateAssets(assets, false);
		}

		/// <summary>
		/// Takes the photos of the tray again; with loseCachedData the enhanced copies of the
		/// photos are made again, e.g. after the files were renamed or edited.
		/// </summary>
		public void UpdateAssets(AssetList assets, bool loseCachedData)
		{
			if (loseCachedData)
			{
				QuickPrintDriver.ClearImageEnhancerCache();
			}

			InitializeAssets(assets);
		}

		/// <summary>
		/// Whether the photo is one of Quick Print's photos.
		/// </summary>
		public bool IsCurrentlyInAssetList(string imageURL)
		{
			return (_QuickPrintData.GetIndexOf(imageURL) != -1);
		}

		/// <summary>
		/// Empties the preview; in the print framework the controls are disabled as well, since
		/// there is nothing left to print.
		/// </summary>
		public void ClearActivePreview(bool isFW)
		{
			ActivePreviewControl preview = _ActivePreviewUserCtrl.PreviewCntrl;

			preview.RemoveAndDisposeAllDesignSurfaces();
			preview.NavigationCurrent = 0;
			preview.NavigationTotal = 0;
			preview.Refresh();
			SetLowImageQualityWarning(false);

			if (isFW)
			{
				EnableUIElements(false);
			}
		}

		public void EnableUIElements(bool enable)
		{
			_QuickPrintUserCtrl.Enabled = enable;
			_PrinterSettingsUserCtrl.Enabled = enable;
			_ActivePreviewUserCtrl.Enabled = enable;
		}

		/// <summary>
		/// The dates of the tray's photos changed: printed dates are drawn again.
		/// </summary>
		public void ItemsChangedDates()
		{
			if (_QuickPrintUserCtrl.MoreOptionsSettings.PrintDate)
			{
				UpdateActivePreviewUIControlForDateChange();
			}
		}

		/// <summary>
		/// Makes each photo of the preview work out its date again and draws the pages again.
		/// </summary>
		public void UpdateActivePreviewUIControlForDateChange()
		{
			try
			{
				DesignSurfaceCollection dsc = _ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;

				for (int i = 0; i < dsc.Count; i++)
				{
					GraphicObjectCollection goc = dsc[i].DrawingObjects;
					for (int j = 0; j < goc.Count; j++)
					{
						PhotoImageGraphic photo = goc[j] as PhotoImageGraphic;
						if (photo != null)
						{
							photo.DateStamp.DateTimeCalculated = false;
						}
					}
				}

				_ActivePreviewUserCtrl.PreviewCntrl.Invalidate(true);
				_TrayDatesChanged = false;
			}
			catch (Exception exc)
			{
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
					"UpdateActivePreviewUIControlForDateChange", exc.Message);
			}
		}

		/// <summary>
		/// Sets the panel up for the modal print dialog: its Close button shows, and the number of
		/// copies and the images-to-print options show as asked.
		/// </summary>
		public void SetModalPrintMode(bool modalPrintMode, bool displayNumberOfCopies, bool displayImagesToPrintOptions)
		{
			_ModalPrintMode = modalPrintMode;
			_CancelButton.Visible = modalPrintMode;
			_QuickPrintUserCtrl.DisplayNumberOfCopies = displayNumberOfCopies;
			_QuickPrintUserCtrl.DisplayImagesToPrintOptions = displayImagesToPrintOptions;
		}

		/// <summary>
		/// Registers the handlers of the panel's controls and of the tray. Repeated calls register
		/// once.
		/// </summary>
		public void RegisterEvents()
		{
			if (_InitializedEvents)
			{
				return;
			}

			_ActivePreviewUserCtrl.ActivePreviewPrint +=
				new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler(_AP_UC_ActivePreviewPrint);

			_QuickPrintUserCtrl.PhotoSizeChanged += new QuickPrintUserControl.PhotoSizeChangedEventHandler(_QP_UC_PhotoSizeChanged);
			_QuickPrintUserCtrl.MoreOptionsSettingsChanged += new QuickPrintUserControl.MoreOptionsSettingsChangedEventHandler(_QP_UC_MoreOptionsSettingsChanged);
			_QuickPrintUserCtrl.ImagesToPrintChanged += new QuickPrintUserControl.ImagesToPrintChangedEventHandler(_QP_UC_ImagesToPrintChanged);

			_PrinterSettingsUserCtrl.PaperSizeChanged += new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
			_PrinterSettingsUserCtrl.PrinterChanged += new PrinterSettingsBaseControl.PrinterChangedEventHandler(_PS_UC_PrinterChanged);
			_PrinterSettingsUserCtrl.OrientationChanged += new PrinterSettingsBaseControl.OrientationChangedEventHandler(_PS_UC_OrientationChanged);

			if (_IPrintFxTray != null)
			{
				_IPrintFxTray.AssetSelected += new AssetSelectedEventHandler(Tray_AssetSelected);
			}

			_InitializedEvents = true;
		}

		/// <summary>
		/// Removes the handlers RegisterEvents registered.
		/// </summary>
		public void UnRegisterEvents()
		{
			_ActivePreviewUserCtrl.ActivePreviewPrint -=
				new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler(_AP_UC_ActivePreviewPrint);

			_QuickPrintUserCtrl.PhotoSizeChanged -= new QuickPrintUserControl.PhotoSizeChangedEventHandler(_QP_UC_PhotoSizeChanged);
			_QuickPrintUserCtrl.MoreOptionsSettingsChanged -= new QuickPrintUserControl.MoreOptionsSettingsChangedEventHandler(_QP_UC_MoreOptionsSettingsChanged);
			_QuickPrintUserCtrl.ImagesToPrintChanged -= new QuickPrintUserControl.ImagesToPrintChangedEventHandler(_QP_UC_ImagesToPrintChanged);

			_PrinterSettingsUserCtrl.PaperSizeChanged -= new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
			_PrinterSettingsUserCtrl.PrinterChanged -= new PrinterSettingsBaseControl.PrinterChangedEventHandler(_PS_UC_PrinterChanged);
			_PrinterSettingsUserCtrl.OrientationChanged -= new PrinterSettingsBaseControl.OrientationChangedEventHandler(_PS_UC_OrientationChanged);

			if (_IPrintFxTray != null)
			{
				_IPrintFxTray.AssetSelected -= new AssetSelectedEventHandler(Tray_AssetSelected);
			}

			_InitializedEvents = false;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Lays out the pages of the photos to print at the chosen photo size on the chosen paper.
		/// Nothing is laid out before the printer settings and photo sizes are there.
		/// </summary>
		private void UpdateActivePreview()
		{
			string msg = string.Empty;

			if (!_UI_ReadyFlag || _UpdatingSettings || _QuickPrintUserCtrl.PhotoSize == null)
			{
				return;
			}

			try
			{
				msg = string.Format("{0} entered", "UpdateActivePreview");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdateActivePreview", msg);

				QuickPrintData previewData = _QuickPrintData;
				if (_QuickPrintUserCtrl.ImagesToPrint == ImagesToPrintOption.Single_Selection)
				{
					previewData = new QuickPrintData();
					int index = (_CurrentlySelectedAsset == null) ? -1 : _QuickPrintData.GetIndexOf(_CurrentlySelectedAsset.PathName);
					if (index != -1)
					{
						previewData.AddAsset(_QuickPrintData.Assets[index]);
					}
				}
				_PreviewData = previewData;

				if (previewData.Assets.Count == 0)
				{
					ClearActivePreview(!_ModalPrintMode);
					return;
				}

				WorldSize photoSize = _QuickPrintUserCtrl.PhotoSize.WorldSize;
				for (int i = 0; i < previewData.Assets.Count; i++)
				{
					previewData.Assets[i].PhotoSize = photoSize;
				}
				previewData.MoreOptionsData = _QuickPrintUserCtrl.MoreOptionsSettings;
				previewData.PrintDocument = _PrinterSettingsUserCtrl.PrintDocument;

				_QuickPrintDriver.UpdateAssets(previewData);

				_ActivePreviewUserCtrl.PaperSizeValueText = _PrinterSettingsUserCtrl.SelectedPaperSize.PaperName;
				EnableUIElements(true);
			}
			catch (Exception exc)
			{
				msg = string.Format(" *** Exception : Unable to Update Active Preview!\n{0}", exc.Message);
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "UpdateActivePreview", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "UpdateActivePreview");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdateActivePreview", msg);
			}
		}

		/// <summary>
		/// Fills the photo size list with the sizes of the region and chooses the size to start
		/// with: the region's small photo size, or the full page when the modal dialog asks for
		/// large photos.
		/// </summary>
		private void PopulatePhotoSizes()
		{
			ContextManager contextManager = new ContextManager();
			_PhotoSizes = new PhotoSizes();
			_PhotoSizes.ReadPhotoSizeFile(contextManager.GetPath(MacroStrings.SharedDataDir));
			contextManager.Dispose();

			SizeCollection sizes = _PhotoSizes.GetPhotoSizes();
			PhotoSizeWrapper[] wrappers = new PhotoSizeWrapper[sizes.Count];
			for (int i = 0; i < sizes.Count; i++)
			{
				wrappers[i] = new PhotoSizeWrapper(sizes[i]);
			}
			_QuickPrintUserCtrl.PopulatePhotoSizeCombo(wrappers);

			PhotoSizeEnum wanted = _PhotoSizes.GetDefaultSmallPhotoSize();
			if (_ModalPrintMode && !_UseSmallPhotoSize)
			{
				for (int i = 0; i < sizes.Count; i++)
				{
					if (sizes[i].PhotoEnumVal == PhotoSizeEnum.FullPage && sizes[i].Width > 0 && sizes[i].Height > 0)
					{
						wanted = PhotoSizeEnum.FullPage;
					}
				}
			}

			for (int i = 0; i < wrappers.Length; i++)
			{
				if (wrappers[i].WorldSize.PhotoEnumVal == wanted)
				{
					_QuickPrintUserCtrl.SetPhotoSize(wrappers[i]);
					break;
				}
			}

			_PhotoSizesLoaded = true;
		}

		/// <summary>
		/// Chooses a paper of the photo size, e.g. 4x6 inch paper for 4x6 photos, when the printer
		/// has one.
		/// </summary>
		private void SelectSmallPaper()
		{
			if (_QuickPrintUserCtrl.PhotoSize == null)
			{
				return;
			}

			SizeF photo = QPUtils.ConvertToHundrethsInch(_QuickPrintUserCtrl.PhotoSize.WorldSize);
			PaperSizeWrapperCollection papers = _PrinterSettingsUserCtrl.PaperSizes;

			for (int i = 0; i < papers.Count; i++)
			{
				System.Drawing.Printing.PaperSize paper = papers[i].PaperSize;
				if ((Math.Abs(paper.Width - photo.Width) <= PAPER_SIZE_TOLERANCE && Math.Abs(paper.Height - photo.Height) <= PAPER_SIZE_TOLERANCE) ||
					(Math.Abs(paper.Width - photo.Height) <= PAPER_SIZE_TOLERANCE && Math.Abs(paper.Height - photo.Width) <= PAPER_SIZE_TOLERANCE))
				{
					_PrinterSettingsUserCtrl.SelectedPaperSize = paper;
					break;
				}
			}
		}

		/// <summary>
		/// Checks that a usable printer is selected; tells the user when there is none.
		/// </summary>
		private bool IsValidPrinterInstalled()
		{
			if (_PrinterSettingsUserCtrl.ValidPrinterSelected)
			{
				return true;
			}

			QuickPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "IsValidPrinterInstalled",
				"At Least One Valid Installed Printer NOT Found!");

			if (_ShowDialogsFlag)
			{
				MessageDialog.Show(
					_Resources.StringResourceManager.GetString(Resources.KeyNoPrinter, Thread.CurrentThread.CurrentCulture),
					_Resources.StringResourceManager.GetString(Resources.QuickPrint, Thread.CurrentThread.CurrentCulture));
			}
			return false;
		}

		private void UpdateLaunchCounters()
		{
			PrintComponentCounter.ComponentLaunched(PrintComponentID.QUICK_PRINT);
		}

		/// <summary>
		/// Counts the photos and pages printed: each photo at the photo size, each page on the
		/// paper, times the copies.
		/// </summary>
		private void UpdatePrintCounters()
		{
			int copies = _QuickPrintUserCtrl.NumberOfCopies;

			CountImageSizeData[] imageSizes = new CountImageSizeData[] {
				new CountImageSizeData(_PreviewData.Assets.Count, _QuickPrintUserCtrl.PhotoSize.WorldSize.PhotoEnumVal) };
			PrintComponentCounter.ImagesPrinted(new ImagesPrintedData(PrintComponentID.QUICK_PRINT, copies, imageSizes));

			PrintComponentCounter.MediaPrinted(new MediaPrintedData(PrintComponentID.QUICK_PRINT, copies,
				_ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count, _PrinterSettingsUserCtrl.SelectedPaperSize));
		}

		private void OnPrintMediaChanged()
		{
			if (PrintMediaChanged != null)
			{
				PrintMediaChanged(this, EventArgs.Empty);
			}
		}

		private void OnCancelButtonClicked()
		{
			if (CancelButtonClicked != null)
			{
				CancelButtonClicked(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The printer settings are loaded: the photo sizes are filled in and the pages laid out.
		/// </summary>
		private void _PS_UC_UIReady(object sender, EventArgs e)
		{
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "_PS_UC_UIReady");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_PS_UC_UIReady", msg);

				if (!_UI_ReadyFlag)
				{
					UpdateLaunchCounters();
				}
				_UI_ReadyFlag = true;

				if (!IsValidPrinterInstalled())
				{
					EnableUIElements(false);
					return;
				}

				_UpdatingSettings = true;
				try
				{
					if (!_PhotoSizesLoaded)
					{
						PopulatePhotoSizes();
					}
					if (_ModalPrintMode && _UseSmallPaperSize)
					{
						SelectSmallPaper();
					}
				}
				finally
				{
					_UpdatingSettings = false;
				}

				UpdateActivePreview();
			}
			catch (Exception exc)
			{
				msg = string.Format(" *** Exception : Unable to initialize after the printer settings are ready!\n{0}", exc.Message);
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "_PS_UC_UIReady", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "_PS_UC_UIReady");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_PS_UC_UIReady", msg);
			}
		}

		private void _PS_UC_PaperSizeChanged(object sender, PaperSizeChangedEventArgs e)
		{
			OnPrintMediaChanged();
			UpdateActivePreview();
		}

		private void _PS_UC_PrinterChanged(object sender, PrinterChangedEventArgs e)
		{
			OnPrintMediaChanged();
			UpdateActivePreview();
		}

		private void _PS_UC_OrientationChanged(object sender, OrientationChangedEventArgs e)
		{
			OnPrintMediaChanged();
			UpdateActivePreview();
		}

		private void _QP_UC_PhotoSizeChanged(object sender, PhotoSizeChangedEventArgs e)
		{
			UpdateActivePreview();
		}

		private void _QP_UC_MoreOptionsSettingsChanged(object sender, MoreOptionsSettingsChangedEventArgs e)
		{
			UpdateActivePreview();
		}

		private void _QP_UC_ImagesToPrintChanged(object sender, ImagesToPrintChangedEventArgs e)
		{
			UpdateActivePreview();
		}

		private void Tray_AssetSelected(object sender, AssetSelectedEventArgs args)
		{
			CurrentlySelectedAsset = args.AssetSelected;
		}

		/// <summary>
		/// The Print button of the preview: the pages are printed on the chosen printer as many
		/// times as the copies asked for. The modal dialog closes after printing.
		/// </summary>
		private void _AP_UC_ActivePreviewPrint(object sender, ActivePreviewPrintEventArgs e)
		{
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "_AP_UC_ActivePreviewPrint");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_AP_UC_ActivePreviewPrint", msg);

				if (!IsValidPrinterInstalled())
				{
					EnableUIElements(false);
					return;
				}

				if (_ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count < 1)
				{
					return;
				}

				PrintDocument printDocument = _PrinterSettingsUserCtrl.PrintDocument;
				_PreviewData.PrintDocument = printDocument;

				if (PrintButtonClicked != null)
				{
					PrintButtonClicked(this, new PrintButtonClickedEventArgs(printDocument, _QuickPrintUserCtrl.NumberOfCopies));
				}

				UpdatePrintCounters();

				if (_ModalPrintMode)
				{
					_ClosedByPrinting = true;
					OnCancelButtonClicked();
				}
			}
			catch (IOException ex)
			{
				string title = string.Format(
					_Resources.StringResourceManager.GetString(Resources._HPImageZoneWDash),
					_Resources.StringResourceManager.GetString(Resources.QuickPrint));
				MessageDialog.Show(ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception exc)
			{
				msg = string.Format(" *** Exception : Unable to Print!\n{0}", exc.Message);
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "_AP_UC_ActivePreviewPrint", msg);
			}
			finally
			{
				msg = string.Format("{0} exited", "_AP_UC_ActivePreviewPrint");
				QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_AP_UC_ActivePreviewPrint", msg);
			}
		}

		private void _CancelButton_Click(object sender, EventArgs e)
		{
			_ClosedByPrinting = false;
			OnCancelButtonClicked();
		}

		#endregion

		#region Protected Member Overrides

		/// <summary>
		/// Releases all resources used by the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullPanelUserControl));
			this._QuickPrintUserCtrl = new IXVEVO.CUE.Printing.Apps.QuickPrint.QuickPrintUserControl();
			this._PrinterSettingsUserCtrl = new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl();
			this._ActivePreviewUserCtrl = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl();
			this._LowImageQualityLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this.SuspendLayout();
			// 
			// _QuickPrintUserCtrl
			// 
			this._QuickPrintUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_QuickPrintUserCtrl.Font")));
			this._QuickPrintUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_QuickPrintUserCtrl.Location")));
			this._QuickPrintUserCtrl.Name = "_QuickPrintUserCtrl";
			this._QuickPrintUserCtrl.ResourceAssembly = null;
			this._QuickPrintUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_QuickPrintUserCtrl.Size")));
			this._QuickPrintUserCtrl.TabIndex = 0;
			this._QuickPrintUserCtrl.UserControlID = null;
			// 
			// _PrinterSettingsUserCtrl
			// 
			this._PrinterSettingsUserCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this._PrinterSettingsUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterSettingsUserCtrl.Font")));
			this._PrinterSettingsUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterSettingsUserCtrl.Location")));
			this._PrinterSettingsUserCtrl.Name = "_PrinterSettingsUserCtrl";
			this._PrinterSettingsUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterSettingsUserCtrl.Size")));
			this._PrinterSettingsUserCtrl.TabIndex = 1;
			// 
			// _ActivePreviewUserCtrl
			// 
			this._ActivePreviewUserCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._ActivePreviewUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_ActivePreviewUserCtrl.Font")));
			this._ActivePreviewUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_ActivePreviewUserCtrl.Location")));
			this._ActivePreviewUserCtrl.Name = "_ActivePreviewUserCtrl";
			this._ActivePreviewUserCtrl.PageLayoutDoc = null;
			this._ActivePreviewUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_ActivePreviewUserCtrl.Size")));
			this._ActivePreviewUserCtrl.StrUserControlID = "ActivePreviewUserControl";
			this._ActivePreviewUserCtrl.TabIndex = 2;
			// 
			// _LowImageQualityLabel
			// 
			this._LowImageQualityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._LowImageQualityLabel.Font = ((System.Drawing.Font)(resources.GetObject("_LowImageQualityLabel.Font")));
			this._LowImageQualityLabel.ForeColor = System.Drawing.Color.Red;
			this._LowImageQualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LowImageQualityLabel.Location")));
			this._LowImageQualityLabel.Name = "_LowImageQualityLabel";
			this._LowImageQualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LowImageQualityLabel.Size")));
			this._LowImageQualityLabel.TabIndex = 3;
			this._LowImageQualityLabel.Visible = false;
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._CancelButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 4;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Visible = false;
			this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
			// 
			// FullPanelUserControl
			// 
			this.Controls.Add(this._QuickPrintUserCtrl);
			this.Controls.Add(this._PrinterSettingsUserCtrl);
			this.Controls.Add(this._ActivePreviewUserCtrl);
			this.Controls.Add(this._LowImageQualityLabel);
			this.Controls.Add(this._CancelButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FullPanelUserControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}

		#endregion
	}
}
