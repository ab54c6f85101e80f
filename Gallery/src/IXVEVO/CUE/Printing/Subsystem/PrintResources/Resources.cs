/*
 * Gives the printing subsystem localized strings and images, read from two embedded resource sets
 * in this assembly. Resources builds one ResourceManager for strings and one for graphics, and
 * sends every string lookup to the first and every object lookup to the second. The static string
 * fields are the lookup names callers pass in, and each one's value equals its resource name.
 * ResourcesFactory hands out one shared Resources instance, which it creates on first access.
 */
using System.Resources;
using System.Globalization;
using IXVEVO.CUE.Utilities.PlugInUtilities;

namespace IXVEVO.CUE.Printing.Subsystem.PrintResources
{
    /// <summary>
    /// Serves lookups for callers typed as IDynamicResources and for callers using the class
    /// directly; the two managers are set in the constructor and never replaced.
    /// </summary>
    public class Resources : IDynamicResources
    {
        /// <summary>
        /// Like the key fields below, this holds a name passed to GetString or GetObject, not the
        /// localized text itself.
        /// </summary>
        public static readonly string MyResourceKey = "sample";

        public static readonly string KeyNoPrinter     = "NoPrinter";
        public static readonly string KeySoftwareFailure = "SoftwareFailure";
        public static readonly string KeyHpPhoto        = "HpPhoto";
        public static readonly string KeyNoImagesAnywhere = "NoImagesAnywhere";
        public static readonly string KeyPageCountOnePage = "PageCountOnePage";
        public static readonly string KeyPageCount = "PageCount";
        public static readonly string KeyTotals         = "Totals";

        public static readonly string _PrintTitle = "PrintTitle";
        public static readonly string _PreviewTitle = "PreviewTitle";
        public static readonly string _PrintButtonText = "PrintButtonText";
        public static readonly string _PreviewButtonText = "PreviewButtonText";
        public static readonly string _PhotoPaper       = "PhotoPaper";
        public static readonly string _PlainPaper = "PlainPaper";
        public static readonly string _FailedInitializePrinterSettings = "FailedInitializePrinterSettings";
        public static readonly string _FailedShowPrinterUI = "FailedShowPrinterUI";
        public static readonly string _NoPaperSizeAvailable = "NoPaperSizeAvailable";
        public static readonly string _InvalidSettings = "InvalidSettings";
        public static readonly string _HPImageZone = "HPImageZone";
        public static readonly string _HPImageZoneWDash = "HPImageZoneWDash";
        public static readonly string _HPPrint           = "HPPrint";
        public static readonly string _FileNotFound         = "FileNotFound";

        public static readonly string QualityBest       = "QualityBest";
        public static readonly string QualityNormal     = "QualityNormal";
        public static readonly string QualityOther      = "QualityOther";
        public static readonly string PaperTypeUnknown  = "PaperTypeUnknown";
        public static readonly string QuickPrint        = "QuickPrint";
        public static readonly string BadFileType       = "BadFileType";
        public static readonly string BadFileType_PhotoPrint = "BadFileType_PhotoPrint";
        public static readonly string PhotoPrint        = "PhotoPrint";
        public static readonly string NoPrintersInstalled = "NoPrintersInstalled";
        public static readonly string NoImagesFound     = "NoImagesFound";

        public static readonly string PrintSelectedImage = "PrintSelectedImage";
        public static readonly string PrintSelectedImages = "PrintSelectedImages";
        public static readonly string _MoreOptionsCropMessage   = "MoreOptionsCropMessage";

