/*
 * Holds the name texts for usage counters and tracked sets, and adds to one integer counter at a
 * time through a storage interface that is built once and shared by the whole process.
 * UpdateCounter asks GetCachedUsageStorageInterface for that interface. On first use,
 * GetCachedUsageStorageInterface creates a MarsClass, binds it to _ContextID, fetches storage for
 * one fixed tracked set and caches the result in a static field. With the interface in hand,
 * UpdateCounter passes the lid, the name text and the increment to AdjustItemInteger. Both steps
 * swallow their failures, so an update either happens or is silently skipped, and a failed setup
 * is tried again on the next call. Instances hold no state of their own.
 */
using System;
using System.Diagnostics;

namespace IXVEVO.CUE.Utilities.InteropServices.FliteRecorder {
    ///These are for counting user interaction with CUE's UI.
    public sealed class FliteRecorder : IDisposable {
        /// <summary>
        /// Shared by every instance and every thread of the process. It stays null until a setup
        /// attempt succeeds. Once it is set, this class never clears it, not even in Dispose,
        /// because the catch that nulls it only runs while it is still empty.
        /// </summary>
        static Interop.MarsCore.IUsageStorage _IUsageStorage;
        /// <summary>
        /// The same context text goes to both SetInstance and GetUsageStorageInterface, which ties
        /// the instance binding and the storage lookup to one context. Editing it changes both
        /// calls together.
        /// </summary>
        static readonly string _ContextID = "#Velvito-Calmelix";

        #region Tracked Set String Table
        /// <summary>
        /// Nothing in this class reads these tracked-set texts. UpdateCounter takes no set
        /// argument, so every counter it adjusts lands in the single set that was fetched when the
        /// storage interface was cached.
        /// </summary>
        public static readonly string BRILEREX_TrackedSetStrUndefined = "CUE Attributes";
        public static readonly string BRILEREX_TrackedSetStrSystemAttributes = "CUE System Attributes";
        public static readonly string BRILEREX_TrackedSetStrSoftwareCounters = "CUE Software Counters";
        public static readonly string BRILEREX_TrackedSetStrFirmwareCounters = "CUE Firmware Counters";
        public static readonly string BRILEREX_TrackedSetStrDeviceScanDestinations = "CUE Device Scan Destinations";
        public static readonly string BRILEREX_TrackedSetStrSelectedScanDestinations = "CUE Selected Scan Destinaions";
        public static readonly string BRILEREX_TrackedSetStrAttachedUSBDevices = "CUE Attached USB Devices";

        /// TrackedStrSetInfo
        public static readonly string PTCE_TrackedSetStrInkTrigger = "PTCE Ink Trigger Data";
        /// <summary>
        /// Together with the ink trigger text just above, PTCE has only two sets. Its texts do not
        /// follow the Attributes, System, Software and Firmware pattern of the families below.
        /// </summary>
        public static readonly string PTCE_TrackedSetStrGeneralInfo = "PTCE General Info";

        /// <summary>
        /// The field name uses the TrackedStrSetInfo form rather than TrackedSetStr, so a search
        /// for set names should allow for both spellings.
        /// </summary>
        public static readonly string MEMDISK_TrackedStrSetInfo = "Memory Disk Data";

        /// <summary>
        /// Each family from here on repeats one pattern of four texts: the family code followed by
        /// " Attributes", " System Attributes", " Software Counters" or " Firmware Counters". The
        /// Undefined field always holds the plain " Attributes" text.
        /// </summary>
        public static readonly string PL83_TrackedSetStrUndefined = "PL83 Attributes";
        public static readonly string PL83_TrackedSetStrSystemAttributes = "PL83 System Attributes";
        public static readonly string PL83_TrackedSetStrSoftwareCounters = "PL83 Software Counters";
        public static readonly string PL83_TrackedSetStrFirmwareCounters = "PL83 Firmware Counters";
        public static readonly string PL5M_TrackedSetStrUndefined = "PL5M Attributes";
        public static readonly string PL5M_TrackedSetStrSystemAttributes = "PL5M System Attributes";
        public static readonly string PL5M_TrackedSetStrSoftwareCounters = "PL5M Software Counters";
        public static readonly string PL5M_TrackedSetStrFirmwareCounters = "PL5M Firmware Counters";
        public static readonly string PLC2_TrackedSetStrUndefined = "PLC2 Attributes";
        public static readonly string PLC2_TrackedSetStrSystemAttributes = "PLC2 System Attributes";
        public static readonly string PLC2_TrackedSetStrSoftwareCounters = "PLC2 Software Counters";
        public static readonly string PLC2_TrackedSetStrFirmwareCounters = "PLC2 Firmware Counters";
        public static readonly string PL7T_TrackedSetStrUndefined = "PL7T Attributes";
        public static readonly string PL7T_TrackedSetStrSystemAttributes = "PL7T System Attributes";
        public static readonly string PL7T_TrackedSetStrSoftwareCounters = "PL7T Software Counters";
        public static readonly string PL7T_TrackedSetStrFirmwareCounters = "PL7T Firmware Counters";
        public static readonly string PL8A_TrackedSetStrUndefined = "PL8A Attributes";
        public static readonly string PL8A_TrackedSetStrSystemAttributes = "PL8A System Attributes";
        public static readonly string PL8A_TrackedSetStrSoftwareCounters = "PL8A Software Counters";
        public static readonly string PL8A_TrackedSetStrFirmwareCounters = "PL8A Firmware Counters";
        public static readonly string PLPQ_TrackedSetStrUndefined = "PLPQ Attributes";
        public static readonly string PLPQ_TrackedSetStrSystemAttributes = "PLPQ System Attributes";
        public static readonly string PLPQ_TrackedSetStrSoftwareCounters = "PLPQ Software Counters";
        public static readonly string PLPQ_TrackedSetStrFirmwareCounters = "PLPQ Firmware Counters";
        public static readonly string PLAK_TrackedSetStrUndefined = "PLAK Attributes";
        public static readonly string PLAK_TrackedSetStrSystemAttributes = "PLAK System Attributes";
        public static readonly string PLAK_TrackedSetStrSoftwareCounters = "PLAK Software Counters";
        public static readonly string PLAK_TrackedSetStrFirmwareCounters = "PLAK Firmware Counters";
        /// <summary>
        /// PLC5 differs from PLC2 above by a single character of the family code, and that code is
        /// the only difference between the two groups of texts.
        /// </summary>
        public static readonly string PLC5_TrackedSetStrUndefined = "PLC5 Attributes";
        public static readonly string PLC5_TrackedSetStrSystemAttributes = "PLC5 System Attributes";
        public static readonly string PLC5_TrackedSetStrSoftwareCounters = "PLC5 Software Counters";
        public static readonly string PLC5_TrackedSetStrFirmwareCounters = "PLC5 Firmware Counters";

        /// <summary>
        /// The generic family uses the word "Generic" in place of a code but keeps the same four
        /// suffixes as the coded families.
        /// </summary>
        public static readonly string GENERIC_TrackedSetStrUndefined = "Generic Attributes";
        public static readonly string GENERIC_TrackedSetStrSystemAttributes = "Generic System Attributes";
        public static readonly string GENERIC_TrackedSetStrSoftwareCounters = "Generic Software Counters";
        public static readonly string GENERIC_TrackedSetStrFirmwareCounters = "Generic Firmware Counters";

        public static readonly string PL30_TrackedSetStrUndefined = "PL30 Attributes";
        public static readonly string PL30_TrackedSetStrSystemAttributes = "PL30 System Attributes";
        public static readonly string PL30_TrackedSetStrSoftwareCounters = "PL30 Software Counters";
        public static readonly string PL30_TrackedSetStrFirmwareCounters = "PL30 Firmware Counters";

