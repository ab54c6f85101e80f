/*
 * Lazily creates two ResourceManager instances, one for strings and one for graphics, both bound
 * to the assembly that defines Resources. It also publishes the key names used to look up entries.
 * A caller reads a manager property, which builds the manager on first use and returns the same
 * instance after that, and then passes a key field to the manager's lookup methods. Every member
 * is static, and the constructor is private.
 */
using System.Reflection;
using System.Resources;

namespace IXVEVO.CUE.Windows.Controls
{
	public sealed class Resources
	{
		#region Contructor(s)

		private Resources()
		{
		}

		#endregion

		#region Resource Managers

		private static ResourceManager _StringResourceManager = null;

		public static ResourceManager StringResourceManager
		{
			get
			{
				// Both getters lock the same Resources type object, so concurrent first reads
				// create each manager only once. Every read takes the lock, even after creation.
				lock( typeof( Resources ) )
				{
					if ( _StringResourceManager == null )
					{
						// The constructor only records the base name and assembly. A missing
						// .resources file surfaces later, as a MissingManifestResourceException
						// from a lookup such as GetString.
						_StringResourceManager = new ResourceManager( "IXVEVO.CUE.Windows.Controls.Resources.strings", Assembly.GetAssembly( typeof( Resources ) ) );
					}

					return _StringResourceManager;
				}
			}
		}

		private static ResourceManager _GraphicsResourceManager = null;

		public static ResourceManager GraphicsResourceManager
		{
			get
			{
				lock( typeof( Resources ) )
				{
					if ( _GraphicsResourceManager == null )
					{
						_GraphicsResourceManager = new ResourceManager( "IXVEVO.CUE.Windows.Controls.Resources.graphics", Assembly.GetAssembly( typeof( Resources ) ) );
					}

					return _GraphicsResourceManager;
				}
			}
		}

		#endregion

		#region Resource Keys

		/// <summary>
		/// Each field holds a key name rather than display text. Every value equals its field name
		/// except MyResourceKey, which is "sample".
		/// </summary>
		public static readonly string MyResourceKey = "sample";
		// Resources for UndoRedoButton.
		public static readonly string UndoButtonToolTipText = "UndoButtonToolTipText";
		public static readonly string RedoButtonToolTipText = "RedoButtonToolTipText";

        // Resources for Zoom Buttons and Combo Box
        public static readonly string ZoomInToolTipText = "ZoomInToolTipText";
        public static readonly string ZoomOutToolTipText = "ZoomOutToolTipText";
        public static readonly string ZoomToFitToolTipText = "ZoomToFitToolTipText";

        public static readonly string ZoomComboToolTipText = "ZoomComboToolTipText";

        //Resources for Navigation
        public static readonly string NavigationFirstToolTipText = "NavigationFirstToolTipText";
        public static readonly string NavigationPreviousToolTipText = "NavigationPreviousToolTipText";
        public static readonly string NavigationNextToolTipText = "NavigationNextToolTipText";
        public static readonly string NavigationLastToolTipText = "NavigationLastToolTipText";
        public static readonly string NavigationStatusToolTipText = "NavigationStatusToolTipText";
        public static readonly string NavigationStatusFormat = "NavigationStatusFormat";

        public static readonly string SaveAsFileExistsWarning = "SaveAsFileExistsWarning";
        public static readonly string SaveAsPathNotFoundWarning = "SaveAsPathNotFoundWarning";
        public static readonly string SaveAsInvalidPathWarning = "SaveAsInvalidPathWarning";

        public static readonly string DoNotShowAgain = "DoNotShowAgain";

        #endregion
	}
}
