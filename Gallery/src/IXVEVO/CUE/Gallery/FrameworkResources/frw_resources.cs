/*
 * Gives the program one shared Resources object that holds two ResourceManager instances, one for
 * strings and one for graphics, both read from resources embedded in this assembly.
 * FrameworkResourcesFactory.Resources builds that object on the first read and returns the same
 * instance afterwards, so callers share one pair of managers instead of creating their own.
 * Resources also carries static string fields whose values repeat their own names, grouped in a
 * Strings region next to the managers that look names up.
 */
using System.Resources;

namespace IXVEVO.CUE.Gallery.FrameworkResources
{
    public class FrameworkResourcesFactory
    {
        /// <summary>
        /// The private constructor keeps the factory from being instantiated, so the static
        /// Resources property is its only way in.
        /// </summary>
        private FrameworkResourcesFactory() { }

        /// <summary>
        /// Holds the cached instance. It is null until the first read of Resources and is then kept
        /// for the rest of the process.
        /// </summary>
        private static Resources frameResources = null;

        /// <summary>
        /// The getter creates the object lazily. The first call finds the field null, builds a
        /// Resources, stores it and returns it. Each later call returns that stored object, so both
        /// managers inside are created only once by this path.
        /// </summary>
        public static Resources Resources
        {
            get
            {
                if (frameResources != null)
                {
                    return frameResources;
                }
                else
                {
                    frameResources = new Resources();

                    return frameResources;
                }
            }
        }
    }

    public class Resources
    {
        private ResourceManager _stringsResourceManager;
        private ResourceManager _graphicsResourceManager;

        /// <summary>
        /// Creating a ResourceManager only records the base name and the assembly. The embedded
        /// resource is located when a value is first requested, so a mistyped base name shows up at
        /// lookup time, not here.
        /// </summary>
        public Resources()
        {
            _stringsResourceManager = null;
            _graphicsResourceManager = null;

            // The base name is the namespace-qualified name of the embedded resource, without
            // culture or file extension. this.GetType().Assembly resolves to the assembly that
            // defines the runtime type, which is this one unless a subclass from another assembly
            // is constructed.
            _stringsResourceManager = new System.Resources.ResourceManager("IXVEVO.CUE.Gallery.FrameworkResources.strings", this.GetType().Assembly);
            _graphicsResourceManager = new System.Resources.ResourceManager("IXVEVO.CUE.Gallery.FrameworkResources.graphics", this.GetType().Assembly);
        }
        #region Strings 