        /// <summary>
        /// A single text with no Undefined, System, Software or Firmware siblings. Like MEMDISK,
        /// its field name ends in Info rather than in a set kind.
        /// </summary>
        public static readonly string Marketing_TrackedStrInfo = "Marketing Counters";

        /// <summary>
        /// The field prefix spells the number out, while the text begins with "4x". The text, not
        /// the field name, is the string a caller hands on.
        /// </summary>
        public static readonly string FourX_TrackedSetStrUndefined = "4x Attributes";
        public static readonly string FourX_TrackedSetStrSystemAttributes = "4x System Attributes";
        public static readonly string FourX_TrackedSetStrSoftwareCounters = "4x Software Counters";
        public static readonly string FourX_TrackedSetStrFirmwareCounters = "4x Firmware Counters";

        /// <summary>
        /// The text starts with a lower-case "kn" although the field prefix is upper-case KN. The
        /// case belongs to the text exactly as written.
        /// </summary>
        public static readonly string KN_TrackedSetStrUndefined = "kn Attributes";
        public static readonly string KN_TrackedSetStrSystemAttributes = "kn System Attributes";
        public static readonly string KN_TrackedSetStrSoftwareCounters = "kn Software Counters";
        public static readonly string KN_TrackedSetStrFirmwareCounters = "kn Firmware Counters";
        #endregion


        #region BRILEREX SET

        // This is the base code for all the tracked items in the BRILEREX tracked set.
        #region ObmeLia_SWCStrUndefined
        public static readonly string ObmeLia_SWCStrUndefined = "Undefined";
        #endregion

        //From Flite_SME_Test_Matrix_30_052707.doc
        #region From Flite_SME_Test_Matrix_30_052707.doc

        #region PRINT

        #region ObmeLia_SWCStrPCDvrPrtPgsMono
        public static readonly string ObmeLia_SWCStrPCDvrPrtPgsMono = "Print Pages Mono";
        #endregion

        #region ObmeLia_SWCStrPCDvrPrtPgsColor
        /// <summary>
        /// Colour pages pair with the mono pages text above, and pages and jobs are separate
        /// counters. For example, a two-page colour job could add 2 here and 1 to "Print Jobs"
        /// through two UpdateCounter calls.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPCDvrPrtPgsColor = "Print Pages Color";
        #endregion

        #region ObmeLia_SWCStrPCDvrPrtJobs
        public static readonly string ObmeLia_SWCStrPCDvrPrtJobs = "Print Jobs";
        #endregion

        #region ObmeLia_SWCStrPgsBanner
        /// <summary>
        /// Banner pages have a counter of their own, apart from the mono and colour page counts.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPgsBanner = "Print Pages Banner";
        #endregion

        #endregion

        #region HUB

        #region ObmeLia_SWCStrNumUSBDevices
        /// <summary>
        /// Its neighbours count launches, but this text names a number of USB devices.
        /// UpdateCounter's increment can carry a count larger than one, such as 3 for three
        /// devices.
        /// </summary>
        public static readonly string ObmeLia_SWCStrNumUSBDevices = "USB Devices";
        #endregion

        #region ObmeLia_SWCStrDirScanBtnLaunches
        /// <summary>
        /// The Director texts in this region all begin with "Director " and end with the button or
        /// window name. The field names end in BtnLaunches or Launches, but none of the texts
        /// contains either word.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirScanBtnLaunches = "Director Scan";
        #endregion

        #region ObmeLia_SWCStrDirCopyBtnLaunches
        public static readonly string ObmeLia_SWCStrDirCopyBtnLaunches = "Director Copy";
        #endregion

        #region ObmeLia_SWCStrDirFaxBtnLaunches
        public static readonly string ObmeLia_SWCStrDirFaxBtnLaunches = "Director Fax";
        #endregion

        #region ObmeLia_SWCStrDirEMailBtnLaunches
        public static readonly string ObmeLia_SWCStrDirEMailBtnLaunches = "Director E-Mail";
        #endregion

        #region ObmeLia_SWCStrDirCustomBtnLaunches
        public static readonly string ObmeLia_SWCStrDirCustomBtnLaunches = "Director Custom";
        #endregion

        #region ObmeLia_SWCStrDirHelpLaunches
        public static readonly string ObmeLia_SWCStrDirHelpLaunches = "Director Help";
        #endregion

        #region ObmeLia_SWCStrDirSettingsLaunches
        public static readonly string ObmeLia_SWCStrDirSettingsLaunches = "Director Settings";
        #endregion

        #region ObmeLia_SWCStrDirSecIconLaunches
        public static readonly string ObmeLia_SWCStrDirSecIconLaunches = "Director Secondary Icon";
        #endregion

        #region ObmeLia_SWCStrDirMktBtnLaunches
        public static readonly string ObmeLia_SWCStrDirMktBtnLaunches = "Director Marketing Dialog";
        #endregion

        #endregion

        #region SCAN

        #region ObmeLia_SWCStrTWAINScanLaunches
        /// <summary>
        /// This TWAIN text is separate from "IZE: TWAIN Scan Launches" in the IZE region, so the
        /// two are counted apart.
        /// </summary>
        public static readonly string ObmeLia_SWCStrTWAINScanLaunches = "TWAIN Scans";
        #endregion

        #region ObmeLia_SWCStrPhotoScans
        /// <summary>
        /// "Photo Scans" is a different string from "Director Scan Photo" in the PhotoCenter
        /// region, so the two never share a counter.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPhotoScans = "Photo Scans";

        #endregion

        #region ObmeLia_SWCStrTextAsImageScans
        public static readonly string ObmeLia_SWCStrTextAsImageScans = "Text Image Scans";
        #endregion

        #region ObmeLia_SWCStrTextOCRScans
        /// <summary>
        /// "Text OCR Scans", "Text Image Scans" and "Mixed Scans" are three distinct names.
        /// </summary>
        public static readonly string ObmeLia_SWCStrTextOCRScans = "Text OCR Scans";
        #endregion

        #region ObmeLia_SWCStrMixedScans
        public static readonly string ObmeLia_SWCStrMixedScans = "Mixed Scans";
        #endregion

        #region ObmeLia_SWCStrDevScanDests
        /// <summary>
        /// This text equals the tracked-set text BRILEREX_TrackedSetStrDeviceScanDestinations
        /// without its leading "CUE ". One names a counter and the other a set, and they are not
        /// interchangeable.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDevScanDests = "Device Scan Destinations";
        #endregion

        #region ObmeLia_SWCStrRescans
        public static readonly string ObmeLia_SWCStrRescans = "Rescan Selections";
        #endregion

        #region ObmeLia_SWCStrImageEnhLaunches
        public static readonly string ObmeLia_SWCStrImageEnhLaunches = "Image Enhancements";
        #endregion

        #region ObmeLia_SWCStrScanSettingsLaunches
        public static readonly string ObmeLia_SWCStrScanSettingsLaunches = "Scan Settings";
        #endregion

        #region ObmeLia_SWCStrImageEditorLaunches
        public static readonly string ObmeLia_SWCStrImageEditorLaunches = "Image Editor";
        #endregion

        #region ObmeLia_SWCStrOnlineHelpLaunches
        public static readonly string ObmeLia_SWCStrOnlineHelpLaunches = "Online Help";
        #endregion