        public static readonly string QuickPrintLowImageQuality = "QuickPrintLowImageQuality";
        public static readonly string NoPredefinedPkgMsgUS = "NoPredefinedPkgMsgUS"; 
        public static readonly string NoPredefinedPkgMsgNonUS = "NoPredefinedPkgMsgNonUS"; 
        public static readonly string PaperNotSupported = "PaperNotSupported"; 
        public static readonly string PaperSizeLetter = "PaperSizeLetter"; 
        public static readonly string PaperSizeA4 = "PaperSizeA4"; 
        public static readonly string IndexPrint = "IndexPrint"; 
        public static readonly string VideoActionPrint = "VideoActionPrint"; 
        public static readonly string CustomPrint = "CustomPrint";
        public static readonly string LSize = "LSize"; 
        public static readonly string L2Size = "L2Size"; 
        public static readonly string in4x6 = "in4x6"; 
        public static readonly string cm10x15 = "cm10x15"; 
        public static readonly string OrderPrints = "OrderPrints"; 
        public static readonly string OrderPrintsMessage1 = "OrderPrintsMessage1";
        public static readonly string OrderPrintsMessage2 = "OrderPrintsMessage2";
        public static readonly string NoOnlineServicesAvail = "NoOnlineServicesAvail";
        
        #region Instances

        public Resources()
        {
          
            // The base name must match the namespace-qualified name of the embedded .resources
            // file, or the first lookup throws MissingManifestResourceException. Culture-specific
            // variants are searched in satellite assemblies before falling back to the neutral
            // set. GetType() is used, so an instance of a subclass declared in another assembly
            // would search that assembly instead.
            _stringsResourceManager = new ResourceManager(
                    "IXVEVO.CUE.Printing.Subsystem.PrintResources.strings",
                    this.GetType().Assembly
                );
            // Kept separate from the string manager, so a name is resolved only in the set
            // matching the accessor that is called.
            _graphicsResourceManager = new ResourceManager(
                    "IXVEVO.CUE.Printing.Subsystem.PrintResources.graphics",
                    this.GetType().Assembly
                );
        }
        
        #endregion

        #region Resource accessors

        public System.Resources.ResourceManager StringResourceManager
        {
            get
            {
                return _stringsResourceManager;
            }
        }

        public System.Resources.ResourceManager GraphicsResourceManager
        {
            get
            {
                return _graphicsResourceManager;
            }
        }

        /// <summary>
        /// Passing a culture overrides the thread's current UI culture for this lookup only; a name
        /// missing from every fallback level returns null rather than throwing.
        /// </summary>
        public object GetObject(string name, CultureInfo culture)
        {
            return _graphicsResourceManager.GetObject(name, culture);
        }

        /// <summary>
        /// An explicit interface member, reachable only through an IDynamicResources reference; it
        /// resolves against the current UI culture.
        /// </summary>
        object IDynamicResources.GetObject(string name)
        {
            return _graphicsResourceManager.GetObject(name);
        }

        /// <summary>
        /// Returns null when the name is absent at every fallback level, so callers that display
        /// the result need a null check.
        /// </summary>
        public string GetString(string name, CultureInfo culture)
        {
            return _stringsResourceManager.GetString(name, culture);
        }

        /// <summary>
        /// Same as the culture overload, but uses the thread's current UI culture; reachable only
        /// through IDynamicResources.
        /// </summary>
        string IDynamicResources.GetString(string name)
        {
            return _stringsResourceManager.GetString(name);
        }

        #endregion

        #region Private data

        /// <summary>
        /// These null initializers run before the constructor body, which replaces both, so a
        /// constructed instance never exposes null managers.
        /// </summary>
        private System.Resources.ResourceManager _stringsResourceManager = null;
        private System.Resources.ResourceManager _graphicsResourceManager = null;

        #endregion
    }

    public class ResourcesFactory
    {
        private static Resources _Resources = null;
        /// <summary>
        /// The private constructor stops instances of the factory; it is used only through its
        /// static property.
        /// </summary>
        private ResourcesFactory()
        {
        }

        public static Resources Resources
        {
            get
            {
                // The first read creates the instance, and each later read returns that same
                // object, so both resource managers are built once and shared.
                if (_Resources == null)
                {
                    _Resources = new Resources();
                }
                return _Resources;
            }

        }
    }
}