        /// <summary>
        /// Each value is spelled exactly like its field name, for example TitleBar holds
        /// "TitleBar". Renaming a field without changing its string, or the reverse, makes the two
        /// diverge.
        /// </summary>
        public static string TitleBar = "TitleBar";
        public static string TrayClearError = "TrayClearError";
        public static string FileTypeNotSupported = "FileTypeNotSupported";    
        public static string ErrorTitle = "ErrorTitle";    
        public static string Error = "Error";
        public static string RotateErrorTitle = "RotateErrorTitle";
        public static string DeleteWarningTitle = "DeleteWarningTitle";
        public static string DeleteWarning = "DeleteWarning";
        public static string DeleteOriginalWarningTitle = "DeleteOriginalWarningTitle";
        public static string DeleteOriginalWarning = "DeleteOriginalWarning";
        public static string InvalidKeyword = "InvalidKeyword";
        public static string KeywordAssignedTitle = "KeywordAssignedTitle";
        public static string KeywordAssigned = "KeywordAssigned";
        public static string MultipleKeywordsAssigned = "MultipleKeywordsAssigned";
        public static string KeywordRemovedTitle = "KeywordRemovedTitle";
        public static string KeywordRemoved = "KeywordRemoved";
        public static string MultipleKeywordsRemoved = "MultipleKeywordsRemoved";
        public static string KeywordExists = "KeywordExists";
        public static string KeywordFavorites = "KeywordFavorites";
        public static string AllFilesInTray = "AllFilesInTray";
        public static string NonLocalMediaError = "NonLocalMediaError";
        public static string DatabasePartialConversion = "DatabasePartialConversion"; 
        public static string DatabaseNotConverted = "DatabaseNotConverted"; 
        public static string DatabaseConversionComplete = "DatabaseConversionComplete";
        public static string DocumentViewerTitle = "DocumentViewerTitle";
        public static string MySelectionsSingleImage = "MySelectionsSingleImage";
        public static string TabNameView = "TabNameView";
        public static string TabNameEdit = "TabNameEdit";
        public static string TabNameCreate = "TabNameCreate";
        public static string TabNamePrint = "TabNamePrint";
        public static string TabNameBackup = "TabNameBackup";
        public static string TabNameHPIntantShare = "TabNameHPIntantShare";
        public static string TabNameDocuments = "TabNameDocuments";
        public static string ViewTabToolTipText = "ViewTabToolTipText"; 
        public static string EditTabToolTipText = "EditTabToolTipText"; 
        public static string CreateTabToolTipText = "CreateTabToolTipText"; 
        public static string PrintTabToolTipText = "PrintTabToolTipText"; 
        public static string BackupTabToolTipText = "BackupTabToolTipText"; 
        public static string HPInstantShareTabToolTipText = "HPInstantShareTabToolTipText";
        public static string PreferencesGeneral = "PreferencesGeneral";
        public static string PreferencesOptions = "PreferencesOptions";
        public static string PreferencesDigitalNegative = "PreferencesDigitalNegative";
        public static string PreferencesInternet = "PreferencesInternet";
        public static string MySelectionsLabelTooltip = "MySelectionsLabelTooltip";
        public static string MySelectionsActionsButtonTooltip = "MySelectionsActionsButtonTooltip";
        public static string PreferencesButtonTooltip = "PreferencesButtonTooltip";
        public static string HelpButtonTooltip = "HelpButtonTooltip";
        public static string DocViewerAboutMenu = "DocViewerAboutMenu";
        public static string DocViewerHelpMenu = "DocViewerHelpMenu";
        public static string DocViewerPreferencesButtonTooltip = "DocViewerPreferencesButtonTooltip";
        public static string DocViewerHelpButtonTooltip = "DocViewerHelpButtonTooltip";
        public static string EnglishUS_only_HPLogoUrl = "EnglishUS_only_HPLogoUrl";
        public static string EnglishUS_only_HPLogoTooltip = "EnglishUS_only_HPLogoTooltip";
        public static string ViewQuickTip = "ViewQuickTip";
        public static string HideSelectionTray = "HideSelectionTray";
        public static string ShowSelectionTray = "ShowSelectionTray";
        public static string ThumbnailDirectoryError = "ThumbnailDirectoryError";
        public static string DirectoryExists = "DirectoryExists";
        public static string TrayResizeFolder = "TrayResizeFolder";
        public static string TrayResizeNonPhoto = "TrayResizeNonPhoto";
        public static string TrayResizeNonJPG = "TrayResizeNonJPG";
        public static string WidthEmpty = "WidthEmpty";
        public static string WidthIsZero = "WidthIsZero";
        public static string WidthContainStr = "WidthContainStr";
        public static string HeightEmpty = "HeightEmpty";
        public static string HeightIsZero = "HeightIsZero";
        public static string HeightContainStr = "HeightContainStr";
        public static string FileNotFound = "FileNotFound";
        #endregion // Strings

        /// <summary>
        /// These expose the managers built in the constructor. A caller can pass a key such as
        /// Resources.TitleBar to StringResourceManager.GetString to get the text for the current UI
        /// culture.
        /// </summary>
        public ResourceManager StringResourceManager { get { return _stringsResourceManager; } }
        public ResourceManager GraphicsResourceManager { get { return _graphicsResourceManager; } }
    }
}