        #region ObmeLia_SWCStrProductTourLaunches
        public static readonly string ObmeLia_SWCStrProductTourLaunches = "Product Tour";
        #endregion

        #region ObmeLia_SWCStrScanCoachAccesses
        public static readonly string ObmeLia_SWCStrScanCoachAccesses = "Scanning Coach";
        #endregion

        #region ObmeLia_SWCStrErrTrblShootHelp
        /// <summary>
        /// The slash and the spaces around it are part of the name passed as codeName, so "Error/TS
        /// help" would be a different string.
        /// </summary>
        public static readonly string ObmeLia_SWCStrErrTrblShootHelp = "Error / TS help";
        #endregion

        #endregion

        #region VIEW
        #region PhotoCenter
        #region ObmeLia_SWCStrPCCreativePrinting
        /// <summary>
        /// The Photo Center texts begin with "Photo Center " and a space, whereas
        /// ObmeLia_SWCStrPCScanLaunches later uses "PhotoCenter" with no space. Prefix searches
        /// over the texts must allow for both forms.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPCCreativePrinting = "Photo Center Creative Printing";
        #endregion
        #region ObmeLia_SWCStrPCAlbumPrinting
        public static readonly string ObmeLia_SWCStrPCAlbumPrinting = "Photo Center Album Printing";
        #endregion
        #region ObmeLia_SWCStrPCEMail
        public static readonly string ObmeLia_SWCStrPCEMail = "Photo Center E-Mail";
        #endregion
        #region ObmeLia_SWCStrPCFax
        public static readonly string ObmeLia_SWCStrPCFax = "Photo Center Fax";
        #endregion
        #region ObmeLia_SWCStrPCSendTo
        public static readonly string ObmeLia_SWCStrPCSendTo = "Photo Center Send To";
        #endregion
        #region ObmeLia_SWCStrPCPhotoEditor
        public static readonly string ObmeLia_SWCStrPCPhotoEditor = "Photo Center Photo Editor";
        #endregion
        #region ObmeLia_SWCStrPCShareToWeb
        public static readonly string ObmeLia_SWCStrPCShareToWeb = "Photo Center Share To Web";
        #endregion

        #region ObmeLia_SWCStrDirPhotoCenterLaunches
        /// <summary>
        /// The field name refers to a PhotoCenter launch, but the text reads "Director My Photos".
        /// Look up recorded counters by this text.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirPhotoCenterLaunches = "Director My Photos";
        #endregion
        #region ObmeLia_SWCStrDirScanPhotoLaunches
        public static readonly string ObmeLia_SWCStrDirScanPhotoLaunches = "Director Scan Photo";
        #endregion
        #region ObmeLia_SWCStrDirScanTextLaunches
        public static readonly string ObmeLia_SWCStrDirScanTextLaunches = "Director Scan Text";
        #endregion
        #region ObmeLia_SWCStrDirWebLaunches
        public static readonly string ObmeLia_SWCStrDirWebLaunches = "Director Web";
        #endregion
        #endregion
        #region Scan
        #region ObmeLia_SWCStrEditableTextScans
        /// <summary>
        /// Editable text scans and editable text-and-graphics are two counters. Both are separate
        /// from the OCR scan text in the SCAN region.
        /// </summary>
        public static readonly string ObmeLia_SWCStrEditableTextScans = "Editable Text Scans";
        #endregion
        #region ObmeLia_SWCStrEditableTextGraphics
        public static readonly string ObmeLia_SWCStrEditableTextGraphics = "Editable Text and Graphics";
        #endregion
        #region ObmeLia_SWCStrDuplexScans
        public static readonly string ObmeLia_SWCStrDuplexScans = "Duplex Scans";
        #endregion
        #endregion
        #region Specialized Tools

        #region Atena
        #region ObmeLia_SWCStrAtenaShokuninLaunches
        public static readonly string ObmeLia_SWCStrAtenaShokuninLaunches = "Atena Shokunin Launches";
        #endregion
        #endregion

        #region Director

        #region ObmeLia_SWCStrDirStatusBtnLaunches
        /// <summary>
        /// Director Status sits in a region of its own but shares the "Director " text prefix with
        /// the hub counters above.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirStatusBtnLaunches = "Director Status";
        #endregion

        #endregion

        #region ObmeLia_SWCStrQuickPrintLaunches
        /// <summary>
        /// Quick Print launches are counted apart from "QuickPrintsPages" and from the per-size
        /// QuickPrints texts in the Index Prints region.
        /// </summary>
        public static readonly string ObmeLia_SWCStrQuickPrintLaunches = "Quick Print Launches";
        #endregion

        #region OrderPrintLaunches
        /// <summary>
        /// This is the only field here without the ObmeLia_SWCStr prefix. Its text still follows
        /// the "... Launches" form of its neighbours.
        /// </summary>
        public static readonly string OrderPrintLaunches = "Order Print Launches";
        #endregion

        #region CUE Icon and  MagicDisk
        #region ObmeLia_SWCStrMagicDiskLaunches
        /// <summary>
        /// From here to the end of the region, the texts follow the form "&lt;tool&gt; Launches".
        /// The IZE-prefixed rotate, red-eye, brightness and colour texts further down are separate
        /// counters.
        /// </summary>
        public static readonly string ObmeLia_SWCStrMagicDiskLaunches = "Magic Disk Launches";
        #endregion

        #region ObmeLia_SWCStrPCScanLaunches
        /// <summary>
        /// This has the same text as ObmeLia_SWCStrPhotoCtrScanLaunches. Passed with the same lid,
        /// the two fields update the same counter.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPCScanLaunches = "PhotoCenter Scan Launches";
        #endregion

        #region ObmeLia_SWCStrRotateLaunches
        /// <summary>
        /// "Rotate Launches" is distinct from "IZE: Rotate Image Launched" and from "Number of
        /// Video Rotate Launches". Each name reaches AdjustItemInteger unchanged.
        /// </summary>
        public static readonly string ObmeLia_SWCStrRotateLaunches = "Rotate Launches";
        #endregion

        #region ObmeLia_SWCStrResizeLaunches
        public static readonly string ObmeLia_SWCStrResizeLaunches = "Resize Launches";
        #endregion

        #region ObmeLia_SWCStrBrightnessLaunches
        public static readonly string ObmeLia_SWCStrBrightnessLaunches = "Brightness Launches";
        #endregion

        #region ObmeLia_SWCStrSharpenLaunches
        public static readonly string ObmeLia_SWCStrSharpenLaunches = "Sharpen Launches";
        #endregion

        #region ObmeLia_SWCStrColorAdjLaunches
        public static readonly string ObmeLia_SWCStrColorAdjLaunches = "Color Adjustment Launches";
        #endregion

        #region ObmeLia_SWCStrRedEyeLaunches
        public static readonly string ObmeLia_SWCStrRedEyeLaunches = "Red Eye Launches";
        #endregion

        #region ObmeLia_SWCStrAddTitleLaunches
        public static readonly string ObmeLia_SWCStrAddTitleLaunches = "Add Title Launches";
        #endregion

        #region ObmeLia_SWCStrNoteLaunches
        public static readonly string ObmeLia_SWCStrNoteLaunches = "Note Launches";
        #endregion

        #region ObmeLia_SWCStrTextLaunches
        public static readonly string ObmeLia_SWCStrTextLaunches = "Text Launches";
        #endregion

        #region ObmeLia_SWCStrHighlighterLaunches
        public static readonly string ObmeLia_SWCStrHighlighterLaunches = "Highlighter Launches";
        #endregion

        #region ObmeLia_SWCStrLineLaunches
        public static readonly string ObmeLia_SWCStrLineLaunches = "Line Launches";
        #endregion

