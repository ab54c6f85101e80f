namespace IXVEVO.CUE.Utilities.InteropServices.FliteRecorder 
{
	/// <summary>
	/// Each member is one more than the one before. Unknown = 0, Desktop = 1, Portable = 2, and
	/// HighestIndex = 3, which is one past the last real entry and therefore a count or upper
	/// bound.
	/// </summary>
	public enum BRILEREX_ComputerTypeEnum : int {
		// Undefined
		BRILEREX_ComputerTypeUnknown = 0,
		// DesktopBased
		BRILEREX_ComputerTypeDesktop = BRILEREX_ComputerTypeUnknown + 1,	
		// PortableBased
		BRILEREX_ComputerTypePortable = BRILEREX_ComputerTypeDesktop + 1,	
		// HighestIndex
		BRILEREX_ComputerTypeHighestIndex = BRILEREX_ComputerTypePortable + 1	
	};

	/// <summary>
	/// Values run consecutively from Undefined = 0. ConnectionType is 1 and ComputerType is 25,
	/// which makes HighestIndex 26. Each value is defined from its predecessor, so inserting or
	/// removing a member shifts every later value. New entries belong just before HighestIndex so
	/// existing numbers stay the same.
	/// </summary>
	public enum ObmeLia_SAEnum : int {
		// Undefined
		ObmeLia_SAUndefined = 0,				
		//	ConnectionType
		ObmeLia_SAConnectionType = ObmeLia_SAUndefined + 1,	
		//	JetDirectModel
		ObmeLia_SAJetDirectModel = ObmeLia_SAConnectionType + 1,	
		//	NetworkOS
		ObmeLia_SANetworkOS = ObmeLia_SAJetDirectModel + 1,	
		//	WinOSVersion
		ObmeLia_SAWinOSVersion = ObmeLia_SANetworkOS + 1,	
		//	ServicePackVersion
		ObmeLia_SAServicePackVersion = ObmeLia_SAWinOSVersion + 1,	
		//	CPUClassSpeed
		ObmeLia_SACPUClassSpeed = ObmeLia_SAServicePackVersion + 1,			
		//	RAMInstalled
		ObmeLia_SARAMInstalled = ObmeLia_SACPUClassSpeed + 1,		
		//	NetworkCardInstalled
		ObmeLia_SANetworkCardInstalled = ObmeLia_SARAMInstalled + 1,		
		//	AvailableIO
		ObmeLia_SAAvailableIO = ObmeLia_SANetworkCardInstalled + 1,	
		//	ScreenResolution
		ObmeLia_SAScreenResolution = ObmeLia_SAAvailableIO + 1,
		//	AttachedUSBDevices
		ObmeLia_SAAttachedUSBDevices = ObmeLia_SAScreenResolution + 1,	
		//	ScanPreviewEnabled
		ObmeLia_SAScanPreviewEnabled = ObmeLia_SAAttachedUSBDevices + 1,	
		//	DeviceID
		ObmeLia_SADeviceID = ObmeLia_SAScanPreviewEnabled + 1,	
		//	InstallDate
		ObmeLia_SAInstallDate = ObmeLia_SADeviceID + 1,	
		//	OSLanguage
		ObmeLia_SAOSLanguage = ObmeLia_SAInstallDate + 1,
		//	HPSoftwareVersion
		ObmeLia_SAHPSoftwareVersion = ObmeLia_SAOSLanguage + 1,	
		//	PCNetworkConnected
		ObmeLia_SAPCNetworkConnected = ObmeLia_SAHPSoftwareVersion + 1,				
		//	PrintSharingEnabled
		ObmeLia_SAPrintSharingEnabled = ObmeLia_SAPCNetworkConnected + 1,
		//	PCBroadbandConnection
		ObmeLia_SAPCBroadbandConnection = ObmeLia_SAPrintSharingEnabled + 1,
		//	ContextID
		ObmeLia_SAContextID = ObmeLia_SAPCBroadbandConnection + 1,
		//	SerialNumber
		ObmeLia_SASerialNumber = ObmeLia_SAContextID + 1,		
		//	ModelName
		ObmeLia_SAModelName = ObmeLia_SASerialNumber + 1,		
		//	IOConnectionType
		ObmeLia_SAIOConnectionType = ObmeLia_SAModelName + 1,		
		//	FirmwareVersion
		ObmeLia_SAFWVersion = ObmeLia_SAIOConnectionType + 1,		
		//  ComputerType
		ObmeLia_SAComputerType = ObmeLia_SAFWVersion + 1,		
		//	HighestIndex
		ObmeLia_SAHighestIndex = ObmeLia_SAComputerType + 1			
	};

	/// <summary>
	/// Counter identifiers chained by +1 from Undefined = 0, so PCDvrPrtPgsMono is 1. Inserting a
	/// member anywhere except just before HighestIndex renumbers every counter after it. Several
	/// inline comments describe the same print size as their neighbours, so go by the member names.
	/// HighestIndex is always one past the final counter.
	/// </summary>
	public enum ObmeLia_SWCEnum : int {
		//	Undefined
		ObmeLia_SWCUndefined = 0,					
		//	PCDriverPrintPagesMono
		ObmeLia_SWCPCDvrPrtPgsMono = ObmeLia_SWCUndefined + 1,	
		//	PCDriverPrintPagesColor
		ObmeLia_SWCPCDvrPrtPgsColor = ObmeLia_SWCPCDvrPrtPgsMono + 1,		
		//	PCDriverPrintJobs
		ObmeLia_SWCPCDvrPrtJobs = ObmeLia_SWCPCDvrPrtPgsColor + 1,	
		//	PagesBanner
		ObmeLia_SWCPgsBanner = ObmeLia_SWCPCDvrPrtJobs + 1,
		//	NumberUSBDevices
		ObmeLia_SWCNumUSBDevices = ObmeLia_SWCPgsBanner + 1,
		//	DirectScanButtonLaunches
		ObmeLia_SWCDirScanBtnLaunches = ObmeLia_SWCNumUSBDevices + 1,
		//	DirectCopyButtonLaunches
		ObmeLia_SWCDirCopyBtnLaunches = ObmeLia_SWCDirScanBtnLaunches + 1,
		//	DirectFaxButtonLaunches
		ObmeLia_SWCDirFaxBtnLaunches = ObmeLia_SWCDirCopyBtnLaunches + 1,
		//	DirectEMailButtonLauches
		ObmeLia_SWCDirEMailBtnLaunches = ObmeLia_SWCDirFaxBtnLaunches + 1,
		//	DirectCustomButtonLauches
		ObmeLia_SWCDirCustomBtnLaunches = ObmeLia_SWCDirEMailBtnLaunches + 1,
		//	DirectHelpButtonLaunches
		ObmeLia_SWCDirHelpLaunches = ObmeLia_SWCDirCustomBtnLaunches + 1,
		//	DirectSettingsButtonLaunches
		ObmeLia_SWCDirSettingsLaunches = ObmeLia_SWCDirHelpLaunches + 1,
		//	DirSecondaryIconLaunch
		ObmeLia_SWCDirSecIconLaunches = ObmeLia_SWCDirSettingsLaunches + 1,
		//	DirMarketingButtonLaunch
		ObmeLia_SWCDirMktBtnLaunches = ObmeLia_SWCDirSecIconLaunches + 1,
		//	TWAINScanLaunches
		ObmeLia_SWCTWAINScanLaunches = ObmeLia_SWCDirMktBtnLaunches + 1,
		//	PhotoScans
		ObmeLia_SWCPhotoScans = ObmeLia_SWCTWAINScanLaunches + 1,
		//	TextAsImageScans
		ObmeLia_SWCTextAsImageScans = ObmeLia_SWCPhotoScans + 1,
		//	TextOCRScans
		ObmeLia_SWCTextOCRScans = ObmeLia_SWCTextAsImageScans + 1,
		//	MixedScans
		ObmeLia_SWCMixedScans = ObmeLia_SWCTextOCRScans + 1,
		//	DeviceScanDestinations
		ObmeLia_SWCDevScanDests = ObmeLia_SWCMixedScans + 1,
		//	Rescans
		ObmeLia_SWCRescans = ObmeLia_SWCDevScanDests + 1,
		//	ImageEnhancementLaunches
		ObmeLia_SWCImageEnhLaunches = ObmeLia_SWCRescans + 1,
		//	ScanSettingsLaunches
		ObmeLia_SWCScanSettingsLaunches = ObmeLia_SWCImageEnhLaunches + 1,
		//	ImageEditorLaunches
		ObmeLia_SWCImageEditorLaunches = ObmeLia_SWCScanSettingsLaunches + 1,
		//	DirectOnlineHelpLaunches
		ObmeLia_SWCOnlineHelpLaunches = ObmeLia_SWCImageEditorLaunches + 1,
		//	DirectProductTourLaunches
		ObmeLia_SWCProductTourLaunches = ObmeLia_SWCOnlineHelpLaunches + 1,
		//	ScanCoachAccesses
		ObmeLia_SWCScanCoachAccesses = ObmeLia_SWCProductTourLaunches + 1,
		//	ErrorAndTroubleshootingHelpLaunches
		ObmeLia_SWCErrTrblShootHelp = ObmeLia_SWCScanCoachAccesses + 1,
		//	PCCreativePrinting
		ObmeLia_SWCPCCreativePrinting = ObmeLia_SWCErrTrblShootHelp + 1,
		//	PCAlbumPrinting
		ObmeLia_SWCPCAlbumPrinting = ObmeLia_SWCPCCreativePrinting + 1,
		//	PCEmail
		ObmeLia_SWCPCEMail = ObmeLia_SWCPCAlbumPrinting + 1,
		//	PCFax
		ObmeLia_SWCPCFax = ObmeLia_SWCPCEMail + 1,
		//	PCSendTo
		ObmeLia_SWCPCSendTo = ObmeLia_SWCPCFax + 1,
		//	PCPhotoEditor
		ObmeLia_SWCPCPhotoEditor = ObmeLia_SWCPCSendTo + 1,
		//	PCShareToWeb
		ObmeLia_SWCPCShareToWeb = ObmeLia_SWCPCPhotoEditor + 1,
		//	DirPhotoCenterLaunches
		ObmeLia_SWCDirPhotoCenterLaunches = ObmeLia_SWCPCShareToWeb + 1,
		//	DirScanPhotoLaunches
		ObmeLia_SWCDirScanPhotoLaunches = ObmeLia_SWCDirPhotoCenterLaunches + 1,
		//	DirScanTextLaunches
		ObmeLia_SWCDirScanTextLaunches = ObmeLia_SWCDirScanPhotoLaunches + 1,
		//	DirWebLaunches
		ObmeLia_SWCDirWebLaunches = ObmeLia_SWCDirScanTextLaunches + 1,
		//	EditableTextScans
		ObmeLia_SWCEditableTextScans = ObmeLia_SWCDirWebLaunches + 1,
		//	EditableTextGraphics
		ObmeLia_SWCEditableTextGraphics = ObmeLia_SWCEditableTextScans + 1,
		//	DuplexScans
		ObmeLia_SWCDuplexScans = ObmeLia_SWCEditableTextGraphics + 1,
		//	AtenaShokuninLaunches
		ObmeLia_SWCAtenaShokuninLaunches = ObmeLia_SWCDuplexScans + 1,
		//	DirectStatusButtonLaunches
		ObmeLia_SWCDirStatusBtnLaunches = ObmeLia_SWCAtenaShokuninLaunches + 1,
		//	QuickPrintLaunches
		ObmeLia_SWCQuickPrintLaunches = ObmeLia_SWCDirStatusBtnLaunches + 1,
		//	MagicDiskLaunches
		ObmeLia_SWCMagicDiskLaunches = ObmeLia_SWCQuickPrintLaunches + 1,
		//	PCScanLaunches
		ObmeLia_SWCPCScanLaunches = ObmeLia_SWCMagicDiskLaunches + 1,
		//	RotateLaunches
		ObmeLia_SWCRotateLaunches = ObmeLia_SWCPCScanLaunches + 1,
		//	ResizeLaunches
		ObmeLia_SWCResizeLaunches = ObmeLia_SWCRotateLaunches + 1,
		//	BrightnessLaunches
		ObmeLia_SWCBrightnessLaunches = ObmeLia_SWCResizeLaunches + 1,
		//	SharpenLaunches
		ObmeLia_SWCSharpenLaunches = ObmeLia_SWCBrightnessLaunches + 1,
		//	ColorAdjustmentLaunches
		ObmeLia_SWCColorAdjLaunches = ObmeLia_SWCSharpenLaunches + 1,
		//	RedEyeLaunches
		ObmeLia_SWCRedEyeLaunches = ObmeLia_SWCColorAdjLaunches + 1,
		//	AddTitleLaunches
		ObmeLia_SWCAddTitleLaunches = ObmeLia_SWCRedEyeLaunches + 1,
		//	NoteLaunches
		ObmeLia_SWCNoteLaunches = ObmeLia_SWCAddTitleLaunches + 1,
		//	TextLaunches
		ObmeLia_SWCTextLaunches = ObmeLia_SWCNoteLaunches + 1,
		//	HighlighterLaunches
		ObmeLia_SWCHighlighterLaunches = ObmeLia_SWCTextLaunches + 1,
		//	LinerLaunches
		ObmeLia_SWCLineLaunches = ObmeLia_SWCHighlighterLaunches + 1,
		//	RectLaunches
		ObmeLia_SWCRectLaunches = ObmeLia_SWCLineLaunches + 1,
		//	BitmapLaunches
		ObmeLia_SWCBitmapLaunchs = ObmeLia_SWCRectLaunches + 1,
		//	CustomSelection
		ObmeLia_SWCActual_CustomSelection = ObmeLia_SWCBitmapLaunchs + 1,
		//	FitToPageSelection
		ObmeLia_SWCFitToPageSelection = ObmeLia_SWCActual_CustomSelection + 1,
		//	PosterSelection
		ObmeLia_SWCPoster = ObmeLia_SWCFitToPageSelection + 1,
		//	T_2_5x3_25inPhoto
		ObmeLia_SWC2_5x3_25inPhotoPrint = ObmeLia_SWCPoster + 1,
		//	T_3x4inPhoto
		ObmeLia_SWC3x4inPhotoPrint = ObmeLia_SWC2_5x3_25inPhotoPrint + 1,
		//	T_3_5x5inPhoto
		ObmeLia_SWC3_5x5inPhotoPrint = ObmeLia_SWC3x4inPhotoPrint + 1,
		//	T_4x6inPhoto
		ObmeLia_SWC4x6inPhotoPrint = ObmeLia_SWC3_5x5inPhotoPrint + 1,
		//	T_5x7inPhoto
		ObmeLia_SWC5x7inPhotoPrint = ObmeLia_SWC4x6inPhotoPrint + 1,
		//	T_6x8inPhoto
		ObmeLia_SWC6x8inPhotoPrint = ObmeLia_SWC5x7inPhotoPrint + 1,
		//	T_8x10inPhoto
		ObmeLia_SWC8x10inPhotoPrint = ObmeLia_SWC6x8inPhotoPrint + 1,
		//	T_6x8cmPhoto
		ObmeLia_SWC6x8cmPhotoPrint = ObmeLia_SWC8x10inPhotoPrint + 1,
		//	T_7x10cmPhoto
		ObmeLia_SWC7x10cmPhotoPrint = ObmeLia_SWC6x8cmPhotoPrint + 1,
		//	T_9x13cmPhoto
		ObmeLia_SWC9x13cmPhotoPrint = ObmeLia_SWC7x10cmPhotoPrint + 1,
		//	T_8x12cmPhoto
		ObmeLia_SWC8x12cmPhotoPrint = ObmeLia_SWC9x13cmPhotoPrint + 1,
		//	T_10x15cmPhoto
		ObmeLia_SWC10x15cmPhotoPrint = ObmeLia_SWC8x12cmPhotoPrint + 1,
		//	T_13x18cmPhoto
		ObmeLia_SWC13x18cmPhotoPrint = ObmeLia_SWC10x15cmPhotoPrint + 1,
		//	T_15x21cmPhoto
		ObmeLia_SWC15x21cmPhotoPrint = ObmeLia_SWC13x18cmPhotoPrint + 1,
		//	T_18x24cmPhoto
		ObmeLia_SWC18x24cmPhotoPrint = ObmeLia_SWC15x21cmPhotoPrint + 1,
		//	T_20x25cmPhoto
		ObmeLia_SWC20x25cmPhotoPrint = ObmeLia_SWC18x24cmPhotoPrint + 1,
		//	T_HagakiPhoto
		ObmeLia_SWCHagakiPhotoPrint = ObmeLia_SWC20x25cmPhotoPrint + 1,
		//	PhotoPrintPages
		ObmeLia_SWCPhotoPrintPages = ObmeLia_SWCHagakiPhotoPrint + 1,
		//	PhotoPrintLaunches
		ObmeLia_SWCPhotoPrintLaunches = ObmeLia_SWCPhotoPrintPages + 1,
		//	HPInstantShareLaunches
		ObmeLia_SWCHPInstantShareLaunches = ObmeLia_SWCPhotoPrintLaunches + 1,
		//	CopyPhotoButtonSelection
		ObmeLia_SWCCopyPhotoButtonSelection = ObmeLia_SWCHPInstantShareLaunches + 1,
		//	CopyTextButtonSelection
		ObmeLia_SWCCopyTextButtonSelection = ObmeLia_SWCCopyPhotoButtonSelection + 1,
		//	CopyMixedButtonSelection
		ObmeLia_SWCCopyMixedButtonSelection = ObmeLia_SWCCopyTextButtonSelection + 1,
		//	CopyBestQualitySelection
		ObmeLia_SWCCopyBestQualitySelection = ObmeLia_SWCCopyMixedButtonSelection + 1,
		//	CopyNormalQualitySelection
		ObmeLia_SWCCopyNormalQualitySelection = ObmeLia_SWCCopyBestQualitySelection + 1,
		//	CopyFastQualitySelection
		ObmeLia_SWCCopyFastQualitySelection = ObmeLia_SWCCopyNormalQualitySelection + 1,
		//	DirectUploadLaunches
		ObmeLia_SWCDirUploadLaunches = ObmeLia_SWCCopyFastQualitySelection + 1,
		//	DirectShoppingLaunches
		ObmeLia_SWCDirShoppingLaunches = ObmeLia_SWCDirUploadLaunches + 1,
		//	DirectUpdateLaunches
		ObmeLia_SWCDirUpdateLaunches = ObmeLia_SWCDirShoppingLaunches + 1,
		//	DirectSupportLaunches
		ObmeLia_SWCDirSupportLaunches = ObmeLia_SWCDirUpdateLaunches + 1,
		//	DirectCreativeLaunches
		ObmeLia_SWCDirCreativeLaunches = ObmeLia_SWCDirSupportLaunches + 1,
		//	PhotoIndexPrintLaunches
		ObmeLia_SWCPhotoIndexPrintLaunches = ObmeLia_SWCDirCreativeLaunches + 1,
		//	PhotoVideoPrintLaunches
		ObmeLia_SWCPhotoVideoPrintLaunches = ObmeLia_SWCPhotoIndexPrintLaunches + 1,
		//	DirectMemoryStickHelpLaunches
		ObmeLia_SWCMIHelpLaunches = ObmeLia_SWCPhotoVideoPrintLaunches + 1,
		//	DirectMemoryStickScanLaunches
		ObmeLia_SWCMIScanLaunches = ObmeLia_SWCMIHelpLaunches + 1,
		//	DirectMemoryStickUnloadLaunches
		ObmeLia_SWCMIUnloadLaunches = ObmeLia_SWCMIScanLaunches + 1,
		//	ImageEditorCrop
		ObmeLia_SWCIECrop = ObmeLia_SWCMIUnloadLaunches + 1,
		// Copy Lighten/Darken
		ObmeLia_SWCCopyLightenDarken = ObmeLia_SWCIECrop + 1,
		// Copy Reduce/Enlarge
		ObmeLia_SWCCopyReduceEnlarge = ObmeLia_SWCCopyLightenDarken + 1,
		// Copy Help Button
		ObmeLia_SWCCopyHelpLaunches = ObmeLia_SWCCopyReduceEnlarge + 1,
		// Image Editor Flip
		ObmeLia_SWCIEFlipLaunches = ObmeLia_SWCCopyHelpLaunches + 1,
		// Save as PC Video
		ObmeLia_SWCIEPCVideoEditor = ObmeLia_SWCIEFlipLaunches + 1,
		// Editor Video Trim
		ObmeLia_SWCIEVideoTrimLaunches = ObmeLia_SWCIEPCVideoEditor + 1,
		// Editor Video Rotate
		ObmeLia_SWCIEVideoRotateLaunches = ObmeLia_SWCIEVideoTrimLaunches + 1,
		// Editor Video Print
		ObmeLia_SWCIEPrintLaunches = ObmeLia_SWCIEVideoRotateLaunches + 1,
		// Editor SpecialEffects
		ObmeLia_SWCIESpecialFXLaunches = ObmeLia_SWCIEPrintLaunches + 1,
		// Editor VideoSaveFrame
		ObmeLia_SWCIEVideoSaveFrame = ObmeLia_SWCIESpecialFXLaunches + 1,
		// IZE(Gallery) Launched
		ObmeLia_SWCDirIZELaunches = ObmeLia_SWCIEVideoSaveFrame + 1,
		// How Do I button
		ObmeLia_SWCDirHowDoILaunches = ObmeLia_SWCDirIZELaunches + 1,
		// IXVEVO Online button
		ObmeLia_SWCDirHPOnlineLaunches = ObmeLia_SWCDirHowDoILaunches + 1,
		// Document Viewer button
		ObmeLia_SWCDirDocViewerLaunches = ObmeLia_SWCDirHPOnlineLaunches + 1,
		// Tips Window button
		ObmeLia_SWCDirTipsWindowLaunches = ObmeLia_SWCDirDocViewerLaunches + 1,
		// OnScreen Guide button
		ObmeLia_SWCDirOnScreenGuideLaunches = ObmeLia_SWCDirTipsWindowLaunches + 1,
		// OnScreen Help button
		ObmeLia_SWCDirOnScreenHelpLaunches = ObmeLia_SWCDirOnScreenGuideLaunches + 1,
		// QP Number of Pages Printed
		ObmeLia_SWCQPNumberPagesPrinted = ObmeLia_SWCDirOnScreenHelpLaunches + 1,
		// QP Number of 4x6 Pages Printed
		ObmeLia_SWCQPNumber4x6Printed = ObmeLia_SWCQPNumberPagesPrinted + 1,
		// QP Number of 5x7 Pages Printed
		ObmeLia_SWCQPNumber5x7Printed = ObmeLia_SWCQPNumber4x6Printed + 1,
		// QP Number of 8x10 Pages Printed
		ObmeLia_SWCQPNumber8x10Printed = ObmeLia_SWCQPNumber5x7Printed + 1,
		// QP Number of 3x5 Pages Printed
		ObmeLia_SWCQPNumber3x5Printed = ObmeLia_SWCQPNumber8x10Printed + 1,
		// Index Print Number of Pages Printed
		ObmeLia_SWCIPNumberPageesPrinted = ObmeLia_SWCQPNumber3x5Printed + 1,
		// PP Number of Pages Printed
		ObmeLia_SWCPPPagesPrinted = ObmeLia_SWCIPNumberPageesPrinted + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage1Printed = ObmeLia_SWCPPPagesPrinted + 1,
		// PP Number of 5x7 Pages Printed
		ObmeLia_SWCPPPackage2Printed = ObmeLia_SWCPPPackage1Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage3Printed = ObmeLia_SWCPPPackage2Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage4Printed = ObmeLia_SWCPPPackage3Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage5Printed = ObmeLia_SWCPPPackage4Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage6Printed = ObmeLia_SWCPPPackage5Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage7Printed = ObmeLia_SWCPPPackage6Printed + 1,
		// PP Number of 4x6 Pages Printed
		ObmeLia_SWCPPPackage8Printed = ObmeLia_SWCPPPackage7Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage9Printed = ObmeLia_SWCPPPackage8Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage10Printed = ObmeLia_SWCPPPackage9Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage11Printed = ObmeLia_SWCPPPackage10Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage12Printed = ObmeLia_SWCPPPackage11Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage13Printed = ObmeLia_SWCPPPackage12Printed + 1,
		// PP Number of 4X6 Pages Printed
		ObmeLia_SWCPPPackage14Printed = ObmeLia_SWCPPPackage13Printed + 1,
		// PP Number of 8.5x11 Pages Printed
		ObmeLia_SWCPPPackage15Printed = ObmeLia_SWCPPPackage14Printed + 1,
		// PP Number of 8.5x14 Pages Printed
		ObmeLia_SWCPPPackage16Printed = ObmeLia_SWCPPPackage15Printed + 1,
		// PP Number of A4 Pages Printed
		ObmeLia_SWCPPPackage17Printed = ObmeLia_SWCPPPackage16Printed + 1,
		// VAP Number of Pages Printed
		ObmeLia_SWCVAPPagesPrinted = ObmeLia_SWCPPPackage17Printed + 1,
		// VAP Number of 2x2 Pages Printed
		ObmeLia_SWCVAP2x2Printed = ObmeLia_SWCVAPPagesPrinted + 1,
		// VAP Number of 3x3 Pages Printed
		ObmeLia_SWCVAP3x3Printed = ObmeLia_SWCVAP2x2Printed + 1,
		// VAP Number of 4x4 Pages Printed
		ObmeLia_SWCVAP4x4Printed = ObmeLia_SWCVAP3x3Printed + 1,
		// VAP Number of 5x5 Pages Printed
		ObmeLia_SWCVAP5x5Printed = ObmeLia_SWCVAP4x4Printed + 1,
		// AP Number of Pages Printed
		ObmeLia_SWCAPPagesPrinted = ObmeLia_SWCVAP5x5Printed + 1,
		// AP Number of Pages Printed w/ Label
		ObmeLia_SWCAPDecorativePrinted = ObmeLia_SWCAPPagesPrinted + 1,
		// AP Number of Pages Printed w/o Label
		ObmeLia_SWCAPNoDecorativePrinted = ObmeLia_SWCAPDecorativePrinted + 1,
		// View Tab Launches
		ObmeLia_SWCAPViewTabPrintLaunches = ObmeLia_SWCAPNoDecorativePrinted + 1,
		// Collage Print Number of Pages Printed
		ObmeLia_SWCCPPagesPrinted = ObmeLia_SWCAPViewTabPrintLaunches + 1,
		// Fasthion Pages Print Number of Pages Printed
		ObmeLia_SWCFPPagesPrinted = ObmeLia_SWCCPPagesPrinted + 1,
		// Bordered Photos Number of Photos Printed
		ObmeLia_SWCBPPagesPrinted = ObmeLia_SWCFPPagesPrinted + 1,
		// Creative Designs Number of Photos Printed
		ObmeLia_SWCCDLPPagesPrinted = ObmeLia_SWCBPPagesPrinted + 1,
		// Panoramac Photos Pritned
		ObmeLia_SWCPanPPagesPrinted = ObmeLia_SWCCDLPPagesPrinted + 1,
		//user Photos Printed
		ObmeLia_SWCUKPPagesPrinted = ObmeLia_SWCPanPPagesPrinted + 1,
		// User Photo 3x5 launches
		ObmeLia_SWCUKP3x5Printed = ObmeLia_SWCUKPPagesPrinted + 1,
		// User Photo 4x6 launches
		ObmeLia_SWCUKP4x6Printed = ObmeLia_SWCUKP3x5Printed + 1,
		// User Photo 5x7 launches
		ObmeLia_SWCUKP5x7Printed = ObmeLia_SWCUKP4x6Printed + 1,
		// User Photo 8x10 launches
		ObmeLia_SWCUKP8x10Printed = ObmeLia_SWCUKP5x7Printed + 1,

		// Single Image Print launches
		ObmeLia_SWCSingleImagePrinted = ObmeLia_SWCUKP8x10Printed + 1,

		// ImageEditor AutoAdjust
		ObmeLia_SWCIEAutoAdjustLaunches = ObmeLia_SWCSingleImagePrinted  + 1,

		// Editor VideoSaveFrame Enhanced
		ObmeLia_SWCIEVideoSaveFrameEnhanced = ObmeLia_SWCIEAutoAdjustLaunches + 1,

		// Editor Video Print Video Frame
		ObmeLia_SWCIEPrintVideoFrameLaunches = ObmeLia_SWCIEVideoSaveFrameEnhanced + 1,

		// Editor Video Print Video Frame Enhanced
		ObmeLia_SWCIEPrintVideoFrameEnhancedLaunches = ObmeLia_SWCIEPrintVideoFrameLaunches + 1,

		// IZE Album
		ObmeLia_SWCIZEAlbumPrinting = ObmeLia_SWCIEPrintVideoFrameEnhancedLaunches + 1,	
		// IZE Photo Print Pages
		ObmeLia_SWCIZEPhotoPrintPages = ObmeLia_SWCIZEAlbumPrinting + 1,
		// IZE Spin button
		ObmeLia_SWCIZERotateLaunches = ObmeLia_SWCIZEPhotoPrintPages + 1,
		// IZE Red Eye
		ObmeLia_SWCIZERedEyeLaunches = ObmeLia_SWCIZERotateLaunches + 1,
		// IZE Color Effect
		ObmeLia_SWCIZEColorAdjLaunches = ObmeLia_SWCIZERedEyeLaunches + 1,
		// IZE Brightness
		ObmeLia_SWCIZEBrightnessLaunches = ObmeLia_SWCIZEColorAdjLaunches + 1,
		// IZE Image Edit
		ObmeLia_SWCIZEImageEditorLaunches = ObmeLia_SWCIZEBrightnessLaunches + 1,
		// IZE 4x6 Photo
		ObmeLia_SWCIZE4x6inPhotoPrint = ObmeLia_SWCIZEImageEditorLaunches + 1,
		// IZE 5x7 Photo
		ObmeLia_SWCIZE5x7inPhotoPrint = ObmeLia_SWCIZE4x6inPhotoPrint + 1,
		// IZE 8x10 Photo
		ObmeLia_SWCIZE8x10inPhotoPrint = ObmeLia_SWCIZE5x7inPhotoPrint + 1,
		// IZE 10x15 Photo
		ObmeLia_SWCIZE10x15cmPhotoPrint = ObmeLia_SWCIZE8x10inPhotoPrint + 1,
		// IZE 13x18 Photo
		ObmeLia_SWCIZE13x18cmPhotoPrint = ObmeLia_SWCIZE10x15cmPhotoPrint + 1,
		// IZE 20x25 Photo
		ObmeLia_SWCIZE20x25cmPhotoPrint = ObmeLia_SWCIZE13x18cmPhotoPrint + 1,
		// Instant share from Image Zone
		ObmeLia_SWCIZEHPInstantShareLaunches = ObmeLia_SWCIZE20x25cmPhotoPrint + 1,
		// Image Zone TWAIN Scan launches
		ObmeLia_SWCIZETWAINScanLaunches = ObmeLia_SWCIZEHPInstantShareLaunches + 1,
		// Image Zone's Online help launches
		ObmeLia_SWCIZEOnlineHelpLaunches = ObmeLia_SWCIZETWAINScanLaunches + 1,
		//	HighestIndex
		ObmeLia_SWCHighestIndex = ObmeLia_SWCIZEOnlineHelpLaunches + 1			
		};

	/// <summary>
	/// Tracked-set identifiers are chained by +1 from Undefined = 0. The base sets occupy 1 through
	/// 9, ending with MEMDISK at 9. After that, each product group takes a block of four:
	/// Undefined, SystemAttributes, SoftwareCounters and FirmwareCounters. PL83 takes 10 to 13 and
	/// PL5M takes 14 to 17. Marketing_TrackedInfo at 50 sits between PL30 (46 to 49) and FourX (51
	/// to 54), and KN takes 55 to 58, so HighestIndex is 59. Adding a block anywhere but the end
	/// moves every later number.
	/// </summary>
	public enum BRILEREX_TrackedSetEnum : int {
		//	Undefined
		BRILEREX_TrackedSetUndefined = 0,
		//	SystemAttributes
		BRILEREX_TrackedSetSystemAttributes = BRILEREX_TrackedSetUndefined + 1,	
		//	SoftwareCounters
		BRILEREX_TrackedSetSoftwareCounters = BRILEREX_TrackedSetSystemAttributes + 1,
		//	FirmwareCounters
		BRILEREX_TrackedSetFirmwareCounters = BRILEREX_TrackedSetSoftwareCounters + 1,
		//	DeviceScanDestinations
		BRILEREX_TrackedSetDeviceScanDestinations = BRILEREX_TrackedSetFirmwareCounters + 1,
		//	SelectedScanDestinations
		BRILEREX_TrackedSetSelectedScanDestinations = BRILEREX_TrackedSetDeviceScanDestinations + 1,
		//	AttachedUSBDevices
		BRILEREX_TrackedSetAttachedUSBDevices = BRILEREX_TrackedSetSelectedScanDestinations + 1,	
		// This is for Deskjet Only
		PTCE_TrackedSetInkTrigger = BRILEREX_TrackedSetAttachedUSBDevices + 1,
		// Tracks PCBased general information
		PTCE_TrackedSetGeneralInfo = PTCE_TrackedSetInkTrigger + 1,
		// This is for Memory Disk
		MEMDISK_TrackedSetInfo = PTCE_TrackedSetGeneralInfo + 1,

		// PL83 Tracksets
		PL83_TrackedSetUndefined = MEMDISK_TrackedSetInfo + 1,
		/// <summary>
		/// The block's members follow Undefined in a fixed order, so each is at a known offset of
		/// 1, 2 or 3 from it.
		/// </summary>
		PL83_TrackedSetSystemAttributes = PL83_TrackedSetUndefined + 1,
		PL83_TrackedSetSoftwareCounters = PL83_TrackedSetSystemAttributes + 1,
		PL83_TrackedSetFirmwareCounters = PL83_TrackedSetSoftwareCounters + 1,

		// PL5M Tracksets
		PL5M_TrackedSetUndefined = PL83_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PL5M starts right after PL83's last entry, at 14.
		/// </summary>
		PL5M_TrackedSetSystemAttributes = PL5M_TrackedSetUndefined + 1,
		PL5M_TrackedSetSoftwareCounters = PL5M_TrackedSetSystemAttributes + 1,
		PL5M_TrackedSetFirmwareCounters = PL5M_TrackedSetSoftwareCounters + 1,

		// PL7T Tracksets
		PL7T_TrackedSetUndefined = PL5M_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PL7T occupies 18 to 21.
		/// </summary>
		PL7T_TrackedSetSystemAttributes = PL7T_TrackedSetUndefined + 1,
		PL7T_TrackedSetSoftwareCounters = PL7T_TrackedSetSystemAttributes + 1,
		PL7T_TrackedSetFirmwareCounters = PL7T_TrackedSetSoftwareCounters + 1,

		// PL8A Tracksets
		PL8A_TrackedSetUndefined = PL7T_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PL8A occupies 22 to 25.
		/// </summary>
		PL8A_TrackedSetSystemAttributes = PL8A_TrackedSetUndefined + 1,
		PL8A_TrackedSetSoftwareCounters = PL8A_TrackedSetSystemAttributes + 1,
		PL8A_TrackedSetFirmwareCounters = PL8A_TrackedSetSoftwareCounters + 1,

		// PLPQ Tracksets
		PLPQ_TrackedSetUndefined = PL8A_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PLPQ occupies 26 to 29.
		/// </summary>
		PLPQ_TrackedSetSystemAttributes = PLPQ_TrackedSetUndefined + 1,
		PLPQ_TrackedSetSoftwareCounters = PLPQ_TrackedSetSystemAttributes + 1,
		PLPQ_TrackedSetFirmwareCounters = PLPQ_TrackedSetSoftwareCounters + 1,

		// PLAK Tracksets
		PLAK_TrackedSetUndefined = PLPQ_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PLAK occupies 30 to 33.
		/// </summary>
		PLAK_TrackedSetSystemAttributes = PLAK_TrackedSetUndefined + 1,
		PLAK_TrackedSetSoftwareCounters = PLAK_TrackedSetSystemAttributes + 1,
		PLAK_TrackedSetFirmwareCounters = PLAK_TrackedSetSoftwareCounters + 1,

		// PLC5 Tracksets
		PLC5_TrackedSetUndefined = PLAK_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PLC5 occupies 34 to 37.
		/// </summary>
		PLC5_TrackedSetSystemAttributes = PLC5_TrackedSetUndefined + 1,
		PLC5_TrackedSetSoftwareCounters = PLC5_TrackedSetSystemAttributes + 1,
		PLC5_TrackedSetFirmwareCounters = PLC5_TrackedSetSoftwareCounters + 1,

		// PLC2 Tracksets
		PLC2_TrackedSetUndefined = PLC5_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PLC2 occupies 38 to 41.
		/// </summary>
		PLC2_TrackedSetSystemAttributes = PLC2_TrackedSetUndefined + 1,
		PLC2_TrackedSetSoftwareCounters = PLC2_TrackedSetSystemAttributes + 1,
		PLC2_TrackedSetFirmwareCounters = PLC2_TrackedSetSoftwareCounters + 1,

		// PLGeneric Tracksets
		GENERIC_TrackedSetUndefined = PLC2_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// The generic block occupies 42 to 45.
		/// </summary>
		GENERIC_TrackedSetSystemAttributes = GENERIC_TrackedSetUndefined + 1,
		GENERIC_TrackedSetSoftwareCounters = GENERIC_TrackedSetSystemAttributes + 1,
		GENERIC_TrackedSetFirmwareCounters = GENERIC_TrackedSetSoftwareCounters + 1,

		// PL30 Tracksets
		PL30_TrackedSetUndefined = GENERIC_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// PL30 occupies 46 to 49. The marketing marker that follows takes 50.
		/// </summary>
		PL30_TrackedSetSystemAttributes = PL30_TrackedSetUndefined + 1,
		PL30_TrackedSetSoftwareCounters = PL30_TrackedSetSystemAttributes + 1,
		PL30_TrackedSetFirmwareCounters = PL30_TrackedSetSoftwareCounters + 1,

		// this simply marks that a marketing panel tracking scheme has been initiated by
		// the current CX and should be tracked or untracked by the CM.  there is no
		// trackset to read from.
		Marketing_TrackedInfo = PL30_TrackedSetFirmwareCounters + 1,

		// PLFourX Tracksets
		FourX_TrackedSetUndefined = Marketing_TrackedInfo + 1,
		/// <summary>
		/// FourX starts after the marketing marker, so it occupies 51 to 54.
		/// </summary>
		FourX_TrackedSetSystemAttributes = FourX_TrackedSetUndefined + 1,
		FourX_TrackedSetSoftwareCounters = FourX_TrackedSetSystemAttributes + 1,
		FourX_TrackedSetFirmwareCounters = FourX_TrackedSetSoftwareCounters + 1,

		// PLKatana Tracksets
		KN_TrackedSetUndefined = FourX_TrackedSetFirmwareCounters + 1,
		/// <summary>
		/// KN occupies 55 to 58, which makes HighestIndex 59.
		/// </summary>
		KN_TrackedSetSystemAttributes = KN_TrackedSetUndefined + 1,
		KN_TrackedSetSoftwareCounters = KN_TrackedSetSystemAttributes + 1,
		KN_TrackedSetFirmwareCounters = KN_TrackedSetSoftwareCounters + 1,

		//	HighestIndex
		BRILEREX_TrackedSetHighestIndex = KN_TrackedSetFirmwareCounters + 1  
	};

	/// <summary>Specifies the device data type being tracked.</summary>
	public enum BRILEREX_DevDataTypeEnum :  int {
		/// <summary>
		/// Values are 0 to 3, and HighestIndex (3) is one past the last real type.
		/// </summary>
		BRILEREX_DevDataTypeUndefined = 0,
		BRILEREX_DevDataTypeFWCounters = BRILEREX_DevDataTypeUndefined + 1,		//	FWCounters
		BRILEREX_DevDataTypeScanToDests = BRILEREX_DevDataTypeFWCounters + 1,		//	ScanToDests		
		BRILEREX_DevDataTypeHighestIndex = BRILEREX_DevDataTypeScanToDests + 1	//	HighestIndex
	};

}
