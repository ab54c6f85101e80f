/*
 * Gives the vault's code its localized text. One instance holds two resource managers, over the
 * "strings" and "graphics" resources embedded in the assembly that defines its runtime type. The
 * static fields below are the keys callers pass to GetString. The dialogs in this namespace get an
 * instance from ImageVaultResourcesFactory and look up titles, messages and button captions
 * through StringResourceManager.
 */
using System.Resources;
using System.Reflection;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Resource manager for the strings
		/// </summary>
		private ResourceManager _stringsResourceManager = null;

		/// <summary>
		/// Resource manager for the graphics
		/// </summary>
		private ResourceManager _graphicsResourceManager = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public Resources()
		{
			// The managers are only created here, and resources are read at lookup time. A missing
			// embedded resource therefore shows up on the first GetString call, not in this
			// constructor.
			_stringsResourceManager = new ResourceManager("IXVEVO.CUE.Gallery.ImageVault.Resources.strings", GetType().Assembly);
			_graphicsResourceManager = new ResourceManager("IXVEVO.CUE.Gallery.ImageVault.Resources.graphics", GetType().Assembly);
		}

		//
		// This property returns the ResourceManager for the Strings
		//
		/// <summary>
		/// Resource manager
		/// </summary>
		public ResourceManager StringResourceManager
		{
			get { return _stringsResourceManager; }
		}

		//
		// This property returns the ResourceManager for the Graphics
		//
		/// <summary>
		/// Resource manager for graphics
		/// </summary>
		public ResourceManager GraphicsResourceManager
		{
            get { return _graphicsResourceManager; }
		}

		/// <summary>
		/// All string resource keys
		/// </summary>
		public static readonly string ImageVault = "ImageVault";
		/// <summary>
		/// Each value names an entry in the strings resource, and ResourceManager.GetString returns
		/// null for a key the resource lacks.
		/// </summary>
		public static readonly string InvalidDrive = "InvalidDrive";
		public static string _35FLOPPY = "35FLOPPY";
		public static string _OPENFOLD = "OPENFOLD";
		public static string _CLSDFOLD = "CLSDFOLD";
		public static string _FIXEDDRV = "FIXEDDRV";
		public static string _CDROMDRV = "CDROMDRV";
		public static string _NETWKDRV = "NETWKDRV";
		public static string _REMOVDRV = "REMOVDRV";
        /// <summary>
        /// The key stored here is "SysErr", so lookups use that text and not the field's name.
        /// </summary>
        public static string SysError = "SysErr";
        public static string ErrorTitle = "ErrorTitle";
        public static string KeepingSameVaultLocation = "KeepingSameVaultLocation";
        public static string HPImageZoneTitle = "HPImageZoneTitle";
        public static string ErrorMovingToNewVaultLocation = "ErrorMovingToNewVaultLocation";
        public static string SelectAnotherDirectory = "SelectAnotherDirectory";
        public static string MoveDone = "MoveDone";
        public static string InvalidTreeNodeLabel = "InvalidTreeNodeLabel";
        public static string InsufficientHardDiskSpace = "InsufficientHardDiskSpace";
        public static string ChangeImageVaultSettingToOff = "ChangeImageVaultSettingToOff";
        public static string ChangeImageVaultSettingToEditedDeletedOnly = "ChangeImageVaultSettingToEditedDeletedOnly";
        public static string StorageReminder = "StorageReminder";
        public static string Megabytes = "Megabytes";
        /// <summary>
        /// RecoverOriginal formats this string with three arguments: the file name, its 1-based
        /// position among the files being recovered, and their count. For example, the second of
        /// three files gives 2 and 3.
        /// </summary>
        public static string RecoverOriginalTo = "RecoverOriginalTo";
        public static string Browse = "Browse";
        public static string Recover = "Recover";
        public static string Skip = "Skip";
        /// <summary>
        /// Caption for the button RecoverOriginal shows only when more than one original is being
        /// recovered.
        /// </summary>
        public static string Stop = "Stop";
        public static string OK = "OK";
        public static string Cancel = "Cancel";
	}
}