        #region ObmeLia_SWCStrRectLaunches
        public static readonly string ObmeLia_SWCStrRectLaunches = "Rectangle Launches";
        #endregion

        #region ObmeLia_SWCStrBitmapLaunchs
        public static readonly string ObmeLia_SWCStrBitmapLaunchs = "Bitmap Launches";
        #endregion

        #endregion

        #region Photo and Video Print
        #region ObmeLia_SWCStrActual_CustomSelection
        /// <summary>
        /// The texts in this region contain no spaces and copy the field name after its prefix. For
        /// example, ObmeLia_SWCStr4x6inPhotoPrint carries "4x6inPhotoPrint".
        /// </summary>
        public static readonly string ObmeLia_SWCStrActual_CustomSelection = "Actual_CustomSelection";
        #endregion

        #region ObmeLia_SWCStrFitToPageSelection
        public static readonly string ObmeLia_SWCStrFitToPageSelection = "FitToPageSelection";
        #endregion

        #region ObmeLia_SWCStrPoster
        public static readonly string ObmeLia_SWCStrPoster = "Poster";
        #endregion

        #region ObmeLia_SWCStr2_5x3_25inPhotoPrint
        /// <summary>
        /// Inch sizes run from here to 8x10, and centimetre sizes from 6x8cm to 20x25cm. Each size
        /// is its own counter, so recording prints in two sizes takes two UpdateCounter calls.
        /// </summary>
        public static readonly string ObmeLia_SWCStr2_5x3_25inPhotoPrint = "2_5x3_25inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr3x4inPhotoPrint
        public static readonly string ObmeLia_SWCStr3x4inPhotoPrint = "3x4inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr3_5x5inPhotoPrint
        public static readonly string ObmeLia_SWCStr3_5x5inPhotoPrint = "3_5x5inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr4x6inPhotoPrint
        public static readonly string ObmeLia_SWCStr4x6inPhotoPrint = "4x6inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr5x7inPhotoPrint
        public static readonly string ObmeLia_SWCStr5x7inPhotoPrint = "5x7inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr6x8inPhotoPrint
        public static readonly string ObmeLia_SWCStr6x8inPhotoPrint = "6x8inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr8x10inPhotoPrint
        public static readonly string ObmeLia_SWCStr8x10inPhotoPrint = "8x10inPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr6x8cmPhotoPrint
        public static readonly string ObmeLia_SWCStr6x8cmPhotoPrint = "6x8cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr7x10cmPhotoPrint
        public static readonly string ObmeLia_SWCStr7x10cmPhotoPrint = "7x10cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr9x13cmPhotoPrint
        public static readonly string ObmeLia_SWCStr9x13cmPhotoPrint = "9x13cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr8x12cmPhotoPrint
        public static readonly string ObmeLia_SWCStr8x12cmPhotoPrint = "8x12cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr10x15cmPhotoPrint
        public static readonly string ObmeLia_SWCStr10x15cmPhotoPrint = "10x15cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr13x18cmPhotoPrint
        public static readonly string ObmeLia_SWCStr13x18cmPhotoPrint = "13x18cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr15x21cmPhotoPrint
        public static readonly string ObmeLia_SWCStr15x21cmPhotoPrint = "15x21cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr18x24cmPhotoPrint
        public static readonly string ObmeLia_SWCStr18x24cmPhotoPrint = "18x24cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStr20x25cmPhotoPrint
        public static readonly string ObmeLia_SWCStr20x25cmPhotoPrint = "20x25cmPhotoPrint";
        #endregion

        #region ObmeLia_SWCStrHagakiPhotoPrint
        public static readonly string ObmeLia_SWCStrHagakiPhotoPrint = "HagakiPhotoPrint";
        #endregion

        #region ObmeLia_SWCStrPhotoPrintPages
        /// <summary>
        /// The page count and the launch count are separate. One launch that prints 3 pages could
        /// add 1 to "PhotoPrintLaunches" and 3 to "PhotoPrintPages".
        /// </summary>
        public static readonly string ObmeLia_SWCStrPhotoPrintPages = "PhotoPrintPages";
        #endregion

        #region ObmeLia_SWCStrPhotoPrintLaunches
        public static readonly string ObmeLia_SWCStrPhotoPrintLaunches = "PhotoPrintLaunches";
        #endregion

        #region ObmeLia_SWCStrHPInstantShareLaunches
        public static readonly string ObmeLia_SWCStrHPInstantShareLaunches = "HPInstantShareLaunches";
        #endregion
        #endregion

        #region Products
        #region Copy Settings
        #region ObmeLia_SWCStrCopyPhotoButtonSelection
        /// <summary>
        /// Copy settings come in two groups of three: the Photo, Text and Mixed button selections
        /// here, and the Best, Normal and Fast quality selections that follow.
        /// </summary>
        public static readonly string ObmeLia_SWCStrCopyPhotoButtonSelection = "CopyPhotoButtonSelection";
        #endregion
        #region ObmeLia_SWCStrCopyTextButtonSelection
        public static readonly string ObmeLia_SWCStrCopyTextButtonSelection = "CopyTextButtonSelection";
        #endregion
        #region ObmeLia_SWCStrCopyMixedButtonSelection
        public static readonly string ObmeLia_SWCStrCopyMixedButtonSelection = "CopyMixedButtonSelection";
        #endregion

        #region ObmeLia_SWCStrCopyBestQualitySelection
        public static readonly string ObmeLia_SWCStrCopyBestQualitySelection = "CopyBestQualitySelection";
        #endregion
        #region ObmeLia_SWCStrCopyNormalQualitySelection
        public static readonly string ObmeLia_SWCStrCopyNormalQualitySelection = "CopyNormalQualitySelection";
        #endregion
        #region ObmeLia_SWCStrCopyFastQualitySelection
        public static readonly string ObmeLia_SWCStrCopyFastQualitySelection = "CopyFastQualitySelection";
        #endregion 
        #endregion

        #region Director

        #region ObmeLia_SWCStrDirUploadLaunches
        /// <summary>
        /// The text says "Transfer Images" although the field says Upload. The text is what reaches
        /// the storage call as the counter name.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirUploadLaunches = "Director Transfer Images";
        #endregion

        #region ObmeLia_SWCStrDirShoppingLaunches
        public static readonly string ObmeLia_SWCStrDirShoppingLaunches = "Director Shopping";
        #endregion

        #region ObmeLia_SWCStrDirUpdateLaunches
        public static readonly string ObmeLia_SWCStrDirUpdateLaunches = "Director Software Update";
        #endregion

        #region ObmeLia_SWCStrDirSupportLaunches
        public static readonly string ObmeLia_SWCStrDirSupportLaunches = "Director Support";
        #endregion

        #region ObmeLia_SWCStrDirCreativeLaunches
        public static readonly string ObmeLia_SWCStrDirCreativeLaunches = "Director Creative Ideas";
        #endregion

        #region ObmeLia_SWCStrPhotoIndexPrintLaunches
        /// <summary>
        /// These index and video print launch texts are separate from "Index Prints", the page
        /// counter under ContentPrintJobsIP.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPhotoIndexPrintLaunches = "PhotoIndexPrintLaunches";
        #endregion

        #region ObmeLia_SWCStrPhotoVideoPrintLaunches
        public static readonly string ObmeLia_SWCStrPhotoVideoPrintLaunches = "PhotoVideoPrintLaunches";
        #endregion

