/*
 * Builds two resource managers, one for strings and one for graphics, exposes them through
 * read-only properties, and holds three shared static name strings.
 */
#region using statements
#endregion
namespace IXVEVO.CUE.Gallery.Thumbnails
{
    public class ThumbnailResources
    {
        private System.Resources.ResourceManager _stringsResourceManager = null;
        private System.Resources.ResourceManager _graphicsResourceManager = null;

        public ThumbnailResources()
        {
            // GetType() returns the runtime type, so a subclass looks up these base names in its
            // own assembly; a missing resource surfaces only when a lookup is made, not here.
            _stringsResourceManager = new System.Resources.ResourceManager("IXVEVO.CUE.Gallery.Thumbnails.strings", this.GetType().Assembly);
            _graphicsResourceManager = new System.Resources.ResourceManager("IXVEVO.CUE.Gallery.Thumbnails.graphics", this.GetType().Assembly);
        }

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
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static string _BadImage = "BadImage";
        public static string _Audio    = "Audio";
        public static string _Video    = "Video";
    }
}
