using System;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Apps.QuickPrint;
using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Apps.ModalPrint
{
	/// <summary>
	/// Wraps PrintAppDialog for printing files outside the gallery. Set the Initial* properties
	/// first, then call SetModalPrintAsset or SetModalPrintMultipleAssets, then call ShowUI.
	/// </summary>
	public class ModalDialogPrint
	{
		Crop _Crop = Crop.None;
		PaperSize _PaperSize = PaperSize.None;
		PhotoSize _PhotoSize = PhotoSize.None;

		PhotoSizeEnum _WorldPhotoSize = PhotoSizeEnum.PhotoSizeNone;
		PrintAppDialog _UIForm = null;

		public ModalDialogPrint ()
		{

		}

		public Crop InitialCropSetting
		{
			get{ return _Crop; }
			set{ _Crop = value; }
		}

		public PaperSize InitialPaperSize
		{
			get{ return _PaperSize; }
			set{ _PaperSize = value; }
		}

		public PhotoSize InitialPhotoSize
		{
			get{ return _PhotoSize; }
			set{ _PhotoSize = value; }
		}

		public PhotoSizeEnum WorldPhotoSizeValue
		{
			get{ return _WorldPhotoSize; }
			set{ _WorldPhotoSize = value; }
		}

		/// <summary>
		/// Sets the stickyPrinterSettingsXmlFileName and stickyPrinterSettings handler that are used to set/unset sticky printer settings.
		/// Typically sticky printer setting are set in the local application framework, but since the modal print dialog's 'framework' is the
		/// modal app, some additional setup is required to make sticky settings work. Value for stickyPrinterSettingsXmlFileName can be obtained
		/// by calling the apps overloaded Initialize call that contains the args stickyPrintXml and stickyPrintHandler.
		/// </summary>
		/// <param name="stickyPrinterSettingsXmlFileName">The printer settings .XML used by the app that is calling the modal application.</param>
		/// <param name="stickyPrinterSettingsHandler">A class deriving from IStickyPrinterSettingsHandler that is the printer settings handler for the app that is calling the modal application.</param>
		/// <remarks>
		/// The caller is responsible for deriving a class from IStickyPrinterSettingsHandler that is tailored for the System the printer settings handler is being passed from.
		/// </remarks>
		public void SetStickySettings(string stickyPrinterSettingsXmlFileName, IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
		{
			// _UIForm is created only by the Set*Asset methods, so this must be called after one
			// of them.
			if (_UIForm.FullPanelUserCtrl != null)
			{
				_UIForm.FullPanelUserCtrl.SetStickySettings(stickyPrinterSettingsXmlFileName, stickyPrinterSettingsHandler);
			}
		}

		/// <summary>
		/// Use this method to set a single asset for the modal print dialog to use. This method should be called prior to showUI(), in order to
		/// have the print dialog work properly.
		/// This call is not required if SetModalPrintMultipleAssets() is called, as that call clears what ever is intialized so far, and re-initializes with the asset(s) passed.
		/// </summary>
		/// <param name="fullPath">The full path to the image that will be used for the highest-res print.</param>
		/// <remarks>Throws a FileNotFoundException if the image specified in the args does not exist.</remarks>
		public void SetModalPrintAsset(string fullPath)
		{
			QuickPrintData qPrintData = new QuickPrintData();
			QuickPrintAsset qPrintAsset = new QuickPrintAsset();
			MoreOptionsData moreOptData = new MoreOptionsData();
			// A new form is built on every call, replacing any assets set earlier.
			_UIForm = new PrintAppDialog();

			moreOptData.Canceled = false; //not used by modal dialog
			moreOptData.AutoAdjust = false; //not used by modal dialog
			moreOptData.PrintDate = false; //not used by modal dialog
			// Any crop value other than CropToFit, including None, maps to StrechToFit.
			moreOptData.CropSetting = (this.InitialCropSetting == Crop.CropToFit) ? CropEnum.CropToFit : CropEnum.StrechToFit;

			if (System.IO.File.Exists(fullPath))
			{
				qPrintAsset.OriginalImageURL = fullPath; 
				// A single asset always gets id 1.
				qPrintAsset.UniqueIDNumber = 1;
			}
			else
			{
				throw new System.IO.FileNotFoundException(fullPath + " not found on call to SetModalPrintAsset");
			}

			qPrintData.AddAsset(qPrintAsset);
			qPrintData.MoreOptionsData = moreOptData;

			// True only for the default small size. Any other value, including None, gives false.
			bool smallPhotos = (this.InitialPhotoSize == PhotoSize.DefaultSmallPhotoSize);
			bool smallPaper = (this.InitialPaperSize == PaperSize.DefaultSmallPaperSize);

			// The last argument is false here and true for the multiple-asset path.
			_UIForm.Initialize(qPrintData, smallPhotos, smallPaper, false);
		}

		/// <summary>
		/// Use this method to set multiple assets for the modal print dialog to use. This method should be called prior to showUI(), in order to
		/// have the print dialog work properly.
		/// </summary>
		/// <param name="assets">An array of fileName's that will be used for the prints.</param>
		/// <remarks>Images specified in the args that do not exist are skipped.</remarks>
		public void SetModalPrintMultipleAssets(string[] assets)
		{
			QuickPrintData qPrintData = new QuickPrintData();
			MoreOptionsData moreOptData = new MoreOptionsData();
			_UIForm = new PrintAppDialog();

			moreOptData.Canceled = false; //not used by modal dialog
			moreOptData.AutoAdjust = false; //not used by modal dialog
			moreOptData.PrintDate = false; //not used by modal dialog
			moreOptData.CropSetting = (this.InitialCropSetting == Crop.CropToFit) ? CropEnum.CropToFit : CropEnum.StrechToFit;


			// Missing files are skipped, and the ids are the array index, so they can have gaps.
			// For example, if only files 0 and 2 exist, the ids are 0 and 2. If no file exists,
			// the dialog gets no assets, and a null array throws.
			for (int k = 0; k < assets.Length; k++)
			{
				if (System.IO.File.Exists(assets[k]))
				{
					QuickPrintAsset qPrintAsset = new QuickPrintAsset();
					qPrintAsset.OriginalImageURL = assets[k]; 
					qPrintAsset.UniqueIDNumber = k;
					qPrintData.AddAsset(qPrintAsset);
				}
			}

			qPrintData.MoreOptionsData = moreOptData;

			bool photoSmall = (this.InitialPhotoSize == PhotoSize.DefaultSmallPhotoSize);
			bool paperSmall = (this.InitialPaperSize == PaperSize.DefaultSmallPaperSize);

			_UIForm.Initialize(qPrintData, photoSmall , paperSmall, true);

		}

		/// <summary>
		/// Method call to launch the Native Print UI
		/// </summary>
		/// <returns>Returns true if a user completed a print and pressed the close button</returns>
		public bool ShowUI()
		{
			if (_UIForm != null)
			{
				_UIForm.ShowDialog();
			}
			else
			{
				throw new ApplicationException("Show UI was called while the internal form was null, the client app needs to reset asset values on this form");
			}
			
			
			// Read before Dispose, so the form's property is read while it is still alive.
			bool retVal = _UIForm.ClosedByPrinting;
			
			if (_UIForm != null)
			{
				_UIForm.Dispose();
			}

			try
			{
				// Clearing the shared enhancer cache is best effort. A failure there does not
				// change the returned result.
				QuickPrintDriver._ImageEnhancer.ClearCache();
			}
			catch{}
	
			return retVal;
		}
	}
}