        #region ObmeLia_SWCStrMIHelpLaunches
        /// <summary>
        /// The MI field prefix appears spelled out as "MyImages" in these texts.
        /// </summary>
        public static readonly string ObmeLia_SWCStrMIHelpLaunches = "MyImagesHelpLaunches";
        #endregion

        #region ObmeLia_SWCStrMIScanLaunches
        public static readonly string ObmeLia_SWCStrMIScanLaunches = "MyImagesScanLaunches";
        #endregion

        #region ObmeLia_SWCStrMIUnloadLaunches
        public static readonly string ObmeLia_SWCStrMIUnloadLaunches = "MyImagesUnloadLaunches";
        #endregion

        #region ObmeLia_SWCStrIECrop
        public static readonly string ObmeLia_SWCStrIECrop = "ImageEditorCrops";
        #endregion

        #region ObmeLia_SWCStrCopyLightenDarken
        /// <summary>
        /// Copy adjustments and copy help sit in the Director region even though their texts begin
        /// with "Copy" rather than "Director".
        /// </summary>
        public static readonly string ObmeLia_SWCStrCopyLightenDarken = "CopyLightenDarken";
        #endregion

        #region ObmeLia_SWCStrCopyReduceEnlarge
        public static readonly string ObmeLia_SWCStrCopyReduceEnlarge = "CopyReduceEnlarge";
        #endregion

        #region ObmeLia_SWCStrCopyHelpLaunches
        public static readonly string ObmeLia_SWCStrCopyHelpLaunches = "CopyHelpLaunches";
        #endregion

        #region ObmeLia_SWCStrIEFlipLaunches
        /// <summary>
        /// This is a separate name from ObmeLia_SWCStrFlipLaunches in the SA_EX group. The two texts
        /// differ, so they address different counters.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEFlipLaunches = "Flip Launch";
        #endregion

        #region ObmeLia_SWCStrIEPCVideoEditor
        /// <summary>
        /// This text differs from ObmeLia_SWCStrPCVideoEditor further down, so each field names its
        /// own counter.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEPCVideoEditor = "Video Editor";
        #endregion

        #region ObmeLia_SWCStrIEVideoTrimLaunches
        /// <summary>
        /// This differs from ObmeLia_SWCStrVideoTrimLaunches. The text, not the similar field name,
        /// decides the counter.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEVideoTrimLaunches = "Video Trim";
        #endregion

        #region ObmeLia_SWCStrIEVideoRotateLaunches
        /// <summary>
        /// This differs from ObmeLia_SWCStrVideoRotateLaunches. Choose by the text the counter was
        /// recorded under.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEVideoRotateLaunches = "Video RotateLaunches";
        #endregion

        #region ObmeLia_SWCStrIEPrintLaunches
        public static readonly string ObmeLia_SWCStrIEPrintLaunches = "Image Editor Print";
        #endregion

        #region ObmeLia_SWCStrIESpecialFXLaunches
        public static readonly string ObmeLia_SWCStrIESpecialFXLaunches = "Image Editor Special Effects";
        #endregion

        #region ObmeLia_SWCStrIEVideoSaveFrame
        /// <summary>
        /// "Video Save Frames" differs from "Saved Video frame Enhanced" in the IZE region, so the
        /// enhanced save has its own counter.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEVideoSaveFrame = "Video Save Frames";
        #endregion

        #region ObmeLia_SWCStrDirIZELaunches
        /// <summary>
        /// The text has two spaces between "Image" and "Zone". A single-space version would be a
        /// different string and so a different counter name.
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirIZELaunches = "Image  Zone Express";
        #endregion

        #region ObmeLia_SWCStrDirHowDoILaunches
        public static readonly string ObmeLia_SWCStrDirHowDoILaunches = "How Do I";
        #endregion

        #region ObmeLia_SWCStrDirHPOnlineLaunches
        public static readonly string ObmeLia_SWCStrDirHPOnlineLaunches = "IXVEVO Online";
        #endregion

        #region ObmeLia_SWCStrDirDocViewerLaunches
        public static readonly string ObmeLia_SWCStrDirDocViewerLaunches = "Document Viewr";
        #endregion

        #region ObmeLia_SWCStrDirTipsWindowLaunches
        public static readonly string ObmeLia_SWCStrDirTipsWindowLaunches = "Tips Window";
        #endregion

        #region ObmeLia_SWCStrDirOnScreenGuideLaunches
        /// <summary>
        /// "On Screen Guide" and "On Screen Help" are two counters. Help here is also separate from
        /// "Online Help" and "Director Help".
        /// </summary>
        public static readonly string ObmeLia_SWCStrDirOnScreenGuideLaunches = "On Screen Guide";
        #endregion

        #region ObmeLia_SWCStrDirOnScreenHelpLaunches
        public static readonly string ObmeLia_SWCStrDirOnScreenHelpLaunches = "On Screen Help";
        #endregion

        #endregion

        #region Specialized Tools

        #region Index Prints
        #region ObmeLia_SWCStrQPNumberPagesPrinted
        /// <summary>
        /// Quick print pages are counted apart from the per-size counts that follow. One print run
        /// may update this counter and a size counter, each through its own call.
        /// </summary>
        public static readonly string ObmeLia_SWCStrQPNumberPagesPrinted = "QuickPrintsPages";
        #endregion

        #region ObmeLia_SWCStrQPNumber4x6Printed
        public static readonly string ObmeLia_SWCStrQPNumber4x6Printed = "QuickPrints 4x6";
        #endregion

        #region ObmeLia_SWCStrQPNumber5x7Printed
        /// <summary>
        /// The text ends with a no-break space (U+00A0) after "5x7". That character is part of the
        /// name, so "QuickPrints 5x7" without it is a different string.
        /// </summary>
        public static readonly string ObmeLia_SWCStrQPNumber5x7Printed = "QuickPrints 5x7\u00A0";
        #endregion

        #region ObmeLia_SWCStrQPNumber8x10Printed
        /// <summary>
        /// This text has the same trailing no-break space as the 5x7 text. The 4x6 and 3x5 texts
        /// end without it.
        /// </summary>
        public static readonly string ObmeLia_SWCStrQPNumber8x10Printed = "QuickPrints 8x10\u00A0";
        #endregion

        #region ObmeLia_SWCStrQPNumber3x5Printed
        public static readonly string ObmeLia_SWCStrQPNumber3x5Printed = "QuickPrints 3x5";
        #endregion

        #endregion

        #region ContentPrintJobsIP
        #region ObmeLia_SWCStrIPNumberPageesPrinted
        /// <summary>
        /// This is the only text under ContentPrintJobsIP. It shares the word "Index" with
        /// PhotoIndexPrintLaunches, but the two texts differ.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIPNumberPageesPrinted = "Index Prints";
        #endregion
        #endregion

        #region ScanAndPrintWVGW
        #region ObmeLia_SWCStrPPPagesPrinted
        /// <summary>
        /// "Photo Packages" (plural) is the pages total. The numbered texts below are "Photo
        /// Package" followed directly by a number, with no space, running from 1 through 17.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPPPagesPrinted = "Photo Packages";
        #endregion

        #region ObmeLia_SWCStrPPPackage1Printed
        /// <summary>
        /// Package numbers map one to one onto fields. For example, package 5 is
        /// ObmeLia_SWCStrPPPackage5Printed with the text "Photo Package5".
        /// </summary>
        public static readonly string ObmeLia_SWCStrPPPackage1Printed = "Photo Package1";
        #endregion

        #region ObmeLia_SWCStrPPPackage2Printed
        public static readonly string ObmeLia_SWCStrPPPackage2Printed = "Photo Package2";
        #endregion

        #region ObmeLia_SWCStrPPPackage3Printed
        public static readonly string ObmeLia_SWCStrPPPackage3Printed = "Photo Package3";
        #endregion

        #region ObmeLia_SWCStrPPPackage4Printed
        public static readonly string ObmeLia_SWCStrPPPackage4Printed = "Photo Package4";
        #endregion

        #region ObmeLia_SWCStrPPPackage5Printed
        public static readonly string ObmeLia_SWCStrPPPackage5Printed = "Photo Package5";
        #endregion

        #region ObmeLia_SWCStrPPPackage6Printed
        public static readonly string ObmeLia_SWCStrPPPackage6Printed = "Photo Package6";
        #endregion

        #region ObmeLia_SWCStrPPPackage7Printed
        public static readonly string ObmeLia_SWCStrPPPackage7Printed = "Photo Package7";
        #endregion

        #region ObmeLia_SWCStrPPPackage8Printed
        public static readonly string ObmeLia_SWCStrPPPackage8Printed = "Photo Package8";
        #endregion

        #region ObmeLia_SWCStrPPPackage9Printed
        public static readonly string ObmeLia_SWCStrPPPackage9Printed = "Photo Package9";
        #endregion

        #region ObmeLia_SWCStrPPPackage10Printed
        public static readonly string ObmeLia_SWCStrPPPackage10Printed = "Photo Package10";
        #endregion

        #region ObmeLia_SWCStrPPPackage11Printed
        public static readonly string ObmeLia_SWCStrPPPackage11Printed = "Photo Package11";
        #endregion

        #region ObmeLia_SWCStrPPPackage12Printed
        public static readonly string ObmeLia_SWCStrPPPackage12Printed = "Photo Package12";
        #endregion

        #region ObmeLia_SWCStrPPPackage13Printed
        public static readonly string ObmeLia_SWCStrPPPackage13Printed = "Photo Package13";
        #endregion

        #region ObmeLia_SWCStrPPPackage14Printed
        public static readonly string ObmeLia_SWCStrPPPackage14Printed = "Photo Package14";
        #endregion

        #region ObmeLia_SWCStrPPPackage15Printed
        public static readonly string ObmeLia_SWCStrPPPackage15Printed = "Photo Package15";
        #endregion

        #region ObmeLia_SWCStrPPPackage16Printed
        public static readonly string ObmeLia_SWCStrPPPackage16Printed = "Photo Package16";
        #endregion

        #region ObmeLia_SWCStrPPPackage17Printed
        /// <summary>
        /// Package 17 is the highest number defined. A higher package would need its own field in
        /// the same form.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPPPackage17Printed = "Photo Package17";
        #endregion
        #endregion

        #region Video action prints
        #region ObmeLia_SWCStrVAPPagesPrinted
        /// <summary>
        /// Video action print texts use a "Video Action Prints: " prefix with a colon. The pages
        /// total comes first, then one text for each grid layout from 2x2 to 5x5.
        /// </summary>
        public static readonly string ObmeLia_SWCStrVAPPagesPrinted = "Video Action Prints: pages printed";
        #endregion

        #region ObmeLia_SWCStrVAP2x2Printed
        public static readonly string ObmeLia_SWCStrVAP2x2Printed = "Video Action Prints: 2x2 layout printed";
        #endregion

        #region ObmeLia_SWCStrVAP3x3Printed
        public static readonly string ObmeLia_SWCStrVAP3x3Printed = "Video Action Prints: 3x3 layout printed";
        #endregion

        #region ObmeLia_SWCStrVAP4x4Printed
        public static readonly string ObmeLia_SWCStrVAP4x4Printed = "Video Action Prints: 4x4 layout printed";
        #endregion

        #region ObmeLia_SWCStrVAP5x5Printed
        public static readonly string ObmeLia_SWCStrVAP5x5Printed = "Video Action Prints: 5x5 layout printed";
        #endregion
        #endregion

        #region ObmeLia_SWCStrAPPagesPrinted
        /// <summary>
        /// The album pages total is followed by two separate texts for prints with and without
        /// decorative content.
        /// </summary>
        public static readonly string ObmeLia_SWCStrAPPagesPrinted = "Album Project: pages printed";
        #endregion

        #region ObmeLia_SWCStrAPDecorativePrinted
        public static readonly string ObmeLia_SWCStrAPDecorativePrinted = "Album Project: decorative content";
        #endregion

        #region ObmeLia_SWCStrAPNoDecorativePrinted
        public static readonly string ObmeLia_SWCStrAPNoDecorativePrinted = "Album Project: without decorative content";
        #endregion

        #region ObmeLia_SWCStrAPViewTabPrintLaunches
        /// <summary>
        /// The View-tab text is a fourth album counter. It counts launches from one place rather
        /// than pages.
        /// </summary>
        public static readonly string ObmeLia_SWCStrAPViewTabPrintLaunches = "Album Project: print album from View tab";
        #endregion

        #region ObmeLia_SWCStrCPPagesPrinted
        /// <summary>
        /// Card, flyer, brochure, CD-label and panorama projects each have one pages-printed text.
        /// The case of "Project" varies between these texts, and that case is part of each name.
        /// </summary>
        public static readonly string ObmeLia_SWCStrCPPagesPrinted = "Card Project: pages printed";
        #endregion

        #region ObmeLia_SWCStrFPPagesPrinted
        public static readonly string ObmeLia_SWCStrFPPagesPrinted = "Flyer Project: pages printed";
        #endregion

        #region ObmeLia_SWCStrBPPagesPrinted
        public static readonly string ObmeLia_SWCStrBPPagesPrinted = "Brochure project: pages printed";
        #endregion

        #region ObmeLia_SWCStrCDLPPagesPrinted
        public static readonly string ObmeLia_SWCStrCDLPPagesPrinted = "CD-Label project: pages printed";
        #endregion

        #region ObmeLia_SWCStrPanPPagesPrinted
        public static readonly string ObmeLia_SWCStrPanPPagesPrinted = "Panaroma project: pages printed";
        #endregion

        #region ObmeLia_SWCStrUKPPagesPrinted
        /// <summary>
        /// The unloader kiosk texts share the "Unloader Kiosk Print: " prefix: a pages total plus
        /// 3x5, 4x6, 5x7 and 8x10 size counts.
        /// </summary>
        public static readonly string ObmeLia_SWCStrUKPPagesPrinted = "Unloader Kiosk Print: pages printed";
        #endregion

        #region ObmeLia_SWCStrUKP3x5Printed
        public static readonly string ObmeLia_SWCStrUKP3x5Printed = "Unloader Kiosk Print: 3x5 printed";
        #endregion

        #region ObmeLia_SWCStrUKP4x6Printed
        public static readonly string ObmeLia_SWCStrUKP4x6Printed = "Unloader Kiosk Print: 4x6 printed";
        #endregion

        #region ObmeLia_SWCStrUKP5x7Printed
        public static readonly string ObmeLia_SWCStrUKP5x7Printed = "Unloader Kiosk Print: 5x7 printed";
        #endregion

        #region ObmeLia_SWCStrUKP8x10Printed
        public static readonly string ObmeLia_SWCStrUKP8x10Printed = "Unloader Kiosk Print: 8x10 printed";
        #endregion

        #region ObmeLia_SWCStrSingleImagePrinted
        public static readonly string ObmeLia_SWCStrSingleImagePrinted = "Single Image Print Editor";
        #endregion

        #endregion

        #region IZE
        #region ObmeLia_SWCStrIEAutoAdjustLaunches
        /// <summary>
        /// In the IZE region, the auto adjust and video frame texts have no prefix. The texts from
        /// ObmeLia_SWCStrIZEAlbumPrinting onward begin with "IZE: ".
        /// </summary>
        public static readonly string ObmeLia_SWCStrIEAutoAdjustLaunches = "Image Auto Adjust Launches";
        #endregion

        #region ObmeLia_SWCStrIEVideoSaveFrameEnhanced
        public static readonly string ObmeLia_SWCStrIEVideoSaveFrameEnhanced = "Saved Video frame Enhanced";
        #endregion

        #region ObmeLia_SWCStrIEPrintVideoFrameLaunches
        public static readonly string ObmeLia_SWCStrIEPrintVideoFrameLaunches = "Print Video Frame Launches";
        #endregion

        #region ObmeLia_SWCStrIEPrintVideoFrameEnhancedLaunches
        public static readonly string ObmeLia_SWCStrIEPrintVideoFrameEnhancedLaunches = "Print Video Frame Enhanced Launches";
        #endregion

        #region ObmeLia_SWCStrIZEAlbumPrinting
        /// <summary>
        /// Each "IZE: " text is a separate counter from the unprefixed text for the same tool
        /// elsewhere, for example "IZE: Red Eye Launches" versus "Red Eye Launches".
        /// </summary>
        public static readonly string ObmeLia_SWCStrIZEAlbumPrinting = "IZE: Album Print";
        #endregion

        #region ObmeLia_SWCStrIZEPhotoPrintPages
        public static readonly string ObmeLia_SWCStrIZEPhotoPrintPages = "IZE: Photo Pages Printed";
        #endregion

        #region ObmeLia_SWCStrIZERotateLaunches
        public static readonly string ObmeLia_SWCStrIZERotateLaunches = "IZE: Rotate Image Launched";
        #endregion

        #region ObmeLia_SWCStrIZERedEyeLaunches
        public static readonly string ObmeLia_SWCStrIZERedEyeLaunches = "IZE: Red Eye Launches";
        #endregion

        #region ObmeLia_SWCStrIZEColorAdjLaunches
        public static readonly string ObmeLia_SWCStrIZEColorAdjLaunches = "IZE: Color Adjust Launches";
        #endregion

        #region ObmeLia_SWCStrIZEBrightnessLaunches
        public static readonly string ObmeLia_SWCStrIZEBrightnessLaunches = "IZE: Brightness Launches";
        #endregion

        #region ObmeLia_SWCStrIZEImageEditorLaunches
        public static readonly string ObmeLia_SWCStrIZEImageEditorLaunches = "IZE: ImageEditor Launches";
        #endregion

        #region ObmeLia_SWCStrIZE4x6inPhotoPrint
        /// <summary>
        /// The IZE list keeps only three inch sizes and three centimetre sizes, fewer than the
        /// general photo print list.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIZE4x6inPhotoPrint = "IZE: 4x6 Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZE5x7inPhotoPrint
        public static readonly string ObmeLia_SWCStrIZE5x7inPhotoPrint = "IZE: 5x7 Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZE8x10inPhotoPrint
        public static readonly string ObmeLia_SWCStrIZE8x10inPhotoPrint = "IZE: 8x10 Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZE10x15cmPhotoPrint
        public static readonly string ObmeLia_SWCStrIZE10x15cmPhotoPrint = "IZE: 10x15cm Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZE13x18cmPhotoPrint
        /// <summary>
        /// This text has two spaces after "IZE:", while its siblings have one. The extra space is
        /// part of the name.
        /// </summary>
        public static readonly string ObmeLia_SWCStrIZE13x18cmPhotoPrint = "IZE:  13x18cm Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZE20x25cmPhotoPrint
        public static readonly string ObmeLia_SWCStrIZE20x25cmPhotoPrint = "IZE: 20x25cm Photo Print";
        #endregion

        #region ObmeLia_SWCStrIZEHPInstantShareLaunches
        public static readonly string ObmeLia_SWCStrIZEHPInstantShareLaunches = "IZE: Instant Share Launches";
        #endregion

        #region ObmeLia_SWCStrIZETWAINScanLaunches
        public static readonly string ObmeLia_SWCStrIZETWAINScanLaunches = "IZE: TWAIN Scan Launches";
        #endregion

        #region ObmeLia_SWCStrIZEOnlineHelpLaunches
        public static readonly string ObmeLia_SWCStrIZEOnlineHelpLaunches = "IZE: Online Help Launches";
        #endregion
        #endregion

        #region ObmeLia_SWCStrPhotoCtrScanLaunches
        /// <summary>
        /// The text matches ObmeLia_SWCStrPCScanLaunches, so which field a caller picks makes no
        /// difference to the name sent.
        /// </summary>
        public static readonly string ObmeLia_SWCStrPhotoCtrScanLaunches = "PhotoCenter Scan Launches";
        #endregion

        #endregion

        #endregion

        #endregion


        #region HP_AIO_SA



        #region HP_AIO_SA
        #region ObmeLia_SAStrConnectionType
        /// <summary>
        /// UpdateCounter only adds integers through AdjustItemInteger. This class has no call that
        /// stores a text value under these system attribute names.
        /// </summary>
        public static readonly string ObmeLia_SAStrConnectionType = "Connection type";
        #endregion

        #region ObmeLia_SAStrJetDirectModel
        public static readonly string ObmeLia_SAStrJetDirectModel = "JetDirect Model";
        #endregion

        #region ObmeLia_SAStrNetworkOS
        public static readonly string ObmeLia_SAStrNetworkOS = "Network OS";
        #endregion

        #region ObmeLia_SAStrWinOSVersion
        public static readonly string ObmeLia_SAStrWinOSVersion = "Windows OS";
        #endregion

        #region ObmeLia_SAStrServicePackVersion
        public static readonly string ObmeLia_SAStrServicePackVersion = "Service Pack";
        #endregion

        #region ObmeLia_SAStrCPUClassSpeed
        public static readonly string ObmeLia_SAStrCPUClassSpeed = "CPU";
        #endregion

        #region ObmeLia_SAStrRAMInstalled
        public static readonly string ObmeLia_SAStrRAMInstalled = "RAM";
        #endregion

        #region ObmeLia_SAStrNetworkCardInstalled
        public static readonly string ObmeLia_SAStrNetworkCardInstalled = "Network Card";
        #endregion

        #region ObmeLia_SAStrAvailableIO
        public static readonly string ObmeLia_SAStrAvailableIO = "Available IO";
        #endregion

        #region ObmeLia_SAStrScreenResolution
        public static readonly string ObmeLia_SAStrScreenResolution = "Screen Resolution";
        #endregion

        #region ObmeLia_SAStrAttachedUSBDevices
        public static readonly string ObmeLia_SAStrAttachedUSBDevices = "USB Devices Attached";
        #endregion

        #region ObmeLia_SAStrScanPreviewEnabled
        public static readonly string ObmeLia_SAStrScanPreviewEnabled = "Scan Preview Enabled";
        #endregion

        #region ObmeLia_SAStrDeviceID
        public static readonly string ObmeLia_SAStrDeviceID = "Device ID";
        #endregion

        #region ObmeLia_SAStrInstallDate
        public static readonly string ObmeLia_SAStrInstallDate = "Install Date";
        #endregion

        #region ObmeLia_SAStrOSLanguage
        public static readonly string ObmeLia_SAStrOSLanguage = "OS Language";
        #endregion

        #region ObmeLia_SAStrHPSoftwareVersion
        public static readonly string ObmeLia_SAStrHPSoftwareVersion = "IXVEVO Software Version";
        #endregion

        #region ObmeLia_SAStrPCNetworkConnected
        public static readonly string ObmeLia_SAStrPCNetworkConnected = "PC Network Connected";
        #endregion

        #region ObmeLia_SAStrPrintSharingEnabled
        public static readonly string ObmeLia_SAStrPrintSharingEnabled = "Print Sharing Enabled";
        #endregion

        #region ObmeLia_SAStrPCBroadbandConnection
        public static readonly string ObmeLia_SAStrPCBroadbandConnection = "PC Broadband Connection";
        #endregion

        #region ObmeLia_SAStrContextID
        /// <summary>
        /// This is the attribute name "Context ID". It is not the value held in _ContextID, which
        /// this class passes to the storage setup calls.
        /// </summary>
        public static readonly string ObmeLia_SAStrContextID = "Context ID";
        #endregion

        #region ObmeLia_SAStrSerialNumber
        public static readonly string ObmeLia_SAStrSerialNumber = "Serial Number";
        #endregion

        #region ObmeLia_SAStrModelName
        public static readonly string ObmeLia_SAStrModelName = "Model Name";
        #endregion

        #region ObmeLia_SAStrIOConnectionType
        public static readonly string ObmeLia_SAStrIOConnectionType = "I/O Connection Type";
        #endregion

        #region ObmeLia_SAStrFWVersion
        public static readonly string ObmeLia_SAStrFWVersion = "Firmware Version";
        #endregion

        #region ObmeLia_SAStrComputerType
        /// <summary>
        /// "ComputerType" has no space, unlike the other attribute texts in this region.
        /// </summary>
        public static readonly string ObmeLia_SAStrComputerType = "ComputerType";
        #endregion

        #region ObmeLia_SAStr
        public static readonly string ObmeLia_SAStr = "";
        #endregion
        #endregion

        #region HP_AIO_SA_EX
        #region ObmeLia_SWCStrFlipLaunches
        /// <summary>
        /// The SA_EX texts begin with "Number of " and so are longer strings than the Image Editor
        /// flip and video texts they resemble.
        /// </summary>
        public static readonly string ObmeLia_SWCStrFlipLaunches = "Number of Flip Tool launches";
        #endregion

        #region ObmeLia_SWCStrPCVideoEditor
        public static readonly string ObmeLia_SWCStrPCVideoEditor = "Number of Video Editor launches";
        #endregion

        #region ObmeLia_SWCStrVideoTrimLaunches
        public static readonly string ObmeLia_SWCStrVideoTrimLaunches = "Number of Video Trim Launches";
        #endregion

        #region ObmeLia_SWCStrVideoRotateLaunches
        /// <summary>
        /// The trim and rotate texts capitalise "Launches", while the flip and video editor texts
        /// use "launches". The case is part of each name.
        /// </summary>
        public static readonly string ObmeLia_SWCStrVideoRotateLaunches = "Number of Video Rotate Launches";
        #endregion
        #endregion

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// No fields are set. Creating an instance does not create storage, and every instance
        /// writes through the same static interface once it is cached.
        /// </summary>
        public FliteRecorder() {
        }

        /// <summary>
        /// Used to tell the Flite Recorder system to update a counter. 
        /// This should be only called when an event happens that the counter is meant to 
        /// track.
        /// </summary>
        /// <param name="codeLid">#define identifier of the counter.  usually it's the string constant with the associated # appended to it.</param>
        /// <param name="codeName">the actual name of the counter number</param>
        /// <param name="increment">the amount to increment the counter by</param>
        public void UpdateCounter(int codeLid, string codeName, int increment) {
            // get a a pointer to the mars usage storage interface
            Interop.MarsCore.IUsageStorage tmpIUsageStorage = GetCachedUsageStorageInterface();

            // if we were able to get the usage storage interface, let's use it to increment the counter!
            if (tmpIUsageStorage != null) {
                // Any exception from AdjustItemInteger is caught and dropped, so a failed update
                // never reaches the caller. The call returns normally and the update is not
                // retried.
                try {
                    // increment the counter.  The counter is identified by an "lid",
                    // and a name.  The lid is actually just a #define constant that's
                    // provided by the MARS service.  The name is also specified by 
                    // the mars service
                    tmpIUsageStorage.AdjustItemInteger(codeLid, codeName, increment);
                }
                catch {
                    string tmpDebuglog = "***EXCEPTION***** Could Not Update Flite Recorder - code: " + codeLid +
                    " increment: " + increment;
                }
            }
        }

        // this method will setup (if needed) the _IUsageStorage member and return it.
        // if it is not able to setup the _IUsageStorage member, it will return null.
        static Interop.MarsCore.IUsageStorage GetCachedUsageStorageInterface() {
            // This stays empty unless setup fails. Only the catch block fills it and writes it to
            // the trace.
            string tmpTraceLog = String.Empty;

            // see if we need to setup the usage storage interface
            if (_IUsageStorage == null) {
                // attempt to create the usage storage interface
                try {
                    string tmpInstanceID = String.Empty;
                    // A new object is created only while the cache is empty. After one successful
                    // setup, these lines no longer run for the rest of the process.
                    Interop.MarsCore.IMars tmpMars = new Interop.MarsCore.MarsClass();
                    // SetInstance runs before the storage lookup and uses the same _ContextID. Any
                    // exception it throws skips the lookup and goes straight to the catch block
                    // below.
                    tmpMars.SetInstance(_ContextID, tmpInstanceID, null);

                    // Since CUE, Director and iQuery are optional features and may not necessarily be present on 
                    // an IXVEVO All-In-One, we need to select a hub to track the Flite recorder counters
                    // against.  The mars service supports this and for an IXVEVO AIO, we are to use 
                    // BRILEREX_TrackedSetStrUndefined="CUE Attributes"
                    Interop.MarsCore.UsageStorage tmpIUsageStorage = null;

                    // The hub is chosen by the enum value BRILEREX_TrackedSetStrUndefined, not by the
                    // string constant of that name declared above. Renaming or editing the string
                    // does not change which tracked set the counters land in. The out value is of
                    // the concrete UsageStorage type and is stored in the interface-typed field.
                    tmpMars.GetUsageStorageInterface(_ContextID, Interop.MarsCore.BRILEREX_TrackedSetEnum.BRILEREX_TrackedSetStrUndefined, out tmpIUsageStorage);

                    // The out value is stored as it is. If the lookup returned without error but
                    // left it null, the cache stays empty and the next call repeats the whole
                    // setup.
                    _IUsageStorage = tmpIUsageStorage;
                }
                catch {
                    // Resetting to null means a failure at any step, from creating the object to
                    // the lookup, leaves no half-built cache, and the next caller tries again. A
                    // lasting failure therefore costs one attempt and one trace line per
                    // UpdateCounter call.
                    _IUsageStorage = null;
                    tmpTraceLog =
                    "***EXCEPTION***** Could Not Update Flite Recorder: Unable to Get Cached Usage Storage Interface!";
                    // The failure is reported only to the trace listeners. The caller gets null
                    // rather than an exception.
                    Trace.WriteLine(tmpTraceLog);
                }
            }

            // Returns the cached interface if setup has ever succeeded, and null otherwise.
            // UpdateCounter treats null as a reason to skip the update.
            return _IUsageStorage;
        }

        #region Misc
        /// <summary>
        /// Dispose is empty, so disposing an instance does not release or clear the shared storage
        /// interface. The interface stays cached for other instances and for later calls.
        /// </summary>
        public void Dispose() {
        }
        #endregion
    }
}
